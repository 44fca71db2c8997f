/*
 * Opens each tool's screen on a goal and checks it end to end: the mood level's day picker, hourly
 * values and drawn chart, the emotions pack's snapshots and gallery, and the money calculation's
 * lists, suggestions and reports. OnToolScreen and ReopenTool are shared with the other test
 * classes, and after ReopenTool restarts the device only stored data can appear. Two checks keep a
 * closed screen and show that the next screen opened does not change it.
 */
using System;
using System.IO;
using System.Linq;
using CoachingOrganizer.Database.DataAccessLayer;
using CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack;
using Android.Widget;
using SkiaSharp;
using Xunit;

namespace CoachingOrganizer.Tests
{
    public class ToolScreenTests
    {
        /// <summary>
        /// A goal screen with one tool of the given position in the tools spinner, opened.
        /// </summary>
        internal static Phone OnToolScreen(int tool)
        {
            // From a fresh goal screen, the tools tab adds the tool at the given spinner position
            // and opens row 0, which is that new tool.
            var phone = Phone.OnGoalScreen();
            phone.Run("tab goalDetailsTabHost 1", "pick toolsSpinner " + tool, "tap addToolButton", "tap toolsListView 0");
            return phone;
        }

        internal static Phone ReopenTool(Phone phone)
        {
            // Restart drops every open screen, then the same path as OnToolScreen leads back to
            // tool row 0.
            phone.Restart().Run("tap periodsListView 0 detailsButton", "tap GoalsListView 0 selectButton", "tab goalDetailsTabHost 1", "tap toolsListView 0");
            return phone;
        }

        [Fact]
        public void MoodValuesSavedInADayComeBackAndTheChartDrawsThem()
        {
            var phone = OnToolScreen(0);
            // The default span, from today to seven days later, gives eight days in the picker
            // with today first, and the last day is shown as a long date.
            Assert.Contains("Spinner MoodDaysSpinner selected 0, 8 rows", phone.Screen);
            Assert.Contains("\"" + DateTime.Today.AddDays(7).ToLongDateString() + "\"", phone.Screen);
            // Each day holds 24 values, one per hour.
            Assert.Contains("ListView MoodValuesListView 24 rows", phone.Screen);

            // Day 2 gets 3 at hour 9 and -2 at hour 14; after the save, the chart tab draws these
            // values.
            phone.Run("pick MoodDaysSpinner 2", "type MoodValuesListView 9 moodValueEditText 3", "type MoodValuesListView 14 moodValueEditText -2", "tap MoodSaveButton", "tab MoodTabHost 1");
            var file = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            // save writes the chart's bitmap to a file so that SkiaSharp can read its pixels.
            phone.Run("save MoodChartImageView " + file);
            using (var chart = SKBitmap.Decode(file))
            {
                // Expected rows are written as 400 - value * 80 plus an offset, so 3 maps to row
                // 160. The red pixels step 100 px down for each 60 px to the right, and the black
                // pixel at (240, 160) lies off that line.
                Assert.Equal(SKColors.Red, chart.GetPixel(60, 400 - 3 * 80 + 100));
                Assert.Equal(SKColors.Red, chart.GetPixel(120, 400 - 3 * 80 + 200));
                Assert.Equal(SKColors.Black, chart.GetPixel(240, 400 - 3 * 80));
            }

            // 3 changed to 1: the line now starts at 400 - 1 * 80 and falls 40 px per 60 px.
            phone.Run("tab MoodTabHost 0", "type MoodValuesListView 9 moodValueEditText 1", "tap MoodSaveButton", "tab MoodTabHost 1", "save MoodChartImageView " + file);
            using (var chart = SKBitmap.Decode(file))
            {
                // With the hour-9 value lowered to 1, (60, 380) is red and the old line's pixel
                // (60, 260) is black, so the chart was drawn anew.
                Assert.Equal(SKColors.Red, chart.GetPixel(60, 400 - 1 * 80 + 60));
                Assert.Equal(SKColors.Black, chart.GetPixel(60, 400 - 3 * 80 + 100));
            }
            File.Delete(file);

            ReopenTool(phone).Run("pick MoodDaysSpinner 2");
            // Every one of the 24 value fields prints, so the empty ones are subtracted to count
            // the filled ones, which must be two.
            Assert.Equal(2, phone.Count("EditText moodValueEditText \"") - phone.Count("EditText moodValueEditText \"\""));
            Assert.Contains("[9] LinearLayout\n            TextView moodTime \"09:00:00\"\n            EditText moodValueEditText \"1\"", phone.Screen);
            Assert.Contains("[14] LinearLayout\n            TextView moodTime \"14:00:00\"\n            EditText moodValueEditText \"-2\"", phone.Screen);

            // A closed screen no longer follows the day picked on the next one
            var closed = phone.Device.Screen;
            // The closed screen's adapter is kept; after a new screen picks day 3, the closed
            // screen must still hold that same object.
            var closedValues = closed.FindViewById<ListView>(Resource.Id.MoodValuesListView).Adapter;
            phone.Run("back", "tap toolsListView 0", "pick MoodDaysSpinner 3");
            Assert.Same(closedValues, closed.FindViewById<ListView>(Resource.Id.MoodValuesListView).Adapter);
        }

