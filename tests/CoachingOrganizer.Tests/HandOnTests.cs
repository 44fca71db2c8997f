/*
 * Drives the app through Phone with typed commands and checks the printed screen text: emotion
 * snapshots taken with a picked camera, deleting a trace from the gallery, the back stack after
 * screens were opened twice, and the Explore screen listing periods with their goals.
 */
using System;
using Xunit;

namespace CoachingOrganizer.Tests
{
    public class HandOnTests
    {
        [Fact]
        public void PickedCameraTakesTheNextSnapshot()
        {
            var phone = ToolScreenTests.OnToolScreen(1);
            // Camera 1 is picked before the snapshot, so the trace is expected as 240x320, where
            // the default camera gives 320x240.
            phone.Run("tap emotionsExpandableListView 0.0", "tab emotionsPackDetailsTabHost 1", "pick camerasSpinner 1", "tap saveEmotionTraceButton", "tab emotionsPackDetailsTabHost 2");
            Assert.Contains("ImageView TraceImageView bitmap 240x320", phone.Screen);
        }

        [Fact]
        public void DeleteRemovesTheTraceShownAtThePickedGalleryPosition()
        {
            var phone = ToolScreenTests.OnToolScreen(1);
            // One trace is saved for emotion 0.0 and one for emotion 3.0, so the gallery opened
            // next belongs to emotion 3.0.
            phone.Run("tap emotionsExpandableListView 0.0", "tab emotionsPackDetailsTabHost 1", "tap saveEmotionTraceButton",
                "tab emotionsPackDetailsTabHost 0", "tap emotionsExpandableListView 3.0", "tab emotionsPackDetailsTabHost 1", "tap saveEmotionTraceButton");
            phone.Run("tab emotionsPackDetailsTabHost 2", "pick emotionsPackGallery 0", "tap deleteEmotionTraceItemButton");
            Assert.Contains("Gallery emotionsPackGallery selected -1, 0 rows", phone.Screen);
            // Picking emotion 0.0 again still shows its one trace, so the delete removed only the
            // trace at the picked position.
            Assert.Contains("Gallery emotionsPackGallery selected -1, 1 rows", phone.Run("tap emotionsExpandableListView 0.0"));
        }

        [Fact]
        public void OneTapOpensOneScreenAfterAScreenWasOpenedTwice()
        {
            var phone = Phone.OnGoalScreen();
            // The goal screen is opened, left and opened again; a single back must then land on
            // the period screen.
            phone.Run("back", "back", "tap periodsListView 0 detailsButton", "tap GoalsListView 0 selectButton", "back");
            Assert.Contains("== PeriodDetailsActivity", phone.Screen);

            phone.Run("tap GoalsListView 0 selectButton", "tab goalDetailsTabHost 1", "tap addToolButton", "back", "tap GoalsListView 0 selectButton", "tap toolsListView 0", "back");
            Assert.Contains("== GoalDetailsActivity", phone.Screen);
        }

        [Fact]
        public void ExploreListsPeriodsByDatesAndTheirGoalsFromTheStart()
        {
            var phone = Phone.OnGoalScreen();
            phone.Run("back", "type NewGoalText Read", "tap AddGoalButton", "back", "tap AddPeriodButton");

            phone.Restart().Run("menu 0");
            // Both periods are added today with the default seven-day span, so the two rows show
            // the same dates, and the first period's goals follow in the order they were added.
            var dates = string.Format("{0:d} - {1:d}", DateTime.Today, DateTime.Today.AddDays(7));
            Assert.Contains("[0] LinearLayout\n      TextView periodTextView \"" + dates + "\"\n    [0.0] LinearLayout\n      TextView goalTitleTextView \"Run\"\n    [0.1] LinearLayout\n      TextView goalTitleTextView \"Read\"\n    [1] LinearLayout\n      TextView periodTextView \"" + dates + "\"\n", phone.Screen);
        }
    }
}
