using System.Collections.Generic;

namespace CoachingOrganizer.Database
{
	/// <summary>
	/// The emotion names that trace items are stored under; they are the names shown on screen.
	/// </summary>
	public static class DomainConstants
	{
		public const string EMOTION_S = "Surprise";

		public const string EMOTION_F = "Fear";

		public const string EMOTION_D = "Disgust";

		public const string EMOTION_Sd = "Sadness";

		public const string EMOTION_An = "Anger";

		public const string EMOTION_J = "Joy";

		public static readonly Dictionary<string, string> EmotionsNamesToValues = new Dictionary<string, string>
		{
			{ EMOTION_S, EMOTION_S },
			{ EMOTION_F, EMOTION_F },
			{ EMOTION_D, EMOTION_D },
			{ EMOTION_Sd, EMOTION_Sd },
			{ EMOTION_An, EMOTION_An },
			{ EMOTION_J, EMOTION_J }
		};
	}
}