        [Fact]
        public void EmotionTracesAreSnapshotsOfThePickedEmotionThatComeBackAndCanBeDeleted()
        {
            var phone = OnToolScreen(1);
            // Five emotion groups are listed, and [4.0] is the first item of group 4.
            Assert.Contains("ExpandableListView emotionsExpandableListView 5 groups", phone.Screen);
            Assert.Contains("[4.0] LinearLayout\n          TextView EmotionNameTextView \"Disgust\"", phone.Screen);

            phone.Run("tab emotionsPackDetailsTabHost 1", "tap saveEmotionTraceButton");
            // Saving before any emotion is picked is refused with this toast.
            Assert.Equal("Pick an emotion first", phone.Device.LastToast);

            phone.Run("tab emotionsPackDetailsTabHost 0", "tap emotionsExpandableListView 1.1", "tab emotionsPackDetailsTabHost 1");
            // Tapping item 1.1 picks Anger, which the trace tab then shows.
            Assert.Contains("TextView emotionNameTextView \"Anger\"", phone.Screen);
            // The first save runs before any name is typed and stores the trace as "1"; the second
            // stores Traffic, giving two traces.
            phone.Run("tap saveEmotionTraceButton", "type emotionTraceItemNameEditText Traffic", "tap saveEmotionTraceButton", "tab emotionsPackDetailsTabHost 2");
            Assert.Contains("TextView emotionTraceEmotionNameTextView \"Anger\"", phone.Screen);
            Assert.Contains("Gallery emotionsPackGallery selected -1, 2 rows", phone.Screen);
            // The default camera gives 320x240 snapshots.
            Assert.Equal(2, phone.Count("ImageView TraceImageView bitmap 320x240"));

            var main = new MainDAL();
            main.LoadPeriods();
            var pack = (EmotionsPackDAL)main.Periods.Single().Goals.Single().Tools.Single();
            // Storage read directly holds both traces under Anger, in the order they were saved.
            Assert.Equal(new[] { "1", "Traffic" }, pack.AngerTraceItems.Select(i => i.TraceItemName));

            ReopenTool(phone).Run("tap emotionsExpandableListView 1.1", "tab emotionsPackDetailsTabHost 2");
            Assert.Contains("Gallery emotionsPackGallery selected -1, 2 rows", phone.Screen);
            Assert.Equal(2, phone.Count("ImageView TraceImageView bitmap 320x240"));
            phone.Run("pick emotionsPackGallery 1", "tap deleteEmotionTraceItemButton");
            // Deleting gallery item 1 of 2 leaves one row, with the selection at 0.
            Assert.Contains("Gallery emotionsPackGallery selected 0, 1 rows", phone.Screen);

            // Opened again on the same device, the screen holds the camera, and the camera picked, alone
            phone.Run("back", "tap toolsListView 0", "tab emotionsPackDetailsTabHost 1", "pick camerasSpinner 1", "tap saveEmotionTraceButton", "tab emotionsPackDetailsTabHost 2");
            Assert.Contains("ImageView TraceImageView bitmap 240x320", phone.Screen);
        }

