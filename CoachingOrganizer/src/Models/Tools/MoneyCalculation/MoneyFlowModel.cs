/*
 * Base for one direction of money flow, incomes or spendings, told apart only by Sign. Stable and
 * occasional items live in two observable collections whose CollectionChanged events are exposed
 * directly. PopulateMoneyFlowItems fills them from the shared DAL by keeping only items whose sign
 * matches, and the add and remove methods keep the DAL and the collections in step. Period totals
 * and name suggestions are computed from the collections as they stand when asked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;

namespace CoachingOrganizer.Models.Tools.MoneyCalculation
{
    public abstract class MoneyFlowModel
    {
        private readonly MoneyCalculationDAL _dal;

        private readonly ObservableCollection<StableMoneyFlowItemModel> _stableItems =
            new ObservableCollection<StableMoneyFlowItemModel>();

        public ObservableCollection<StableMoneyFlowItemModel> StableItems
        {
            get { return _stableItems; }
        }

        private readonly ObservableCollection<OccasionalMoneyFlowItemModel> _occasionalItems =
            new ObservableCollection<OccasionalMoneyFlowItemModel>();

        public ObservableCollection<OccasionalMoneyFlowItemModel> OccasionalItems
        {
            get { return _occasionalItems; }
        }

        /// <summary>
        /// Adding or removing a handler here attaches it straight to the stable collection, so
        /// handlers see that collection as sender.
        /// </summary>
        public event NotifyCollectionChangedEventHandler StableMoneyFlowItemsCollectionChanged
        {
            add { _stableItems.CollectionChanged += value; }
            remove { _stableItems.CollectionChanged -= value; }
        }

        public event NotifyCollectionChangedEventHandler OccasionalMoneyFlowItemsCollectionChanged
        {
            add { _occasionalItems.CollectionChanged += value; }
            remove { _occasionalItems.CollectionChanged -= value; }
        }

        /// <summary>
        /// Used both to pick this flow's items from the shared DAL and to sign period totals.
        /// </summary>
        public abstract int Sign { get; }

        public MoneyFlowModel(MoneyCalculationDAL dal, bool isLoadMode)
        {
            _dal = dal;

            if (isLoadMode)
            {
                UpdateFromDAL();
            }
            else
            {
                UpdateDAL();
            }
        }

        /// <summary>
        /// Deferred query: each enumeration groups the current items anew. For stable names Rent,
        /// Rent and Food it yields Rent with Frequency 2, then Food with 1; true marks the
        /// suggestion as stable.
        /// </summary>
        public IEnumerable<MoneyFlowItemNameSuggestionModel> EnumerateStableItemsNameSuggestions()
        {
            return _stableItems.GroupBy(i => i.Name)
                .Select(ig => new MoneyFlowItemNameSuggestionModel(ig.Key, true, this)
                {
                    Frequency = ig.Count()
                })
                .OrderByDescending(s => s.Frequency);
        }

        public IEnumerable<MoneyFlowItemNameSuggestionModel> EnumerateOccasionalItemsNameSuggestions()
        {
            // Same grouping as for stable items, with false marking occasional suggestions.
            return _occasionalItems.GroupBy(i => i.Name)
                .Select(ig => new MoneyFlowItemNameSuggestionModel(ig.Key, false, this)
                {
                    Frequency = ig.Count()
                })
                .OrderByDescending(s => s.Frequency);
        }

        /// <summary>
        /// Stable items contribute what GetPeriodAmount returns for the range; occasional items
        /// contribute their full Amount only when GetIsInPeriod holds. For spendings with
        /// occasional amounts 100 and 50 in range and no stable items, useSign gives -150,
        /// otherwise 150.
        /// </summary>
        public decimal GetValueForPeriod(DateTime start, DateTime end, bool useSign)
        {
            var value = _stableItems.Sum(si => si.GetPeriodAmount(start, end)) +
                        _occasionalItems.Where(oi => oi.GetIsInPeriod(start, end)).Sum(oi => oi.Amount);
            return useSign ? Sign*value : value;
        }

        public void UpdateDAL()
        {
        }

        public void UpdateFromDAL()
        {
        }

        /// <summary>
        /// Replaces the collections' items, so a second call lists every item once. ToArray
        /// snapshots the DAL list before models are built from it.
        /// </summary>
        public void PopulateMoneyFlowItems()
        {
            _stableItems.Clear();
            _occasionalItems.Clear();

            foreach (
                var itemDal in
                    _dal.StableItems.Where(i => i.Sign == Sign)
                        .ToArray())
            {
                // isLoadMode true tells each item model to take its values from the existing DAL
                // item.
                StableItems.Add(new StableMoneyFlowItemModel(itemDal, this, isLoadMode: true));
            }

            foreach (
                var itemDal in
                    _dal.OccasionalItems.Where(i => i.Sign == Sign)
                        .ToArray())
            {
                _occasionalItems.Add(new OccasionalMoneyFlowItemModel(itemDal, this, isLoadMode: true));
            }
        }

        /// <summary>
        /// The DAL item is named, registered and saved before the model is added, so
        /// CollectionChanged handlers see an item already stored with its name and sign.
        /// </summary>
        public void AddNewStableMoneyFlowItem(string name)
        {
            var dal = _dal.CreateNewStableItem();
            var model = new StableMoneyFlowItemModel(dal, this, isLoadMode: false)
            {
                Name = name
            };
            dal.Name = name;
            _dal.AddStableItem(dal);
            dal.Save();
            StableItems.Add(model);
        }

        public void AddNewOccasionalMoneyFlowItem(string name)
        {
            // Follows the same order as the stable case: create, name, register, save, then
            // announce.
            var dal = _dal.CreateNewOccasionalItem();
            var model = new OccasionalMoneyFlowItemModel(dal, this, isLoadMode: false)
            {
                Name = name
            };
            dal.Name = name;
            _dal.AddOccasionalItem(dal);
            dal.Save();
            OccasionalItems.Add(model);
        }

        public void RemoveStableMoneyFlowItem(StableMoneyFlowItemModel stableMoneyFlowItemModel)
        {
            // The item's own Remove runs before the collection change, so handlers are notified
            // only after the item has been removed.
            stableMoneyFlowItemModel.Remove();
            _stableItems.Remove(stableMoneyFlowItemModel);
        }

        public void RemoveOccasionalMoneyFlowItem(OccasionalMoneyFlowItemModel occasionalMoneyFlowItemModel)
        {
            occasionalMoneyFlowItemModel.Remove();
            _occasionalItems.Remove(occasionalMoneyFlowItemModel);
        }

        private string _newStableMoneyFlowItemName;

        public string NewStableMoneyFlowItemName
        {
            get { return _newStableMoneyFlowItemName; }
            // The changed event fires on every set, even when the value is the same.
            set
            {
                _newStableMoneyFlowItemName = value;
                OnNewStableMoneyFlowItemNameChanged();
            }
        }

        private string _newOccasionalMoneyFlowItemName;

        public string NewOccasionalMoneyFlowItemName
        {
            get { return _newOccasionalMoneyFlowItemName; }
            set
            {
                _newOccasionalMoneyFlowItemName = value;
                OnNewOccasionalMoneyFlowItemNameChanged();
            }
        }

        public event EventHandler NewStableMoneyFlowItemNameChanged;
        public event EventHandler NewOccasionalMoneyFlowItemNameChanged;

        protected virtual void OnNewStableMoneyFlowItemNameChanged()
        {
            // The handler is copied to a local so a handler removed between the null check and the
            // call cannot cause a null invocation.
            var handler = NewStableMoneyFlowItemNameChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        protected virtual void OnNewOccasionalMoneyFlowItemNameChanged()
        {
            var handler = NewOccasionalMoneyFlowItemNameChanged;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }
    }
}
