using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation;

/// <summary>
/// Implementation of financial flow: income
/// </summary>
public class IncomesModel : MoneyFlowModel
{
    /// <summary>
    /// Math sign of financial flows operation
    /// </summary>
    public override int Sign
    {
        // Always +1: as the math sign of this flow, it gives incomes a positive direction, so they
        // add to the balance.
        get => 1;
    }

    /// <summary>
    /// Default constructor
    /// </summary>
    /// <param name="dal">Data access layer</param>
    /// <param name="isLoadMode">Indication of mode: <c>true</c>, if loading data from database; <c>false</c> - set default inner data</param>
    public IncomesModel(MoneyCalculationDAL dal, bool isLoadMode) :
        base(dal, isLoadMode)
    {
    }
}
