/*
 * Lists the device's cameras, one row per camera index reported by Camera.NumberOfCameras. Indexes
 * 0 and 1 get fixed names from string resources, and any further camera gets a name formatted from
 * a template. Each row is inflated fresh and shows only that name.
 */
using System.Collections.Generic;
using Android.App;
using Android.Content;
using Android.Widget;
using CoachingOrganizer.Models.Tools.EmotionsPack;
using Android.Views;
using Android.Hardware;

namespace CoachingOrganizer.Adapters.Tools.EmotionsPack
{
    public class CamerasAdapter: BaseAdapter
    {
        class CameraInfoInternal
        {
            readonly int _number;
            readonly string _name;

            public int Number { get { return _number; } }
            public string Name { get { return _name; } }

            /// <summary>
            /// A given name wins; otherwise the template is formatted with the number, so a
            /// template "Camera {0}" with number 2 yields "Camera 2".
            /// </summary>
            public CameraInfoInternal(int number, string nameTemplate, string name = null)
            {
                _number = number;
                _name = name ?? string.Format(nameTemplate, number);
            }
        }

        readonly Activity _context;
        readonly EmotionsTraceModel _model;
        readonly List<CameraInfoInternal> _items = new List<CameraInfoInternal>();

        public CamerasAdapter(Activity context, EmotionsTraceModel model)
        {
            _context = context;
            _model = model;

            // With three cameras the rows are main, front and the template name for 2; with no
            // cameras the list is empty.
            for(int i = 0; i < Camera.NumberOfCameras; i++)
            {
                switch(i)
                {
                    case 0:
                        _items.Add(new CameraInfoInternal(i,  null, context.Resources.GetString(Resource.String.camera_main)));
                        break;
                    case 1:
                        _items.Add(new CameraInfoInternal(i,  null, context.Resources.GetString(Resource.String.camera_front)));
                        break;
                    default:
                        _items.Add(new CameraInfoInternal(i,  context.Resources.GetString(Resource.String.camera_item_template)));
                        break;
                }
            }

            Camera.CameraInfo info = new Camera.CameraInfo();
            Camera.GetCameraInfo(0, info);
        }
        public override Java.Lang.Object GetItem (int position)
        {
            // The item is just its position; rows read their data from _items.
            return position;
        }

        public override long GetItemId (int position)
        {
            return position;
        }

        public override int Count
        {
            get { return _items.Count; }
        }

        public override Android.Views.View GetView (int position, Android.Views.View convertView, Android.Views.ViewGroup parent)
        {
            // convertView is ignored, so each call inflates a new row.
            var itemView = _context.LayoutInflater.Inflate(Resource.Layout.EmotionsTraceCameraItem, parent, false);
            HookModelToView(itemView, _items[position]);
            return itemView;
        }
        void HookModelToView(View view, CameraInfoInternal cameraInfo)
        {
            var cameraName = view.FindViewById<TextView>(Resource.Id.CameraNameTextView);
            cameraName.Text = cameraInfo.Name;
        }
    }
}
