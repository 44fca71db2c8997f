/*
 * Presents the occasional spending entries of a money calculation model as rows that edit those
 * entries in place, saving each one after every accepted change. It keeps its own list, which
 * starts empty and grows or shrinks only through the change events of the model's spending
 * collection, subscribed to in the constructor. It mirrors the income adapter but uses the
 * spending layout, the spending-specific ids for its remove button and pickers, and the model's
 * Spents collection.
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
	public class OccasionalSpentsAdapter : BaseAdapter
	{
		private readonly Activity _context;
		private readonly MoneyCalculationModel _model;

		/// <summary>
		/// Filled from collection change events; the screen populates the items after this adapter
		/// subscribes.
		/// </summary>
		private readonly List<OccasionalMoneyFlowItemModel> _items = new List<OccasionalMoneyFlowItemModel>();

		public OccasionalSpentsAdapter(Activity context, MoneyCalculationModel model)
		{
			_context = context;
			_model = model;

			model.Spents.OccasionalMoneyFlowItemsCollectionChanged += Spents_OccasionalMoneyFlowItemsCollectionChanged;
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
			// A new row is inflated on every call, with new handlers bound to the entry at this
			// position.
			View view = _context.LayoutInflater.Inflate(Resource.Layout.OccasionalMoneyFlowItemForSpentsListItem, parent, false);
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
				// An amount that fails to parse, for example an empty field while the user retypes
				// it, is ignored rather than saved.
				if (decimal.TryParse(amountEditText.Text, out value))
				{
					occasionalMoneyFlowItemModel.Amount = value;
					occasionalMoneyFlowItemModel.SaveToDAL();
				}
			};

			Button removeButton = view.FindViewById<Button>(Resource.Id.OccasionalMoneyFlowItemForSpentsListItemRemoveButton);
			removeButton.Click += delegate
			{
				// Removal goes through the model; _items is updated only when a Remove change
				// arrives.
				_model.Spents.RemoveOccasionalMoneyFlowItem(occasionalMoneyFlowItemModel);
			};

			DatePicker datePicker = view.FindViewById<DatePicker>(Resource.Id.OccasionalMoneyFlowItemForSpentsListItemDatePicker);
			// Months are zero-based on the picker: an entry in December (12) is shown as 11, and
			// the handler adds 1 on the way back.
			datePicker.UpdateDate(occasionalMoneyFlowItemModel.Time.Year, occasionalMoneyFlowItemModel.Time.Month - 1, occasionalMoneyFlowItemModel.Time.Day);
			datePicker.DateChanged += delegate
			{
				occasionalMoneyFlowItemModel.Time = new DateTime(datePicker.Year, datePicker.Month + 1, datePicker.DayOfMonth);
				occasionalMoneyFlowItemModel.SaveToDAL();
			};

			TimePicker timePicker = view.FindViewById<TimePicker>(Resource.Id.OccasionalMoneyFlowItemForSpentsListItemTimePicker);
			timePicker.CurrentHour = new Java.Lang.Integer(occasionalMoneyFlowItemModel.Time.Hour);
			timePicker.CurrentMinute = new Java.Lang.Integer(occasionalMoneyFlowItemModel.Time.Minute);
			timePicker.TimeChanged += delegate
			{
				// Only hour and minute come from the picker; the date part is kept and seconds
				// become zero, so 18:20:15 becomes 07:45:00 after picking 7 and 45.
				occasionalMoneyFlowItemModel.Time = occasionalMoneyFlowItemModel.Time.Date + new TimeSpan((int)timePicker.CurrentHour, (int)timePicker.CurrentMinute, 0);
				occasionalMoneyFlowItemModel.SaveToDAL();
			};
		}

		private void Spents_OccasionalMoneyFlowItemsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
		{
			// Actions other than Add and Remove, such as Replace or Reset, leave _items untouched,
			// yet the view is refreshed either way.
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
