/*
 * Feeds a ListView with one row per period held by MainModel, keeping a private list in step with
 * the model's collection events. The constructor subscribes before asking the model to load, so
 * stored periods reach _items through Add notifications. Each row wires its controls straight to
 * its PeriodModel: save copies the picker dates into the model, pushes them to the record and
 * persists it, while remove and details go through MainModel.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Models;

namespace CoachingOrganizer.Adapters
{
    public class PeriodsAdapter : BaseAdapter
    {
        private Activity _context;
        private MainModel _model;
        /// <summary>
        /// Changed only by Model_PeriodsCollectionChanged; Count and GetView index into it.
        /// </summary>
        private List<PeriodModel> _items = new List<PeriodModel>();

        public PeriodsAdapter(Activity context, MainModel model)
        {
            _context = context;
            _model = model;
            // Must come before PopulatePeriods, otherwise the periods loaded there raise no event
            // here and the list starts empty.
            model.PeriodsCollectionChanged += Model_PeriodsCollectionChanged;
            model.PopulatePeriods();
        }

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
            // A new row is inflated on every call, so the handlers below attach to a fresh view
            // each time.
            var view = _context.LayoutInflater.Inflate(Resource.Layout.PeriodLayout, parent, false);
            HookModelToView(view, _items[position]);
            return view;
        }

        private void HookModelToView(View view, PeriodModel periodModel)
        {
            var detailsButton = view.FindViewById<Button>(Resource.Id.detailsButton);
            detailsButton.Click += delegate { _model.CurrentPeriod = periodModel; };

            var startDatePicker = view.FindViewById<DatePicker>(Resource.Id.startDatePicker);
            // Android date pickers count months from zero, so March (3) is passed as 2 and the
            // handlers add 1 back.
            startDatePicker.UpdateDate(periodModel.StartDate.Year, periodModel.StartDate.Month - 1, periodModel.StartDate.Day);
            startDatePicker.Click += delegate { periodModel.StartDate = new DateTime(startDatePicker.Year, startDatePicker.Month + 1, startDatePicker.DayOfMonth); };
            var finishDatePicker = view.FindViewById<DatePicker>(Resource.Id.finishDatePicker);
            finishDatePicker.UpdateDate(periodModel.FinishDate.Year, periodModel.FinishDate.Month - 1, periodModel.FinishDate.Day);
            finishDatePicker.Click += delegate { periodModel.FinishDate = new DateTime(finishDatePicker.Year, finishDatePicker.Month + 1, finishDatePicker.DayOfMonth); };

            var saveButton = view.FindViewById<Button>(Resource.Id.saveButton);
            saveButton.Click += delegate
                                    {
                                        // UpdateDAL copies these dates into the record before
                                        // SaveToDAL persists it; swapping those two calls would
                                        // store the old dates.
                                        periodModel.StartDate = new DateTime(startDatePicker.Year, startDatePicker.Month + 1,
                                                                             startDatePicker.DayOfMonth);
                                        periodModel.FinishDate = new DateTime(finishDatePicker.Year, finishDatePicker.Month + 1,
                                                                              finishDatePicker.DayOfMonth);
                                        periodModel.UpdateDAL();
                                        periodModel.SaveToDAL();
                                    };
            var removeButton = view.FindViewById<Button>(Resource.Id.removeButton);
            removeButton.Click += delegate { _model.RemovePeriod(periodModel); };
        }

        /// <summary>
        /// Only Add and Remove change _items; other actions leave it as it is, but the list is
        /// still told to redraw.
        /// </summary>
        private void Model_PeriodsCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Add: _items.AddRange(e.NewItems.OfType<PeriodModel>());  break;
                case NotifyCollectionChangedAction.Remove: e.OldItems.OfType<PeriodModel>().ToList().ForEach(i => _items.Remove(i));  break;
            }
            NotifyDataSetChanged();
        }
    }
}
