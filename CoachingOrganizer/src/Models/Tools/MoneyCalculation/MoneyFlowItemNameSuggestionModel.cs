/*
 * Represents one suggested name for a money flow item, tied to either the stable or the occasional
 * items of a MoneyFlowModel. Activating it copies the name into the matching new-item name on that
 * model. It can also report the total of the model's occasional items.
 */
using System.Linq;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    public class MoneyFlowItemNameSuggestionModel
    {
        private readonly string _suggestedName;
        private readonly bool _forStableItems;
        private readonly MoneyFlowModel _upperModel;

        /// <summary>
        /// A settable count kept for callers; nothing in this class changes it.
        /// </summary>
        private int _frequency;

        public int Frequency
        {
            get { return _frequency; }
            set { _frequency = value; }
        }

        public string SuggestedName
        {
            get { return _suggestedName; }
        }

        public bool ForStableItems
        {
            get { return _forStableItems; }
        }

        public MoneyFlowItemNameSuggestionModel(string suggestedName, bool forStableItems, MoneyFlowModel upperModel)
        {
            _suggestedName = suggestedName;
            _forStableItems = forStableItems;
            _upperModel = upperModel;
        }

        /// <summary>
        /// Stable suggestions fill NewStableMoneyFlowItemName, and all others fill
        /// NewOccasionalMoneyFlowItemName.
        /// </summary>
        public void ActivateSuggestion()
        {
            if (_forStableItems)
            {
                _upperModel.NewStableMoneyFlowItemName = _suggestedName;
            }
            else
            {
                _upperModel.NewOccasionalMoneyFlowItemName = _suggestedName;
            }
        }

        /// <summary>
        /// Sums every occasional item of the money flow model, not only those with the suggested
        /// name; amounts 10 and 2.5 give 12.5. Stable suggestions always return 0, and an empty
        /// list also gives 0.
        /// </summary>
        public decimal GetOccasionalItemsAmount()
        {
            if (!_forStableItems)
            {
                return _upperModel.OccasionalItems.Select(i=>i.Amount).Sum();
            }
            return 0;
        }
    }
}
