/*
 * Shows an emotions pack tool in three tabs: the list of emotions, a camera view that saves a
 * snapshot as a trace item of the selected emotion, and a gallery of that emotion's trace items
 * with a delete button. The pack comes from the launching GoalDetailsActivity, found through the
 * handle passed under "Upper". Camera choice goes from the spinner into the model's
 * SelectedCameraIndex, and the model's change event passes it on to the camera wrapper. The name
 * labels follow the model's SelectedEmotionChanged. Snapshot data comes back through a callback
 * and is added on the UI thread, and snapshot failures show a toast. OnDestroy removes both model
 * subscriptions and disposes the camera wrapper.
 */
using System;
using System.Linq;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using CoachingOrganizer.Adapters.Tools.EmotionsPack;
using CoachingOrganizer.Hardware;
using CoachingOrganizer.Models.Tools.EmotionsPack;

namespace CoachingOrganizer.Activities.Tools
{
    [Activity(Label = "My Activity")]
    public class EmotionsPackDetailsActivity : Activity
    {
        /// <summary>
        /// Null when no handle was passed or when the goal's current tool is not an emotions pack;
        /// HookModel then wires nothing.
        /// </summary>
        EmotionsPackModel _model = null;
        /// <summary>
        /// Created only in HookModel, so it exists exactly when _model is set; OnDestroy uses that
        /// same check before disposing it.
        /// </summary>
        CameraVideoViewWrapper _cameraWrapper = null;

        protected override void OnCreate(Bundle bundle)
        {
            base.OnCreate(bundle);

            IntPtr ptr = new IntPtr(Intent.GetLongExtra("Upper", 0));
            if (ptr != IntPtr.Zero)
            {
                GoalDetailsActivity goalDetailsActivity = Java.Lang.Object.GetObject<GoalDetailsActivity>(
                    ptr,
                    JniHandleOwnership.DoNotTransfer);

                // The as cast yields null when the current tool is another kind.
                _model = goalDetailsActivity.GetCurrentTool() as EmotionsPackModel;
            }

            SetContentView (Resource.Layout.EmotionsPackDetails);

            HookModel();
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();

            // A closed screen releases its camera and no longer follows the tool's choices
            if (_model != null)
            {
                _model.EmotionsTrace.SelectedCameraIndexChanged -= EmotionsTrace_SelectedCameraIndexChanged;
                _model.SelectedEmotionChanged -= Model_SelectedEmotionChanged;
                _cameraWrapper.Dispose();
            }
        }

        void HookModel()
        {
            if (_model == null)
            {
                return;
            }
            
            // Trace items are loaded before any adapter below is built on the model.
            _model.PopulateEmotionTraceItems();

            // Find our elements and add them to the tab host
            var emotionsPackDetailsTabHost = FindViewById<TabHost>(Resource.Id.emotionsPackDetailsTabHost);
            {
                // Setup must run before tabs are added to a TabHost found by id.
                emotionsPackDetailsTabHost.Setup();

                TabHost.TabSpec tabSpec1 = emotionsPackDetailsTabHost.NewTabSpec("tab1");
                {
                    tabSpec1.SetContent(Resource.Id.emotionsGridLayout);
                    tabSpec1.SetIndicator(Resources.GetString(Resource.String.StringEmotions));
                }
                emotionsPackDetailsTabHost.AddTab(tabSpec1);

                TabHost.TabSpec tabSpec2 = emotionsPackDetailsTabHost.NewTabSpec("tab2");
                {
                    tabSpec2.SetContent(Resource.Id.pickEmotionTraceGridLayout);
                    tabSpec2.SetIndicator(Resources.GetString(Resource.String.StringCreateEmotionTrace));
                }
                emotionsPackDetailsTabHost.AddTab(tabSpec2);

                TabHost.TabSpec tabSpec3 = emotionsPackDetailsTabHost.NewTabSpec("tab3");
                {
                    tabSpec3.SetContent(Resource.Id.emotionsTraceGridLayout);
                    tabSpec3.SetIndicator(Resources.GetString(Resource.String.StringEmotionTrace));
                }
                emotionsPackDetailsTabHost.AddTab(tabSpec3);
            }

            // The handler passes each new index to the camera wrapper created just below.
            _model.EmotionsTrace.SelectedCameraIndexChanged += EmotionsTrace_SelectedCameraIndexChanged;

            var cameraVideoView = FindViewById<VideoView>(Resource.Id.cameraSurfaceView);
            _cameraWrapper = new CameraVideoViewWrapper(cameraVideoView);
            _cameraWrapper.SnapshotFailed += CameraWrapper_SnapshotFailed;

            _model.SelectedEmotionChanged += Model_SelectedEmotionChanged;

            // Emotions Tab
            {
                // Show list of available emotions
                var emotionsExpandableListView = FindViewById<ExpandableListView>(Resource.Id.emotionsExpandableListView);
                emotionsExpandableListView.SetAdapter(new EmotionsPackAdapter(this, _model));
            }

            // Create Emotions Trace Tab
            {
                var camerasSpinner = FindViewById<Spinner>(Resource.Id.camerasSpinner);
                camerasSpinner.Adapter = new CamerasAdapter(this, _model.EmotionsTrace);
                // The selection goes into the model rather than to the camera directly.
                // EmotionsTrace_SelectedCameraIndexChanged then moves the wrapper, so the camera
                // follows the model's index.
                camerasSpinner.ItemSelected += (object sender, AdapterView.ItemSelectedEventArgs e) =>
                {
                    _model.EmotionsTrace.SelectedCameraIndex = camerasSpinner.SelectedItemPosition;
                };

                var saveEmotionTraceButton = FindViewById<Button>(Resource.Id.saveEmotionTraceButton);
                saveEmotionTraceButton.Click += SaveEmotionTraceButton_Click;
            }

            // Emotions Trace Tab
            {
                // Show emotions pack gallery
                var emotionsPackGallery = FindViewById<Gallery>(Resource.Id.emotionsPackGallery);
                // The gallery shows the trace items of the selected emotion.
                emotionsPackGallery.Adapter = new EmotionsPackGalleryAdapter(this, _model);

                var deleteEmotionTraceItemButton = FindViewById<Button>(Resource.Id.deleteEmotionTraceItemButton);
                deleteEmotionTraceItemButton.Click += (object sender, EventArgs e) =>
                    {
                        // The gallery lists the selected emotion's traces, so its position counts
                        // among those. With nothing selected the position is -1, and
                        // ElementAtOrDefault then gives null, so the click does nothing.
                        var emotionTraceItem = _model.EmotionTraceItems
                            .Where(i => _model.SelectedEmotion != null && i.EmotionName == _model.SelectedEmotion.EmotionName)
                            .ElementAtOrDefault(emotionsPackGallery.SelectedItemPosition);
                        if (emotionTraceItem != null)
                        {
                            _model.RemoveEmotionTraceItem(emotionTraceItem);
                        }
                    };
            }
        }

