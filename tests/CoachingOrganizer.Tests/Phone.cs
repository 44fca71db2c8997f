using System.Linq;
using Android.App;

namespace CoachingOrganizer.Tests
{
    /// <summary>
    /// Starts the app on the device stand-in, as the device host does, and runs the user's
    /// commands through it.
    /// </summary>
    public class Phone
    {
        public Device Device { get; private set; }

        public string Screen { get; private set; }

        public Phone(bool freshData = true)
        {
            if (freshData)
                TestHome.Fresh();
            Restart();
        }

        public Phone Restart()
        {
            Device = Device.Start(typeof(MainActivity).Assembly);
            Screen = Device.Print();
            return this;
        }

        public string Run(params string[] commands)
        {
            foreach (var command in commands)
                Screen = Device.Run(command);
            return Screen;
        }

        /// <summary>
        /// A main screen with one period whose goal screen is open.
        /// </summary>
        public static Phone OnGoalScreen()
        {
            var phone = new Phone();
            phone.Run("tap AddPeriodButton", "tap periodsListView 0 detailsButton", "type NewGoalText Run", "tap AddGoalButton", "tap GoalsListView 0 selectButton");
            return phone;
        }

        public int Count(string text)
        {
            return Screen.Split('\n').Count(l => l.Contains(text));
        }
    }
}
