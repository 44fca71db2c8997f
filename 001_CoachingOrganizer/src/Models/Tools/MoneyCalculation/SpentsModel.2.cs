using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation {
    public class SpentsModel : MoneyFlowModel {
        /// <summary>
        /// Spent amounts count as negative in money-flow calculations.
        /// </summary>
        public override int Sign { get { return -1; } }
        public SpentsModel(MoneyCalculationDAL dal, bool isLoadMode)
            : base(dal, isLoadMode) {
        }
    }
}
