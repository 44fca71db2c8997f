/*
 * Exercises the models directly on a fresh database. It checks money items' shares of a date span,
 * report spans and the events raised when their size changes, and the grouping of items by name.
 * It also checks that mood values reload once, into their hourly slots.
 */
using System;
using System.Linq;
using CoachingOrganizer.Models;
using CoachingOrganizer.Models.Tools.MoneyCalculation;
using CoachingOrganizer.Models.Tools.MoodLevel;
using Xunit;

namespace CoachingOrganizer.Tests
{
    public class ModelTests
    {
        static GoalModel NewGoal()
        {
            // Fresh storage makes the Single calls below hold, since the new period and goal are
            // the only ones.
            TestHome.Fresh();
            var main = new MainModel();
            main.AddNewPeriod();
            var period = main.Periods.Single();
            period.AddNewGoal("Save money");
            return period.Goals.Single();
        }

        static MoneyCalculationModel NewMoneyCalculation()
        {
            var goal = NewGoal();
            goal.AddNewMoneyCalculation();
            return (MoneyCalculationModel)goal.Tools.Single();
        }

        [Fact]
        public void StableItemCountsItsShareAndOccasionalItemOnlyStrictlyInsideTheSpan()
        {
            var money = NewMoneyCalculation();
            money.AddNewStableIncome("Salary");
            money.Incomes.StableItems.Single().Amount = 3000;
            money.AddNewOccasionalIncome("Gift");
            var gift = money.Incomes.OccasionalItems.Single();
            gift.Amount = 50;
            var start = new DateTime(2026, 3, 1);

            gift.Time = start.AddDays(3);
            // Salary gives 700 for the 7 days (3000 * 7 / 30), and the gift of 50 on day 3 makes
            // 750; moved to day 7, the span's end, the gift no longer counts and 700 is left.
            Assert.Equal(750m, money.Incomes.GetValueForPeriod(start, start.AddDays(7), false));
            gift.Time = start.AddDays(7);
            Assert.Equal(700m, money.Incomes.GetValueForPeriod(start, start.AddDays(7), false));
        }

        [Fact]
        public void ReportSpansFollowTheSizeAndTheFirstBecomesCurrent()
        {
            var money = NewMoneyCalculation();
            money.FinishDate = money.StartDate.AddDays(14);
            // A 14-day calculation splits into two spans of 7 days each.
            Assert.Equal(new[] { 7.0, 7.0 }, money.Report.PeriodReports.Select(r => (r.FinishDate - r.StartDate).TotalDays));

            var raised = "";
            money.Report.CurrentReportPeriodSizeChanged += delegate { raised += "size "; };
            money.Report.CurrentPeriodReportChanged += delegate { raised += "current"; };
            // Setting the size to one day rebuilds the report as 14 one-day spans and makes the
            // first span current, raising the size event before the current-span event.
            money.Report.CurrentReportPeriodSize = TimeSpan.FromDays(1);

            Assert.Equal(14, money.Report.PeriodReports.Count());
            Assert.Equal(money.StartDate, money.Report.CurrentPeriodReport.StartDate);
            Assert.Equal(money.StartDate.AddDays(1), money.Report.CurrentPeriodReport.FinishDate);
            Assert.Equal("size current", raised);
        }

        [Fact]
        public void ReportSpanGivesOneGroupPerNameAndTheFlowsTotals()
        {
            var money = NewMoneyCalculation();
            money.AddNewStableIncome("Salary");
            money.AddNewStableIncome("Salary");
            money.AddNewStableSpent("Rent");
            money.AddNewOccasionalSpent("Food");
            money.AddNewOccasionalSpent("Food");
            foreach (var item in money.Incomes.StableItems.Concat(money.Spents.StableItems))
                item.Amount = 300;
            foreach (var item in money.Spents.OccasionalItems)
            {
                item.Amount = 20;
                item.Time = money.StartDate.AddDays(1);
            }

            var span = money.Report.PeriodReports.First();

            // Two stable Salary items of 300 merge into one group; each adds 300 * 7 / 30 = 70,
            // giving 140 with sign 1.
            Assert.Equal(new[] { ("Salary", 1, 140m) }, span.EnumerateIncomesGroups().Select(g => (g.Name, g.Sign, g.GetAmount())));
            // Spents groups carry sign -1: Rent gives 70 from its stable 300, and Food gives 40
            // from two occasional 20s on day 1; the spents total is 70 + 40 = 110.
            Assert.Equal(new[] { ("Rent", -1, 70m), ("Food", -1, 40m) }, span.EnumerateSpentsGroups().Select(g => (g.Name, g.Sign, g.GetAmount())));
            Assert.Equal(140m, span.GetTotalIncomes());
            Assert.Equal(110m, span.GetTotalSpents());
        }

        [Fact]
        public void MoodValuesSavedInSlotsComeBackOnceInTheSameSlots()
        {
            var goal = NewGoal();
            goal.AddNewMoodLevel();
            var mood = (MoodLevelModel)goal.Tools.Single();
            mood.PopulateValues();
            var day = mood.Days.First();
            Assert.Equal(24, day.Values.Count());
            day.Values.ElementAt(14).Value = -2;
            day.Values.ElementAt(9).Value = 3;
            // UpdateDAL and SaveToDAL run twice to check that saving again does not store each
            // value again.
            day.UpdateDAL();
            day.SaveToDAL();
            day.UpdateDAL();
            day.SaveToDAL();

            // A new MainModel reads the same database, and each Populate call must run before the
            // level below it is read.
            var main = new MainModel();
            main.PopulatePeriods();
            var period = main.Periods.Single();
            period.PopulateGoals();
            var loadedGoal = period.Goals.Single();
            loadedGoal.PopulateTools();
            var loaded = (MoodLevelModel)loadedGoal.Tools.Single();
            loaded.PopulateValues();
            var loadedDay = loaded.Days.First();

            // The values reload in hour order, 3 at hour 9 before -2 at hour 14, each once
            // although the day was saved twice.
            Assert.Equal(new double?[] { 3, -2 }, loadedDay.Values.Where(v => v.Value.HasValue).Select(v => v.Value));
            Assert.Equal(new[] { 9, 14 }, loadedDay.Values.Where(v => v.Value.HasValue).Select(v => v.Time.Hour));
            Assert.Equal(new[] { 3.0, -2.0 }, loaded.EnumerateDayValues(loadedDay.Date).Select(v => v.Value));
        }
    }
}
