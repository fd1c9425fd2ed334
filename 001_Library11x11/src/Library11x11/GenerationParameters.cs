/*
 * Fixed settings handed to TimeRecord: the match type, which time to generate, and debug and
 * tutorial flags. Both flags default to false, and a default struct value has every field zeroed.
 */
namespace Library11x11
{
	public struct GenerationParameters
	{
		private MatchType _matchType;
		private TimeNumber _timeNumber;
		private bool _isDebug;
		private bool _isTutorial;

		public GenerationParameters(MatchType matchType, TimeNumber timeNumber, bool isDebug = false, bool isTutorial = false)
		{
			_matchType = matchType;
			_timeNumber = timeNumber;
			_isDebug = isDebug;
			_isTutorial = isTutorial;
		}

		public MatchType MatchType
		{
			get { return _matchType; }
		}

		public TimeNumber TimeNumber
		{
			get { return _timeNumber; }
		}

		public bool IsDebug
		{
			get { return _isDebug; }
		}

		public bool IsTutorial
		{
 	  		get { return _isTutorial; }
		}
	}
}
