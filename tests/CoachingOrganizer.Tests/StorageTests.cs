/*
 * Works on the data access layer without screens. A period with a goal and one tool of each kind
 * is built in a fresh database, then read back through a second MainDAL and compared field by
 * field. An emotion trace with an unknown emotion name is checked to fail without storing a row.
 */
using System;
using System.Linq;
using CoachingOrganizer.Database;
using CoachingOrganizer.Database.DataAccess;
using CoachingOrganizer.Database.DataAccessLayer;
using CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel;
using Xunit;

namespace CoachingOrganizer.Tests
{
    public class StorageTests
    {
        [Fact]
        public void PeriodWithGoalAndToolsComesBackWholeFromTheFile()
        {
            TestHome.Fresh();
            var main = new MainDAL();
            var period = main.CreateNewPeriod();
            period.Start = new DateTime(2026, 1, 1);
            period.Finish = new DateTime(2026, 1, 8);
            main.AddPeriod(period);
            var goal = period.CreateNewGoal();
            goal.Title = "Run";
            period.AddGoal(goal);

            // The 90-minute period and the value 3.5 are set before AddTool and AddValue, with no
            // Save call, and are expected back after the reload.
            var mood = goal.CreateNewMoodLevel();
            mood.Period = TimeSpan.FromMinutes(90);
            goal.AddTool(mood);
            var reading = mood.CreateNewValue();
            reading.Time = new DateTime(2026, 1, 2, 9, 0, 0);
            reading.Value = 3.5;
            mood.AddValue(reading);

            var pack = goal.CreateNewEmotionsPack();
            pack.Name = "Week one";
            goal.AddTool(pack);
            var trace = pack.CreateNewEmotionTraceItem(DomainConstants.EMOTION_FEAR);
            trace.TraceItemName = "Dog";
            trace.TracePicture = new byte[] { 1, 2, 3 };
            pack.AddEmotionTraceItem(trace);
            // The trace is saved after being added; its name and picture bytes are compared after
            // the reload.
            trace.Save();

            var money = goal.CreateNewMoneyCalculation();
            goal.AddTool(money);
            var stable = money.CreateNewStableItem();
            // Money items are added first and filled in afterwards, then saved; the reload checks
            // that these later values were stored.
            money.AddStableItem(stable);
            stable.Name = "Salary";
            stable.Amount = 3000;
            stable.Sign = 1;
            stable.Period = TimeSpan.FromDays(30);
            stable.Save();
            var occasional = money.CreateNewOccasionalItem();
            money.AddOccasionalItem(occasional);
            occasional.Name = "Shoes";
            occasional.Amount = 80;
            occasional.Sign = -1;
            occasional.Time = new DateTime(2026, 1, 3, 14, 5, 0);
            occasional.Save();

            // A second MainDAL shares no objects with the first, so the checks below read what was
            // loaded from storage.
            var again = new MainDAL();
            again.LoadPeriods();
            var loadedPeriod = Assert.Single(again.Periods);
            Assert.Equal(new DateTime(2026, 1, 8), loadedPeriod.Finish);
            var loadedGoal = Assert.Single(loadedPeriod.Goals);
            Assert.Equal("Run", loadedGoal.Title);

            var loadedMood = Assert.Single(loadedGoal.Tools.OfType<MoodLevelDAL>());
            Assert.Equal(TimeSpan.FromMinutes(90), loadedMood.Period);
            Assert.Equal(3.5, Assert.Single(loadedMood.Values).Value);

            var loadedPack = Assert.Single(loadedGoal.Tools.OfType<EmotionsPackDAL>());
            Assert.Equal("Week one", loadedPack.Name);
            // The trace is found under FearTraceItems because it was created with
            // DomainConstants.EMOTION_FEAR.
            var loadedTrace = Assert.Single(loadedPack.FearTraceItems);
            Assert.Equal("Dog", loadedTrace.TraceItemName);
            Assert.Equal(new byte[] { 1, 2, 3 }, loadedTrace.TracePicture);

            var loadedMoney = Assert.Single(loadedGoal.Tools.OfType<MoneyCalculationDAL>());
            var loadedStable = Assert.Single(loadedMoney.StableItems);
            Assert.Equal(("Salary", 3000m, 1, TimeSpan.FromDays(30)), (loadedStable.Name, loadedStable.Amount, loadedStable.Sign, loadedStable.Period));
            var loadedOccasional = Assert.Single(loadedMoney.OccasionalItems);
            // The occasional item's time keeps its minutes, 14:05.
            Assert.Equal(("Shoes", 80m, -1, new DateTime(2026, 1, 3, 14, 5, 0)), (loadedOccasional.Name, loadedOccasional.Amount, loadedOccasional.Sign, loadedOccasional.Time));
        }

        [Fact]
        public void UnknownEmotionNameThrowsBeforeAnyRowIsInserted()
        {
            TestHome.Fresh();
            var main = new MainDAL();
            var period = main.CreateNewPeriod();
            main.AddPeriod(period);
            var goal = period.CreateNewGoal();
            period.AddGoal(goal);
            var pack = goal.CreateNewEmotionsPack();
            goal.AddTool(pack);

            // Boredom is not an emotion name the pack accepts, so AddEmotionTraceItem throws.
            Assert.ThrowsAny<Exception>(() => pack.AddEmotionTraceItem(pack.CreateNewEmotionTraceItem("Boredom")));

            Assert.Empty(pack.EmotionTraceItems);
            // A new DbManager finds no trace rows, so the failure came before any insert, and the
            // pack's list stays empty too.
            Assert.Equal(0, new DbManager().Context.Table<EmotionTraceItemDA>().Count());
        }
    }
}
