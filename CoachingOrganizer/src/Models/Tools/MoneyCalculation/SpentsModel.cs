/*
 * Spendings flow: Sign -1 selects DAL items with sign -1 and negates signed period totals.
 */
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    public class SpentsModel : MoneyFlowModel
    {
        public override int Sign
        {
            get { return -1; }
        }
    
        public SpentsModel(MoneyCalculationDAL dal, bool isLoadMode)
            : base(dal, isLoadMode)
        { }
    }
}