        /// <summary>
        /// Both labels show the selected emotion's name, or go blank when the selection is cleared
        /// to null.
        /// </summary>
        void Model_SelectedEmotionChanged(object sender, EventArgs e)
        {
            // Update UI with selected emotion
            // in pick trace emotion tab
            // in traced emotions tab
            EmotionTraceModel emotionTraceModel = _model.SelectedEmotion;

            var emotionNameTextView = FindViewById<TextView>(Resource.Id.emotionNameTextView);
            emotionNameTextView.Text = emotionTraceModel == null ?
                string.Empty : emotionTraceModel.EmotionName;

            var emotionTraceEmotionNameTextView = FindViewById<TextView>(Resource.Id.emotionTraceEmotionNameTextView);
            emotionTraceEmotionNameTextView.Text = emotionTraceModel == null ?
                string.Empty : emotionTraceModel.EmotionName;
        }

        void EmotionsTrace_SelectedCameraIndexChanged(object sender, EventArgs e)
        {
            _cameraWrapper.CurrentCameraIndex = _model.EmotionsTrace.SelectedCameraIndex;
        }

        /// <summary>
        /// Saves a camera snapshot as a new trace item of the emotion selected at the time of the
        /// click.
        /// </summary>
        void SaveEmotionTraceButton_Click(object sender, EventArgs e)
        {
            var selectedEmotion = _model.SelectedEmotion;

            if (selectedEmotion == null)
            {
                // The toast is disposed after Show, and the method returns before any snapshot is
                // taken.
                using (var emotionMissingToast = Toast.MakeText(ApplicationContext, Resource.String.StringNoSelectedEmotionToSave, ToastLength.Short))
                {
                    emotionMissingToast.Show();
                    return;
                }
            }

            var emotionTraceItemNameEditText = FindViewById<EditText>(Resource.Id.emotionTraceItemNameEditText);
            string traceItemName = emotionTraceItemNameEditText.Text;
            
            if(string.IsNullOrWhiteSpace(traceItemName))
            {
                // A blank name becomes one more than the emotion's current trace count. For
                // example, two existing traces give "3". The field shows the generated name as
                // well.
                emotionTraceItemNameEditText.Text = traceItemName = 
                    (selectedEmotion.TraceItems.Count() + 1).ToString();
            }

            // Create Trace Item
            _cameraWrapper.BeginSnapshotToJpeg(
                data =>
                {
                    // RunOnUiThread moves the add onto the UI thread, whatever thread delivers the
                    // JPEG data. selectedEmotion and traceItemName were captured at click time, so
                    // a selection change during the snapshot doesn't redirect the item.
                    RunOnUiThread(() =>
                        {
                            selectedEmotion.AddNewTraceItem(traceItemName, data);
                        });
                });
        }

        void CameraWrapper_SnapshotFailed(object sender, EventArgs e)
        {
            // Raised by the camera wrapper when a snapshot cannot be taken; the user only sees a
            // short toast, and no trace item is added.
            using (var snapshotFailedToast = Toast.MakeText(ApplicationContext, Resource.String.StringCannotSnapshotCamera, ToastLength.Short))
            {
                snapshotFailedToast.Show();
            }
        }
    }
}