        [Fact]
        public void MoneyItemsAreAddedEditedRemovedSuggestedAndReported()
        {
            var phone = OnToolScreen(2);
            // Stable incomes: Salary 3000, and a second item renamed Rent income with 100 at
            // period 0. Occasional Gift 50 falls two days ahead. For spents, Food is removed, Taxi
            // 20 falls two days ahead, and stable Rent is 3900.
            phone.Run("type stableIncomesItemNameTextView Salary", "tap addStableIncomeButton", "tap addStableIncomeButton",
                "type stableIncomesListView 0 amountEditText 3000", "type stableIncomesListView 1 nameEditText Rent income",
                "pick stableIncomesListView 1 periodSpinner 0", "type stableIncomesListView 1 amountEditText 100",
                "tab incomesTabHost 1", "type occasionalIncomesItemNameTextView Gift", "tap addOccasionalIncomeButton",
                "type occasionalIncomesListView 0 OccasionalMoneyFlowItemListItemAmountEditText 50",
                "date occasionalIncomesListView 0 OccasionalMoneyFlowItemListItemDatePicker " + DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"),
                "time occasionalIncomesListView 0 OccasionalMoneyFlowItemListItemTimePicker 14:30",
                "tab moneyCalculationDetailsTabHost 1", "type occasionalSpentsItemNameTextView Food", "tap addOccasionalSpentButton",
                "tap occasionalSpentsListView 0 OccasionalMoneyFlowItemForSpentsListItemRemoveButton",
                "type occasionalSpentsItemNameTextView Taxi", "tap addOccasionalSpentButton", "type occasionalSpentsListView 0 OccasionalMoneyFlowItemListItemAmountEditText 20",
                "date occasionalSpentsListView 0 OccasionalMoneyFlowItemForSpentsListItemDatePicker " + DateTime.Today.AddDays(2).ToString("yyyy-MM-dd"),
                "time occasionalSpentsListView 0 OccasionalMoneyFlowItemForSpentsListItemTimePicker 09:00", "tab spentsTabHost 1",
                "type stableSpentsItemNameTextView Rent", "tap addStableSpentButton", "type stableSpentsListView 0 amountEditText 3900");
            Assert.Contains("ListView stableSpentsListView 1 rows", phone.Screen);

            phone.Run("tab moneyCalculationDetailsTabHost 0", "tab incomesTabHost 0", "type stableIncomesItemNameTextView Sal");
            // Typing Sal lists the stored Salary name as a suggestion under the field, and tapping
            // suggestion 0 fills it in.
            Assert.Contains("AutoCompleteTextView stableIncomesItemNameTextView \"Sal\"\n            [0] LinearLayout\n              TextView MoneyFlowItemNameSuggestionListItemNameSuggestionTextView \"Salary\"\n          Button", phone.Screen);
            phone.Run("tap stableIncomesItemNameTextView 0");
            Assert.Contains("AutoCompleteTextView stableIncomesItemNameTextView \"Salary\"", phone.Screen);

            phone.Run("tab moneyCalculationDetailsTabHost 2");
            // At the default 7-day size, the report has one span.
            Assert.Contains("Spinner reportPeriodSpinner selected 0, 1 rows", phone.Screen);
            Assert.Contains("\"Salary\"\n          TextView PeriodGroupReportForIncomesListItemAmountTextView \"700.00\"", phone.Screen);
            Assert.Contains("\"Rent income\"\n          TextView PeriodGroupReportForIncomesListItemAmountTextView \"100.00\"", phone.Screen);
            Assert.Contains("\"Gift\"\n          TextView PeriodGroupReportForIncomesListItemAmountTextView \"50.00\"", phone.Screen);
            // Stable items give their 7-day share: Salary 3000 * 7 / 30 = 700 and Rent 3900 * 7 /
            // 30 = 910, while Rent income at period 0 shows its full 100.
            Assert.Contains("\"Rent\"\n          TextView PeriodGroupReportForSpentsListItemAmountTextView \"910.00\"", phone.Screen);
            Assert.Contains("TextView incomesTextView \"850\"", phone.Screen);
            Assert.Contains("TextView spentsTextView \"930\"", phone.Screen);
            // Incomes are 700 + 100 + 50 = 850 and spents 910 + 20 = 930, so the profit of -80
            // prints in red.
            Assert.Contains("TextView profitTextView \"-80\" color=#FFDD0000", phone.Screen);

            phone.Run("pick reportPeriodSizeSpinner 0", "pick reportPeriodSpinner 2");
            // Size 0 splits the 7 days into 7 spans, and span 2 is two days ahead, the day of Gift
            // and Taxi.
            Assert.Contains("Spinner reportPeriodSpinner selected 2, 7 rows", phone.Screen);
            // Incomes are 700 / 7 + 100 / 7 + 50 = 164.29 and spents 910 / 7 + 20 = 150, so the
            // profit of 14.29 prints in green.
            Assert.Contains("TextView incomesTextView \"164.29\"", phone.Screen);
            Assert.Contains("TextView profitTextView \"14.29\" color=#FF00AA00", phone.Screen);

            // A closed screen no longer shows the report picked on the next one
            var closed = phone.Device.Screen;
            phone.Run("back", "tap toolsListView 0", "tab moneyCalculationDetailsTabHost 2");
            // The closed screen still shows span 2's incomes after the new screen opens its
            // report.
            Assert.Equal("164.29", closed.FindViewById<TextView>(Resource.Id.incomesTextView).Text);
        }
    }
}
