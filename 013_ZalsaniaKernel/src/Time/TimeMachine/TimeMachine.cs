/*
 * Supplies a clock that reads the current time from a chosen source and can be shifted by a stored
 * offset. Constructors turn a DateTimeKind or TimeZoneInfo into a function that returns the raw
 * time. Now adds the correction set by MoveTo, and Today and SleepTo read through Now, so they
 * follow the shift as well. Shared local and UTC instances are created lazily on first access.
 * Sleeping blocks the calling thread and returns at once for waits that are not positive.
 */
using System;
using System.Threading;

namespace Zalsania.Kernel.Time.TimeMachine
{
	public class TimeMachine : IMovingTimeMachine, ITimeMachine
	{
		/// <summary>
		/// Lazy&lt;T&gt; built from a factory alone creates each shared instance once, in a
		/// thread-safe way, on first use.
		/// </summary>
		private static readonly Lazy<TimeMachine> localLazy = new Lazy<TimeMachine>(() => new TimeMachine(DateTimeKind.Local));

        private static readonly Lazy<TimeMachine> utcLazy = new Lazy<TimeMachine>(() => new TimeMachine(DateTimeKind.Utc));
 
        public TimeMachine() : this(DateTimeKind.Local)
		{
		}

		public TimeMachine(DateTimeKind dateTimeKind) : this(GetDateTimeFuncByKind(dateTimeKind))
		{
		}

		public TimeMachine(TimeZoneInfo timeZoneInfo) : this(GetDateTimeFuncByTimeZoneInfo(timeZoneInfo))
		{
		}

		protected TimeMachine(Func<DateTime> dateTimeFunc) 
		{
			// A null function falls back to the local clock, so Now always has a source.
			DateTimeFunc = dateTimeFunc ?? GetLocalNow;
		}

		private Func<DateTime> DateTimeFunc { get; set; }

		public static TimeMachine Instance { get { return Local; } }

		protected TimeSpan CorrectionTimeSpan { get; set; }

		public static TimeMachine Local
		{
			get
			{
				return localLazy.Value;
			}
		}

		public static TimeMachine Utc
		{
			get
			{
				return utcLazy.Value;
			}
		}

		public virtual void MoveTo(DateTime dateTime)
		{
			var now = DateTimeFunc();
			// Only the difference is stored, so the shifted clock keeps ticking. Example: if the
			// source reads 10:00 and dateTime is 12:00, the offset is two hours, and a later raw
			// reading of 10:05 reports 12:05.
			CorrectionTimeSpan = dateTime - now;
		}

		public virtual DateTime Now
		{
			get { return DateTimeFunc() + CorrectionTimeSpan; }
		}

		public DateTime Today
		{
			get { return Now.Date; }
		}

		public void Sleep(Int32 millisecondsTimeout)
		{
			this.Sleep(TimeSpan.FromMilliseconds(millisecondsTimeout));
		}

		public virtual void Sleep(TimeSpan timeout)
		{
			// Returning early lets SleepTo pass a moment already in the past, because Thread.Sleep
			// rejects negative spans other than minus one millisecond, which it treats as an
			// infinite wait.
			if (timeout <= TimeSpan.Zero)
				return;
			Thread.Sleep(timeout);
		}
		
		public void SleepTo(DateTime dateTime)
		{
			// Measured against the shifted Now, so after MoveTo the wait runs to the target on the
			// moved clock.
			var timeout = dateTime - this.Now;
			this.Sleep(timeout);
		}

		private static Func<DateTime> GetDateTimeFuncByTimeZoneInfo(TimeZoneInfo timeZoneInfo)
		{
			// Both null and the local zone map to the plain local clock.
			if (timeZoneInfo == null || timeZoneInfo == TimeZoneInfo.Local)
				return GetLocalNow;
			if (timeZoneInfo == TimeZoneInfo.Utc)
				return GetUtcNow;
			// Any other zone converts the local time into that zone on every read.
			return () => TimeZoneInfo.ConvertTime(DateTime.Now, timeZoneInfo);
		}

		private static Func<DateTime> GetDateTimeFuncByKind(DateTimeKind dateTimeKind)
		{
			switch (dateTimeKind)
			{
				case DateTimeKind.Utc:
					return GetUtcNow;
				// Local and Unspecified both fall through to the local clock.
				default:
					return GetLocalNow;
			}
		}

		private static DateTime GetLocalNow()
		{
			return DateTime.Now;
		}

		private static DateTime GetUtcNow()
		{
			return DateTime.UtcNow;
		}
	}
}
