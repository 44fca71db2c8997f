/*
 * Checks the main, period and goal screens through typed commands. Periods, goals and tools are
 * added, edited and removed, and a restart of the app shows what was stored. The options menu is
 * checked both for opening Explore and for stopping the device.
 */
using System;
using Xunit;

namespace CoachingOrganizer.Tests
{
    public class ScreenTests
    {
        static string Day(int days)
        {
            // Formats a day offset from today as yyyy-MM-dd, the form in which DatePicker rows
            // print.
            return DateTime.Today.AddDays(days).ToString("yyyy-MM-dd");
        }

        [Fact]
        public void MainScreenAddsChangesAndRemovesPeriodsThatStayAfterRestart()
        {
            var phone = new Phone();
            phone.Run("tap AddPeriodButton", "tap AddPeriodButton");
            // A new period runs from today to seven days later.
            Assert.Contains("DatePicker startDatePicker " + Day(0), phone.Screen);
            Assert.Contains("DatePicker finishDatePicker " + Day(7), phone.Screen);

            // Row 0's changed finish date is saved and row 1 is removed, so the restart must show
            // one row holding that date.
            phone.Run("date periodsListView 0 finishDatePicker 2027-02-01", "tap periodsListView 0 saveButton", "tap periodsListView 1 removeButton");
            phone.Restart();

            Assert.Contains("ListView periodsListView 1 rows", phone.Screen);
            Assert.Contains("DatePicker finishDatePicker 2027-02-01", phone.Screen);
        }

        [Fact]
        public void OptionsMenuExploresAndExits()
        {
            var phone = new Phone();
            Assert.Contains("menu: [0] Explore  [1] Exit", phone.Run("menu"));

            Assert.Contains("== NavigationActivity", phone.Run("menu 0"));
            phone.Run("back", "menu 1");
            // Exit leaves the device not running.
            Assert.False(phone.Device.Running);
        }

        [Fact]
        public void PeriodScreenAddsGoalsWhoseRowsSaveAndRemoveThem()
        {
            var phone = Phone.OnGoalScreen();
            phone.Run("type goalDescriptionEditText Every morning", "back", "type NewGoalText Swim", "tap AddGoalButton");
            Assert.Contains("ListView GoalsListView 2 rows", phone.Screen);

            // Row 0 is updated after its description was typed on the goal screen, and row 1,
            // Swim, is removed; the restart then shows Run alone, with its description.
            phone.Run("tap GoalsListView 0 updateButton", "tap GoalsListView 1 removeButton");
            phone.Restart().Run("tap periodsListView 0 detailsButton");
            Assert.Contains("ListView GoalsListView 1 rows", phone.Screen);
            Assert.Contains("TextView titleTextView \"Run\"", phone.Screen);
            Assert.Contains("\"Every morning\"", phone.Run("tap GoalsListView 0 selectButton"));
        }

        [Fact]
        public void GoalScreenUpdatesTheGoalAndItsToolRowsSaveAndRemoveTools()
        {
            var phone = Phone.OnGoalScreen();
            phone.Run("type goalDescriptionEditText Every morning", "type goalExpectedResultVolumeEditText 5 km", "tap updateGoalButton");
            // Spinner positions 0, 1 and 2 add a mood level, an emotions pack and a money
            // calculation, each recognised by its own row control.
            phone.Run("tab goalDetailsTabHost 1", "tap addToolButton", "pick toolsSpinner 1", "tap addToolButton", "pick toolsSpinner 2", "tap addToolButton");
            Assert.Contains("saveMoodChartButton", phone.Screen);
            Assert.Contains("emotionsPackNameEditText", phone.Screen);
            Assert.Contains("ListView toolsListView 3 rows", phone.Screen);

            // Row 2's finish date is saved and row 0's mood level is removed, leaving two rows
            // after the restart.
            phone.Run("date toolsListView 2 finishDatePicker 2027-03-01", "tap toolsListView 2 saveButton", "tap toolsListView 0 removeMoodChartButton");
            phone.Restart().Run("tap periodsListView 0 detailsButton", "tap GoalsListView 0 selectButton");
            Assert.Contains("\"Every morning\"", phone.Screen);
            Assert.Contains("\"5 km\"", phone.Screen);

            phone.Run("tab goalDetailsTabHost 1");
            Assert.Contains("ListView toolsListView 2 rows", phone.Screen);
            Assert.Contains("DatePicker finishDatePicker 2027-03-01", phone.Screen);
        }
    }
}
