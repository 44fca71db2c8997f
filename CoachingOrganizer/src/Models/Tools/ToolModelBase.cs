/*
 * Base for tool models, with a factory choosing the model class from the runtime type of a tool's
 * DAL object.
 */
using System;
using CoachingOrganizer.Database.DataAccessLayer;
using CoachingOrganizer.Database.DataAccessLayer.Tools.EmotionsPack;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoodLevel;
using CoachingOrganizer.Database.DataAccessLayer.Tools.MoneyCalculation;
using CoachingOrganizer.Models.Tools.EmotionsPack;
using CoachingOrganizer.Models.Tools.MoodLevel;
using CoachingOrganizer.Models.Tools.MoneyCalculation;

namespace CoachingOrganizer.Models.Tools
{
    public abstract class ToolModelBase
    {
        /// <summary>
        /// Checks run in order; a DAL type matching none of them, or a null tool, ends in
        /// NotImplementedException.
        /// </summary>
        public static ToolModelBase Create(ToolDALBase tool, bool isLoadMode)
        {
            if(tool is MoodLevelDAL)
                return new MoodLevelModel((MoodLevelDAL) tool, isLoadMode);
            if (tool is EmotionsPackDAL)
                return new EmotionsPackModel((EmotionsPackDAL) tool, isLoadMode);
            if(tool is MoneyCalculationDAL)
                return new MoneyCalculationModel((MoneyCalculationDAL) tool, isLoadMode);

            throw new NotImplementedException();
        }

        /// <summary>
        /// Each tool model deletes its own stored data.
        /// </summary>
        public abstract void Remove();
    }
}
