/*
 * Shows one goal in two tabs: an editable description and expected result volume, and a list of
 * the goal's tools with a button that adds a new one. The goal comes from the launching
 * PeriodDetailsActivity. Its JNI handle arrives as a long extra under "Upper", and the goal is
 * read from that activity's GetCurrentGoal. When the goal's current tool changes, this screen
 * opens the matching tool screen. It passes its own handle the same way, so that screen can call
 * GetCurrentTool back here. OnCreate must load the goal before HookModel wires any views, and
 * OnDestroy drops the tool-change subscription.
 */
using System;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Android.OS;
using CoachingOrganizer.Models;
using CoachingOrganizer.Adapters;
using CoachingOrganizer.Models.Tools.MoodLevel;
using CoachingOrganizer.Models.Tools;
using CoachingOrganizer.Models.Tools.EmotionsPack;
using CoachingOrganizer.Models.Tools.MoneyCalculation;

namespace CoachingOrganizer.Activities
{
    [Activity(Label = "My Activity")]
    public class GoalDetailsActivity : Activity
    {
        /// <summary>
        /// Stays null when the screen starts without a handle; HookModel then returns early, and no
        /// view is filled or wired.
        /// </summary>
        GoalModel _model = null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            // A missing extra gives the default 0, which becomes IntPtr.Zero and skips the lookup.
            IntPtr ptr = new IntPtr(Intent.GetLongExtra("Upper", 0));
            if (ptr != IntPtr.Zero)
            {
                // DoNotTransfer leaves ownership of the handle with the launching activity.
                // GetObject returns its managed wrapper, so the goal object is shared by reference
                // and not rebuilt from extras.
                PeriodDetailsActivity periodDetailsActivity = Java.Lang.Object.GetObject<PeriodDetailsActivity>(
                    ptr,
                    JniHandleOwnership.DoNotTransfer);

                _model = periodDetailsActivity.GetCurrentGoal();
            }

            // HookModel looks up every view in this layout, so the layout must be set first.
            SetContentView (Resource.Layout.GoalDetails);

            HookModel();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // A closed screen no longer opens tool screens
            if (_model != null)
            {
                _model.CurrentToolChanged -= Model_CurrentToolChanged;
            }
        }

        /// <summary>
        /// Called by the tool screens started from Model_CurrentToolChanged, which get this
        /// activity through its handle. Returns null when no goal was loaded.
        /// </summary>
        public ToolModelBase GetCurrentTool()
        {
            return _model == null ?
                null :
                _model.CurrentTool;
        }

        void HookModel()
        {
            if (_model == null)
            {
                return;
            }
            
            // Each later change of the current tool opens a tool screen.
            _model.CurrentToolChanged += Model_CurrentToolChanged;

            // Find our elements and add them to the tab host
            var goalDetailsTabHost = FindViewById<TabHost>(Resource.Id.goalDetailsTabHost);
            {
                // A TabHost found by id must have Setup called before any tab is added.
                goalDetailsTabHost.Setup();
                
                TabHost.TabSpec tabSpec1 = goalDetailsTabHost.NewTabSpec("tab1");
                {
                    tabSpec1.SetContent(Resource.Id.goalDescriptionViewGroup);
                    tabSpec1.SetIndicator(Resources.GetString(Resource.String.StringGoal));
                }
                goalDetailsTabHost.AddTab(tabSpec1);

                TabHost.TabSpec tabSpec2 = goalDetailsTabHost.NewTabSpec("tab2");
                {
                    tabSpec2.SetContent(Resource.Id.goalToolsViewGroup);
                    tabSpec2.SetIndicator(Resources.GetString(Resource.String.StringTools));
                }
                goalDetailsTabHost.AddTab(tabSpec2);
            }

            // Goal Tab
            {
                // Show Goal Description
                var descriptionEditText = FindViewById<EditText>(Resource.Id.goalDescriptionEditText);
                descriptionEditText.Text = _model.Description;
                // Every text change writes straight into the model; the update button is the only
                // place the goal is passed to UpdateDAL and SaveToDAL.
                descriptionEditText.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
                {
                    _model.Description = descriptionEditText.Text;
                };

                // Show Goal Expected Result Volume
                var expectedResultVolumeEditText = FindViewById<EditText>(Resource.Id.goalExpectedResultVolumeEditText);
                expectedResultVolumeEditText.Text = _model.ExpectedResultVolume;
                expectedResultVolumeEditText.TextChanged += (object sender, Android.Text.TextChangedEventArgs e) =>
                    {
                        _model.ExpectedResultVolume = expectedResultVolumeEditText.Text;
                    };

                var updateGoalButton = FindViewById<Button>(Resource.Id.updateGoalButton);
                updateGoalButton.Click += (object sender, EventArgs e) =>
                    {
                        // Each click runs both calls in this order: UpdateDAL, then SaveToDAL.
                        _model.UpdateDAL();

                        _model.SaveToDAL();
                    };
            }

            // Tools Tab
            {
                var toolsSpinner = FindViewById<Spinner>(Resource.Id.toolsSpinner);

                var addToolButton = FindViewById<Button>(Resource.Id.addToolButton);
                addToolButton.Click += (object sender, EventArgs e) =>
                {
                    // Spinner positions map to tool kinds: 0 is mood level, 1 is emotions pack and
                    // 2 is money calculation. Any other position, such as -1 when nothing is
                    // selected, adds nothing.
                    switch (toolsSpinner.SelectedItemPosition)
                    {
                        case 0:
                            {
                                _model.AddNewMoodLevel();
                            }
                            break;

                        case 1:
                            {
                                _model.AddNewEmotionsPack();
                            }
                            break;

                        case 2:
                            {
                                _model.AddNewMoneyCalculation();
                            }
                            break;
                    }
                };
                
                // Populate with actual Tools
                var toolsListView = FindViewById<ListView>(Resource.Id.toolsListView);
                toolsListView.Adapter = new ToolsAdapter(this, _model);
            }
        }

        /// <summary>
        /// Picks the screen by the runtime type of the current tool. A null tool, or one of none of
        /// the three types, leaves type null, and nothing opens.
        /// </summary>
        void Model_CurrentToolChanged(object sender, EventArgs e)
        {
            Type type = null;

            if (_model.CurrentTool is MoodLevelModel)
            {
                // Mood Tool Details Activity
                type = typeof(Tools.MoodDetailsActivity);
            }

            if (_model.CurrentTool is EmotionsPackModel)
            {
                // Emotions Tool Details Activity
                type = typeof(Tools.EmotionsPackDetailsActivity);
            }

            if (_model.CurrentTool is MoneyCalculationModel)
            {
                // MoneyCalculation Tool Details Activity
                type = typeof(Tools.MoneyCalculationDetailsActivity);
            }

            if (type == null)
            {
                return;
            }

            Intent intent = new Intent(this, type);
            // The tool screen reads this handle under the same "Upper" key and asks this activity
            // for its current tool.
            intent.PutExtra("Upper", Handle.ToInt64());
            StartActivity(intent);
        }
    }
}
