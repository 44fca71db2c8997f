using System.Collections.Generic;

namespace CoachingOrganizer.Database
{
	/// <summary>
	/// The emotion names that trace items are stored under; they are the names shown on screen.
	/// </summary>
	public static class DomainConstants
	{
		public const string EMOTION_SURPRISE = "Surprise";

		public const string EMOTION_FEAR = "Fear";

		public const string EMOTION_DISGUST = "Disgust";

		public const string EMOTION_SADNESS = "Sadness";

		public const string EMOTION_ANGER = "Anger";

		public const string EMOTION_JOY = "Joy";

		public static readonly Dictionary<string, string> EmotionsNamesToValues = new Dictionary<string, string>
		{
			{ EMOTION_SURPRISE, EMOTION_SURPRISE },
			{ EMOTION_FEAR, EMOTION_FEAR },
			{ EMOTION_DISGUST, EMOTION_DISGUST },
			{ EMOTION_SADNESS, EMOTION_SADNESS },
			{ EMOTION_ANGER, EMOTION_ANGER },
			{ EMOTION_JOY, EMOTION_JOY }
		};
	}
}
