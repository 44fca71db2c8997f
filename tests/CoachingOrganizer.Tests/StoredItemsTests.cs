/*
 * Types money items and an emotions pack name through the screens, restarts the app and checks
 * that each comes back as the user left it. It also checks that all four money lists keep their
 * items. Screens opened again must show each stored item, suggestion, trace and goal once.
 */
using Xunit;

namespace CoachingOrganizer.Tests
{
    public class StoredItemsTests
    {
        [Fact]
        public void MoneyItemsComeBackAsTheUserLeftThem()
        {
            var phone = ToolScreenTests.OnToolScreen(2);
            // Bonus is renamed Prize in its row, with amount 250 and period 2, while Salary keeps
            // the defaults, amount 0 and period 1.
            phone.Run("type stableIncomesItemNameTextView Salary", "tap addStableIncomeButton",
                "type stableIncomesItemNameTextView Bonus", "tap addStableIncomeButton",
                "type stableIncomesListView 1 amountEditText 250", "pick stableIncomesListView 1 periodSpinner 2", "type stableIncomesListView 1 nameEditText Prize",
                "tab incomesTabHost 1", "type occasionalIncomesItemNameTextView Gift", "tap addOccasionalIncomeButton",
                "type occasionalIncomesListView 0 OccasionalMoneyFlowItemListItemAmountEditText 50",
                "date occasionalIncomesListView 0 OccasionalMoneyFlowItemListItemDatePicker 2027-01-02",
                "time occasionalIncomesListView 0 OccasionalMoneyFlowItemListItemTimePicker 14:30");

            // ReopenTool restarts the device, so the screen is built from storage alone.
            ToolScreenTests.ReopenTool(phone);
            Assert.Contains("[0] LinearLayout\n              EditText nameEditText \"Salary\"\n              EditText amountEditText \"0\"\n              Spinner periodSpinner selected 1", phone.Screen);
            Assert.Contains("[1] LinearLayout\n              EditText nameEditText \"Prize\"\n              EditText amountEditText \"250\"\n              Spinner periodSpinner selected 2", phone.Screen);
            phone.Run("tab incomesTabHost 1");
            Assert.Contains("\"Gift\"\n              EditText OccasionalMoneyFlowItemListItemAmountEditText \"50\"\n              DatePicker OccasionalMoneyFlowItemListItemDatePicker 2027-01-02\n              TimePicker OccasionalMoneyFlowItemListItemTimePicker 14:30", phone.Screen);
        }

        [Fact]
        public void AllFourMoneyListsShowTheirStoredItems()
        {
            var phone = ToolScreenTests.OnToolScreen(2);
            phone.Run("tap addStableIncomeButton", "tap addOccasionalIncomeButton", "tap addStableSpentButton", "tap addOccasionalSpentButton");

            ToolScreenTests.ReopenTool(phone);
            // On the incomes tab host, the stable list is tab 0 and the occasional list is tab 1.
            Assert.Contains("ListView stableIncomesListView 1 rows", phone.Run("tab incomesTabHost 0"));
            Assert.Contains("ListView occasionalIncomesListView 1 rows", phone.Run("tab incomesTabHost 1"));
            phone.Run("tab moneyCalculationDetailsTabHost 1");
            // On the spents tab host, the occasional list is tab 0 and the stable list is tab 1,
            // the reverse of the incomes order.
            Assert.Contains("ListView occasionalSpentsListView 1 rows", phone.Run("tab spentsTabHost 0"));
            Assert.Contains("ListView stableSpentsListView 1 rows", phone.Run("tab spentsTabHost 1"));
        }

        [Fact]
        public void ScreensOpenedAgainCountAndShowEachItemOnce()
        {
            var phone = ToolScreenTests.OnToolScreen(2);
            phone.Run("type stableIncomesItemNameTextView Salary", "tap addStableIncomeButton", "type stableIncomesListView 0 amountEditText 3000");
            // The tool screen is left and opened twice before a prefix is typed, and the Salary
            // suggestion must still appear once.
            phone.Run("back", "tap toolsListView 0", "back", "tap toolsListView 0", "type stableIncomesItemNameTextView Sal");
            Assert.Equal(1, phone.Count("NameSuggestionTextView \"Salary\""));
            // Incomes read 700, one Salary of 3000 over the 7-day span (3000 * 7 / 30), so the
            // item is not counted twice.
            Assert.Contains("TextView incomesTextView \"700\"", phone.Run("tab moneyCalculationDetailsTabHost 2"));

            phone.Run("back", "pick toolsSpinner 1", "tap addToolButton", "tap toolsListView 1", "tap emotionsExpandableListView 0.0", "tab emotionsPackDetailsTabHost 1", "tap saveEmotionTraceButton");
            // The emotions pack is reopened twice in the same way, and its one saved trace must
            // show as one gallery row.
            phone.Run("back", "tap toolsListView 1", "back", "tap toolsListView 1", "tap emotionsExpandableListView 0.0", "tab emotionsPackDetailsTabHost 2");
            Assert.Contains("Gallery emotionsPackGallery selected -1, 1 rows", phone.Screen);

            phone.Run("back", "back", "back", "tap periodsListView 0 detailsButton", "back", "menu 0");
            // Explore must list the goal once as [0.0], with no repeated [0.1], after the period
            // screen was opened again.
            Assert.Contains("[0.0] ", phone.Screen);
            Assert.DoesNotContain("[0.1] ", phone.Screen);
        }

        [Fact]
        public void EmotionsPackNameTypedInItsToolRowIsStored()
        {
            var phone = Phone.OnGoalScreen();
            // The name is typed into the tool row with no save tap, and the restart shows that it
            // was stored.
            phone.Run("tab goalDetailsTabHost 1", "pick toolsSpinner 1", "tap addToolButton", "type toolsListView 0 emotionsPackNameEditText First week");

            phone.Restart().Run("tap periodsListView 0 detailsButton", "tap GoalsListView 0 selectButton", "tab goalDetailsTabHost 1");
            Assert.Contains("EditText emotionsPackNameEditText \"First week\"", phone.Screen);
        }
    }
}
