/*
 * Time record for extra time, always set up as a non-debug playoff EXTRA_TIME whose statistics are
 * copied from the given ones.
 */
namespace Library11x11
{
	public class ExtraTimeRecord : TimeRecord
	{
		private bool _isFirstExtraTime = true;

		public ExtraTimeRecord(Statistics stats = null) : base(new GenerationParameters(MatchType.PLAYOFF, TimeNumber.EXTRA_TIME, false), stats)
		{
			
		}
		
		/// <summary>
		/// IsFirstExtraTime is not copied from the source and starts true.
		/// </summary>
		public ExtraTimeRecord(ExtraTimeRecord source) : base(source)
		{
			
		}
		
		public bool IsFirstExtraTime
  		{
  			get { return _isFirstExtraTime; }
  			set { _isFirstExtraTime = value; }
  		}
	}
}
