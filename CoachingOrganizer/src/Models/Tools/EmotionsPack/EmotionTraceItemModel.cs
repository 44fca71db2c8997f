/*
 * Wraps one stored emotion trace item, a name and a picture held as a byte array. UpdateDAL and
 * UpdateFromDAL copy these to and from its DAL, and SaveToDAL writes only what the DAL already
 * holds. The emotion name is not stored on the item but read from the parent EmotionTraceModel,
 * and the emotion models filter items by that name.
 */
using CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack;

namespace CoachingOrganizer.Models.Tools.EmotionsPack
{
    public class EmotionTraceItemModel
    {
        private readonly EmotionTraceItemDAL _dal;

        private EmotionTraceModel _upperModel;
        private string _traceItemName;
        private byte[] _tracePicture;

        public string EmotionName
        {
            // Reads through to the parent on every call, so the item belongs to whichever emotion
            // it was constructed with.
            get { return _upperModel.EmotionName; }
        }

        public string TraceItemName
        {
            get { return _traceItemName; }
            set { _traceItemName = value; }
        }

        public byte[] TracePicture
        {
            get { return _tracePicture; }
            set { _tracePicture = value; }
        }

        /// <summary>
        /// In non-load mode the fields are still null when UpdateDAL runs. Values given afterwards,
        /// for example through an object initializer, must be written to the DAL separately.
        /// </summary>
        public EmotionTraceItemModel(EmotionTraceModel upperModel, EmotionTraceItemDAL dal, bool isLoadMode)
        {
            _dal = dal;
            _upperModel = upperModel;

            if (isLoadMode)
            {
                UpdateFromDAL();
            }
            else
            {
                UpdateDAL();
            }
        }

        public void UpdateDAL()
        {
            _dal.TraceItemName = _traceItemName;
            _dal.TracePicture = _tracePicture;
        }

        public void UpdateFromDAL()
        {
            _traceItemName = _dal.TraceItemName;
            _tracePicture = _dal.TracePicture;
        }

        public void SaveToDAL()
        {
            _dal.Save();
        }

        public void Remove()
        {
            _dal.Remove();
        }
    }
}
