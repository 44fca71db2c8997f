// Stand-in for Android.Hardware (Mono.Android). The camera is a device, so this is a plain
// stand-in: two cameras (0 back, 1 front) whose snapshot is a picture drawn here. As on a device,
// a camera is held by one instance until released, and it takes pictures and focuses only while
// its preview runs, which a picture stops.
using System;
using Android.App;
using Android.Views;
using SkiaSharp;

namespace Android.Hardware
{
    public class Camera : Java.Lang.Object
    {
        readonly int _cameraId;
        bool _previewing;
        bool _released;

        Camera(int cameraId)
        {
            _cameraId = cameraId;
        }

        public static int NumberOfCameras => 2;

        public static Camera Open(int cameraId)
        {
            if (!Device.Current.Cameras.Add(cameraId))
                throw new InvalidOperationException("Fail to connect to camera service");
            return new Camera(cameraId);
        }

        public static void GetCameraInfo(int cameraId, CameraInfo cameraInfo)
        {
            cameraInfo.Facing = cameraId;
        }

        public class CameraInfo : Java.Lang.Object
        {
            public int Facing;
        }

        public interface IAutoFocusCallback
        {
        }

        public interface IShutterCallback
        {
            void OnShutter();
        }

        public interface IPictureCallback
        {
            void OnPictureTaken(byte[] data, Camera camera);
        }

        public void AutoFocus(IAutoFocusCallback callback)
        {
            Check(true);
        }

        public void SetPreviewDisplay(ISurfaceHolder holder)
        {
            Check(false);
        }

        public void StartPreview()
        {
            Check(false);
            _previewing = true;
        }

        public void StopPreview()
        {
            Check(false);
            _previewing = false;
        }

        public void Release()
        {
            if (!_released)
                Device.Current.Cameras.Remove(_cameraId);
            _released = true;
        }

        void Check(bool preview)
        {
            if (_released)
                throw new InvalidOperationException("Camera is being used after Camera.release() was called");
            if (preview && !_previewing)
                throw new InvalidOperationException("The preview is not running");
        }

        /// <summary>
        /// The back camera takes a 1280 x 960 blue picture, the front one a 960 x 1280 green one.
        /// </summary>
        public void TakePicture(IShutterCallback shutter, IPictureCallback raw, IPictureCallback jpeg)
        {
            Check(true);
            _previewing = false;
            Device.Current.WorkStarted();
            shutter?.OnShutter();
            using (var bitmap = _cameraId == 0 ? new SKBitmap(1280, 960) : new SKBitmap(960, 1280))
            {
                bitmap.Erase(_cameraId == 0 ? SKColors.Blue : SKColors.Green);
                using (var image = SKImage.FromBitmap(bitmap))
                using (var data = image.Encode(SKEncodedImageFormat.Jpeg, 90))
                    jpeg?.OnPictureTaken(data.ToArray(), this);
            }
        }
    }
}
