/*
 * Adds a read-write period to the mood level, stored in its field without any checks.
 */
using System;

namespace CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel
{
    public partial class MoodLevelDAL
    {
        public TimeSpan Period
        {
            get { return _period; }

            set { _period = value; }
        }
    }
}
