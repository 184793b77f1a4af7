/*
 * Serializable leaderboard entry; setting UpdatedAtDt keeps only a short date string.
 */
using System;

namespace zendevex.Core.Services.score
{
    [Serializable]
	public class Highscore
	{
		public string Pid;
		public string Nickname;
		public long Score;
		public string RDate;
		public long Rank;
		
		public DateTime UpdatedAtDt
		{
			set { UpdatedAtReadable = value.ToShortDateString (); }
		}
		
		public string UpdatedAtReadable { get; private set; }

		public static DateTime UnixToDateTime(double unixTimeStamp)
		{
			DateTime dtDateTime = new DateTime(1970,1,1,0,0,0,0,System.DateTimeKind.Utc);
			// For example, 86400 gives 2 January 1970 UTC, which is then converted to local time.
			dtDateTime = dtDateTime.AddSeconds( unixTimeStamp ).ToLocalTime();
			return dtDateTime;
		}
	}
}
