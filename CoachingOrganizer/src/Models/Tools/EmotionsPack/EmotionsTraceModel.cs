/*
 * Holds the index of the selected camera and raises SelectedCameraIndexChanged on each assignment,
 * even when the same value is assigned again; the index is not range-checked.
 */
using System;

namespace CoachingOrganizer.Models.Tools.EmotionsPack
{
    public class EmotionsTraceModel
    {
        private int _selectedCameraIndex;

        public int SelectedCameraIndex
        {
            get { return _selectedCameraIndex; }
            set
            {
                _selectedCameraIndex = value;
                OnSelectedCameraIndexChanged();
            }
        }

        public event EventHandler SelectedCameraIndexChanged;

        protected virtual void OnSelectedCameraIndexChanged()
        {
            var handler = SelectedCameraIndexChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }
    }
}
