/*
 * Shows the occasional income entries of a money calculation model as editable rows and writes
 * each edit straight back to the entry, saving it after every accepted change. The row list is
 * never read from the model directly: it starts empty and is built only from the change events of
 * the model's income collection, subscribed to in the constructor. Each row's name, amount, date
 * and time fields update the entry in place, and its remove button asks the model to drop the
 * entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections.Specialized;

using Android.App;
using Android.Content;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Text;

using CoachingOrganizer.Models.Tools.MoneyCalculation;

using Java.Lang;

using Collections = System.Collections;

namespace CoachingOrganizer.Adapters.Tools.MoneyCalculation
{
	public class OccasionalIncomesAdapter : BaseAdapter
	{
		private readonly Activity _context;
		private readonly MoneyCalculationModel _model;

		/// <summary>
		/// Filled from collection change events; the screen populates the items after this adapter
		/// subscribes.
		/// </summary>
		private readonly List<OccasionalMoneyFlowItemModel> _items = new List<OccasionalMoneyFlowItemModel>();

		public OccasionalIncomesAdapter(Activity context, MoneyCalculationModel model)
		{
			_context = context;
			_model = model;

			model.Incomes.OccasionalMoneyFlowItemsCollectionChanged += Incomes_OccasionalMoneyFlowItemsCollectionChanged;
		}

		public override Java.Lang.Object GetItem(int position)
		{
			return new Java.Lang.Integer(position);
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
			View view = _context.LayoutInflater.Inflate(Resource.Layout.OccasionalMoneyFlowItemListItem, parent, false);
			// Each call inflates a new row and attaches fresh handlers; convertView is not reused.
			HookModelToView(view, _items[position]);
			return view;
		}

		private void HookModelToView(View view, OccasionalMoneyFlowItemModel occasionalMoneyFlowItemModel)
		{
			EditText nameEditText = view.FindViewById<EditText>(Resource.Id.OccasionalMoneyFlowItemListItemNameEditText);
			EditText amountEditText = view.FindViewById<EditText>(Resource.Id.OccasionalMoneyFlowItemListItemAmountEditText);

			nameEditText.Text = occasionalMoneyFlowItemModel.Name;
			amountEditText.Text = occasionalMoneyFlowItemModel.Amount.ToString();

			nameEditText.TextChanged += delegate(object sender, TextChangedEventArgs e)
			{
				occasionalMoneyFlowItemModel.Name = nameEditText.Text;
				occasionalMoneyFlowItemModel.SaveToDAL();
			};
			amountEditText.TextChanged += delegate(object sender, TextChangedEventArgs e)
			{
				decimal value;
				// Text that does not parse, such as an empty field, leaves the stored amount as it
				// is and saves nothing.
				if (decimal.TryParse(amountEditText.Text, out value))
				{
					occasionalMoneyFlowItemModel.Amount = value;
					occasionalMoneyFlowItemModel.SaveToDAL();
				}
			};

			Button removeButton = view.FindViewById<Button>(Resource.Id.OccasionalMoneyFlowItemListItemRemoveButton);
			removeButton.Click += delegate
			{
				// _items shrinks only when the model raises a Remove change for this entry.
				_model.Incomes.RemoveOccasionalMoneyFlowItem(occasionalMoneyFlowItemModel);
			};

			DatePicker datePicker = view.FindViewById<DatePicker>(Resource.Id.OccasionalMoneyFlowItemListItemDatePicker);
			// DatePicker months run 0 to 11, so March (Month 3) is passed as 2, and DateChanged
			// adds the 1 back.
			datePicker.UpdateDate(occasionalMoneyFlowItemModel.Time.Year, occasionalMoneyFlowItemModel.Time.Month - 1, occasionalMoneyFlowItemModel.Time.Day);
			datePicker.DateChanged += delegate
			{
				occasionalMoneyFlowItemModel.Time = new DateTime(datePicker.Year, datePicker.Month + 1, datePicker.DayOfMonth);
				occasionalMoneyFlowItemModel.SaveToDAL();
			};

			TimePicker timePicker = view.FindViewById<TimePicker>(Resource.Id.OccasionalMoneyFlowItemListItemTimePicker);
			timePicker.CurrentHour = new Java.Lang.Integer(occasionalMoneyFlowItemModel.Time.Hour);
			timePicker.CurrentMinute = new Java.Lang.Integer(occasionalMoneyFlowItemModel.Time.Minute);
			timePicker.TimeChanged += delegate
			{
				// Keeps the stored date and replaces the time of day, with seconds set to zero:
				// 14:35:50 becomes 09:05:00 when 9 and 5 are picked.
				occasionalMoneyFlowItemModel.Time = occasionalMoneyFlowItemModel.Time.Date + new TimeSpan((int)timePicker.CurrentHour, (int)timePicker.CurrentMinute, 0);
				occasionalMoneyFlowItemModel.SaveToDAL();
			};
		}

		private void Incomes_OccasionalMoneyFlowItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Only Add and Remove change _items; any other action, such as Reset, leaves the list
			// as it is but still refreshes the view.
			switch (e.Action)
			{
				case NotifyCollectionChangedAction.Add:
					_items.AddRange(e.NewItems.OfType<OccasionalMoneyFlowItemModel>());
					break;
				case NotifyCollectionChangedAction.Remove:
					e.OldItems.OfType<OccasionalMoneyFlowItemModel>().ToList().ForEach(i => _items.Remove(i));
					break;
				default:
					break;
			}

			NotifyDataSetChanged();
		}
	}
}
