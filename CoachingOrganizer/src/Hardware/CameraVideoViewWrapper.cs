/*
 * Runs a live camera preview in a VideoView and takes small JPEG snapshots from it. Construction,
 * and every later CurrentCameraIndex assignment, releases any open camera, opens the camera at
 * that index and registers a CallbackLoop on the view's surface holder, which starts and stops the
 * preview as the surface changes. BeginSnapshotToJpeg hands a fresh TakePictureListener to the
 * current camera; the listener scales the captured picture down, re-encodes it as a low-quality
 * JPEG and delivers the bytes from a background task. SnapshotFailed fires when no camera is open,
 * and Dispose releases the camera.
 */
using System;
using System.IO;
using System.Threading;
using Android.Graphics;
using Android.Hardware;
using Android.Views;
using Android.Widget;

namespace CoachingOrganizer.Hardware
{
    public class CameraVideoViewWrapper : IDisposable
    {
        private readonly VideoView _videoView;
        /// <summary>
        /// Starts at 0, so the constructor opens camera 0.
        /// </summary>
        private int _currentCameraIndex;
        private CallbackLoop _currentLoop;

        public int CurrentCameraIndex
        {
            get
            {
                return _currentCameraIndex;
            }
            set
            {
                // Any assignment, even of the same index, releases the camera and reopens it.
                _currentCameraIndex = value;
                UpdateCurrentCamera();
            }
        }
        public CameraVideoViewWrapper(VideoView videoView)
        {
            _videoView = videoView;
            UpdateCurrentCamera();
        }

        public void Dispose()
        {
            ReleaseCurrentCameraResources();
        }

        public void BeginSnapshotToJpeg(Action<byte[]> gotJpegCallback)
        {
            // Read once so that the null check and TakePicture use the same loop.
            var currentLoop = _currentLoop;
            if (currentLoop == null)
            {
                OnSnapshotFailed();
                return;
            }
            var pictureListener = new TakePictureListener();
            // Resets the wait before the picture is requested; the callback runs on a background
            // task, disposes the listener and then passes on the JPEG bytes.
            pictureListener.BeginWaitPicture(data =>
            {
                pictureListener.Dispose();
                gotJpegCallback(data);
            });
            // One listener serves as both the shutter and the JPEG callback; no raw callback is
            // set.
            currentLoop.Camera.TakePicture(pictureListener, null, pictureListener);
        }

        private void UpdateCurrentCamera()
        {
            // Releases the old camera and its surface callback before the new camera is opened.
            ReleaseCurrentCameraResources();
            var camera = Camera.Open(_currentCameraIndex);
            _currentLoop = new CallbackLoop(camera);
            _videoView.Holder.SetType(SurfaceType.PushBuffers);
            _videoView.Holder.AddCallback(_currentLoop);
            _videoView.Start();
        }

        private void ReleaseCurrentCameraResources()
        {
            // The released camera's callback leaves the surface, and no snapshot reaches it.
            if (_currentLoop != null)
            {
                _videoView.Holder.RemoveCallback(_currentLoop);
                _currentLoop.Dispose();
                _currentLoop = null;
            }
        }

        /// <summary>
        /// Owns one opened camera, follows the surface lifecycle to run its preview, and releases
        /// the camera when disposed.
        /// </summary>
        private class CallbackLoop : Java.Lang.Object, ISurfaceHolderCallback
        {
            private readonly Camera _camera;

            public Camera Camera
            {
                get { return _camera; }
            }

            public CallbackLoop(Camera camera)
            {
                _camera = camera;
            }

            public void SurfaceChanged(ISurfaceHolder holder, Format format, int width, int height)
            {
                _camera.SetPreviewDisplay(holder);
                _camera.StartPreview();
                // Focusing works only while the preview runs.
                _camera.AutoFocus(null);
            }

            public void SurfaceCreated(ISurfaceHolder holder)
            {
                _camera.SetPreviewDisplay(holder);
            }

            public void SurfaceDestroyed(ISurfaceHolder holder)
            {
                _camera.StopPreview();
            }

            protected override void Dispose(bool disposing)
            {
                base.Dispose(disposing);
                _camera.Release();
            }
        }

        private class TakePictureListener : Java.Lang.Object, Camera.IShutterCallback, Camera.IPictureCallback
        {
            /// <summary>
            /// Created signalled and manual-reset, so once Set it stays set for the waiting task.
            /// </summary>
            private readonly EventWaitHandle _waitPicture = new EventWaitHandle(true, EventResetMode.ManualReset);
            /// <summary>
            /// Stays null if no JPEG is produced, and the result callback is then skipped.
            /// </summary>
            private byte[] _lastPicture;

            public void BeginWaitPicture(Action<byte[]> resultCallback)
            {
                _waitPicture.Reset();
                System.Threading.Tasks.Task.Factory.StartNew(() =>
                {
                    _waitPicture.WaitOne();
                    if (_lastPicture != null)
                        resultCallback(_lastPicture);
                });
            }

            public void OnShutter()
            {
                OnShutterUsed();
            }

            public void OnPictureTaken(byte[] data, Camera camera)
            {
                // Taking a picture stops the preview; it runs again for the next picture.
                camera.StartPreview();
                // With no data the wait ends with no picture, so the callback is not invoked.
                if (data == null)
                {
                    _waitPicture.Set();
                    return;
                }
                var options = new BitmapFactory.Options
                {
                    InJustDecodeBounds = true
                };
                // With InJustDecodeBounds the decode returns no bitmap and only fills OutWidth and
                // OutHeight.
                using (BitmapFactory.DecodeByteArray(data, 0, data.Length, options))
                {
                }
                int imageWidth = options.OutWidth;
                int imageHeight = options.OutHeight;

                // Shrink factor that brings the longer side near 400 pixels: a 2592×1944 picture
                // gives max(6.48, 4.86) = 6.48, which rounds up to 7; pictures up to 400×400 give
                // 1.
                int sampleSize = (int) Math.Ceiling(Math.Max(imageWidth/400.0, imageHeight/400.0));

                var newOptions = new BitmapFactory.Options
                {
                    InSampleSize = sampleSize,
                    InPreferredConfig = Bitmap.Config.Rgb565
                };
                using (var bitmap = BitmapFactory.DecodeByteArray(data, 0, data.Length, newOptions))
                using (var memoryStream = new MemoryStream())
                {
                    // 20 is the JPEG quality on a 0 to 100 scale.
                    if (bitmap.Compress(Bitmap.CompressFormat.Jpeg, 20, memoryStream))
                        _lastPicture = memoryStream.ToArray();
                }
                // Set whether or not compression succeeded, releasing the waiting task.
                _waitPicture.Set();
            }

            public event EventHandler ShutterUsed;

            protected virtual void OnShutterUsed()
            {
                EventHandler handler = ShutterUsed;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raised only by BeginSnapshotToJpeg, when no camera is open.
        /// </summary>
        public event EventHandler SnapshotFailed;

        protected virtual void OnSnapshotFailed()
        {
            EventHandler handler = SnapshotFailed;
            if (handler != null) handler(this, EventArgs .Empty);
        }
    }
}
