/*
 * Shows the stable spending entries of a money calculation model as editable rows and saves an
 * entry whenever its name, amount or period changes in its row. Its private list grows and shrinks
 * only through the Spents collection-changed event, and each event ends with a redraw. GetView
 * builds a new row for each position and ties its controls to the entry at that index. The delete
 * button calls the model's remove method; the entry leaves the list only when the Remove event
 * comes back.
 */
using System.Collections.Specialized;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Models.Tools.MoneyCalculation;

namespace CoachingOrganizer.Adapters.Tools.MoneyCalculation
{
    public class StableSpentsAdapter : BaseAdapter
    {
        private readonly Activity _context;
        private readonly MoneyCalculationModel _model;
        /// <summary>
        /// Filled in the order of Add events; list positions index into it.
        /// </summary>
        private readonly System.Collections.Generic.List<StableMoneyFlowItemModel> _items = new System.Collections.Generic.List<StableMoneyFlowItemModel>();

        public StableSpentsAdapter(Activity context, MoneyCalculationModel model)
        {
            _context = context;
            _model = model;
            // Subscribes before the screen populates the items, so stored items reach _items through
            // the Add events.
            model.Spents.StableMoneyFlowItemsCollectionChanged += Spents_StableMoneyFlowItemsCollectionChanged;
        }

        /// <summary>
        /// Gives back the position, not the entry; GetView reads the entry from _items.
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
            // Each call inflates a new view and ignores convertView, so each row's handlers are
            // attached once.
            View view = _context.LayoutInflater.Inflate(Resource.Layout.StableMoneyFlowItem, parent, false);
            HookModelToView(view, _items[position]);
            return view;
        }

        private void HookModelToView(View view, StableMoneyFlowItemModel stableMoneyFlowItemModel)
        {
            var nameEditText = view.FindViewById<EditText>(Resource.Id.nameEditText);
            var amountEditText = view.FindViewById<EditText>(Resource.Id.amountEditText);
            nameEditText.Text = stableMoneyFlowItemModel.Name;
            // Shown and parsed with the current culture's number format, so the text round-trips
            // through TryParse.
            amountEditText.Text = stableMoneyFlowItemModel.Amount.ToString();
            // Every text change, including each keystroke, sets the name and stores the entry.
            nameEditText.TextChanged += (sender, e) =>
            {
                stableMoneyFlowItemModel.Name = nameEditText.Text;
                stableMoneyFlowItemModel.SaveToDAL();
            };
            amountEditText.TextChanged += (sender, e) =>
            {
                decimal parsedValue;
                // Unparsable text keeps the last stored Amount; for example, "" or "abc" triggers
                // no save.
                if (decimal.TryParse(amountEditText.Text, out parsedValue))
                {
                    stableMoneyFlowItemModel.Amount = parsedValue;
                    stableMoneyFlowItemModel.SaveToDAL();
                }
            };
            var deleteButton = view.FindViewById<Button>(Resource.Id.deleteButton);
            deleteButton.Click += (sender, e) => _model.Spents.RemoveStableMoneyFlowItem(stableMoneyFlowItemModel);
            var periodSpinner = view.FindViewById<Spinner>(Resource.Id.periodSpinner);
            // Positions are 0 for a week (7 days), 1 for a month and 2 for a year (365 days).
            if (stableMoneyFlowItemModel.GetIsMonthPeriod())
                periodSpinner.SetSelection(1);
            if (stableMoneyFlowItemModel.Period == System.TimeSpan.FromDays(7))
                periodSpinner.SetSelection(0);
            if (stableMoneyFlowItemModel.Period == System.TimeSpan.FromDays(365))
                periodSpinner.SetSelection(2);
            periodSpinner.ItemSelected += (sender, e) =>
            {
                // A position outside 0 to 2 changes nothing but still saves.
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

        private void Spents_StableMoneyFlowItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Add and Remove are the only actions that change _items.
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add:
                    _items.AddRange(e.NewItems.OfType<StableMoneyFlowItemModel>());
                    break;
                case NotifyCollectionChangedAction.Remove:
                    // Copies OldItems into a List so ForEach can run; List.Remove removes only the
                    // first equal entry.
                    e.OldItems.OfType<StableMoneyFlowItemModel>().ToList().ForEach(i => _items.Remove(i));
                    break;
            }
            NotifyDataSetChanged();
        }
    }
}
