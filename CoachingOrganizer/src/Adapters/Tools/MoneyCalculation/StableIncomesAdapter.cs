/*
 * Lists the stable income entries of a money calculation model as editable rows and writes every
 * edit straight back to the entry, saving it each time. The adapter keeps its own list, which only
 * the Incomes collection-changed event changes, so it shows the items added after construction,
 * and each event redraws the list. GetView inflates a fresh row per position and binds its name,
 * amount, period spinner and trash button to the entry at that position. The trash button only
 * asks the model to remove the entry; the row leaves the list when a matching Remove event
 * arrives.
 */
using System.Collections.Specialized;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Models.Tools.MoneyCalculation;

namespace CoachingOrganizer.Adapters.Tools.MoneyCalculation
{
    public class StableIncomesAdapter : BaseAdapter
    {
        private readonly Activity _context;
        private readonly MoneyCalculationModel _model;
        /// <summary>
        /// Row order follows the order in which Add events arrived; the positions passed to GetView
        /// index into this list.
        /// </summary>
        private readonly System.Collections.Generic.List<StableMoneyFlowItemModel> _items = new System.Collections.Generic.List<StableMoneyFlowItemModel>();

        public StableIncomesAdapter(Activity context, MoneyCalculationModel model)
        {
            _context = context;
            _model = model;
            // Subscribes before the screen populates the items, so the Add events raised while
            // populating reach _items.
            model.Incomes.StableMoneyFlowItemsCollectionChanged += Incomes_StableMoneyFlowItemsCollectionChanged;
        }

        /// <summary>
        /// Returns the position itself; rows take their entry from _items, not from this value.
        /// </summary>
        public override Java.Lang.Object GetItem(int position)
        {
            return position;
        }

        public override long GetItemId(int position)
        {
            return position;
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override View GetView(int position, View convertView, ViewGroup parent)
        {
            // convertView is not reused, so every row is a new view and the handlers below are
            // attached to it exactly once.
            View view = _context.LayoutInflater.Inflate(Resource.Layout.StableMoneyFlowIItem, parent, false);
            HookModelToView(view, _items[position]);
            return view;
        }

        private void HookModelToView(View view, StableMoneyFlowItemModel stableMoneyFlowItemModel)
        {
            var nameEditText = view.FindViewById<EditText>(Resource.Id.nameEditText);
            var amountEditText = view.FindViewById<EditText>(Resource.Id.amountEditText);
            nameEditText.Text = stableMoneyFlowItemModel.Name;
            // ToString and decimal.TryParse both use the current culture, so a value such as 12.5,
            // shown as "12,5" under a comma-decimal culture, parses back to 12.5.
            amountEditText.Text = stableMoneyFlowItemModel.Amount.ToString();
            nameEditText.TextChanged += (sender, e) =>
            {
                stableMoneyFlowItemModel.Name = nameEditText.Text;
                stableMoneyFlowItemModel.SaveToDAL();
            };
            amountEditText.TextChanged += (sender, e) =>
            {
                decimal parsedValue;
                // Text that does not parse, such as an empty field or "12a", leaves Amount
                // unchanged and saves nothing.
                if (decimal.TryParse(amountEditText.Text, out parsedValue))
                {
                    stableMoneyFlowItemModel.Amount = parsedValue;
                    stableMoneyFlowItemModel.SaveToDAL();
                }
            };
            var trashButton = view.FindViewById<Button>(Resource.Id.trashButton);
            trashButton.Click += (sender, e) => _model.Incomes.RemoveStableMoneyFlowItem(stableMoneyFlowItemModel);
            var periodSpinner = view.FindViewById<Spinner>(Resource.Id.periodSpinner);
            // Spinner positions map 0 to 7 days, 1 to a month and 2 to 365 days; a period matching
            // none of them leaves the current selection as it is.
            if (stableMoneyFlowItemModel.GetIsMonthPeriod())
                periodSpinner.SetSelection(1);
            if (stableMoneyFlowItemModel.Period == System.TimeSpan.FromDays(7))
                periodSpinner.SetSelection(0);
            if (stableMoneyFlowItemModel.Period == System.TimeSpan.FromDays(365))
                periodSpinner.SetSelection(2);
            periodSpinner.ItemSelected += (sender, e) =>
            {
                switch (periodSpinner.SelectedItemPosition)
                {
                    case 0:
                        stableMoneyFlowItemModel.Period = System.TimeSpan.FromDays(7);
                        break;
                    case 1:
                        stableMoneyFlowItemModel.SetMonthPeriod();
                        break;
                    case 2:
                        stableMoneyFlowItemModel.Period = System.TimeSpan.FromDays(365);
                        break;
                }
                stableMoneyFlowItemModel.SaveToDAL();
            };
        }

        private void Incomes_StableMoneyFlowItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Other actions, such as Reset, leave _items unchanged but still redraw the list.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    _items.AddRange(e.NewItems.OfType<StableMoneyFlowItemModel>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // ToList is needed for List.ForEach; each Remove call drops only the first
                    // matching entry from _items.
                    e.OldItems.OfType<StableMoneyFlowItemModel>().ToList().ForEach(i => _items.Remove(i));
                    break;
            }
            NotifyDataSetChanged();
        }
    }
}
