/*
 * Static helpers here invoke a delegate only when it has subscribers and report whether it ran, so
 * callers can raise events without repeating null checks. There is one overload for each of six
 * delegate shapes, and each passes its arguments through unchanged. TimeSpanEventArgs carries a
 * measured interval and renders it as short text built from its two largest units.
 */
using System;
namespace IxtaVik
{
	public class TzDelegateProvider
	{
		public static bool GenerateEvent(QueryEventHandler Event, TzQuery query)
		{
			// The delegate arrives as a parameter, so the null check and the call both use the
			// same reference even if the source event changes meanwhile.
			if(Event != null)
			{
				Event(query);
				return true;
			}
			return false;
		}
		public static bool GenerateEvent(DataSetEventHandler Event, System.Data.DataSet ds)
		{
			if(Event != null)
			{
				Event(ds);
				return true;
			}
			return false;
		}
		public static bool GenerateEvent(TimeSpanEventHandler Event, TimeSpanEventArgs args)
		{
			if(Event != null)
			{
				Event(args);
				return true;
			}
			return false;
		}
		public static bool GenerateEvent(System.ComponentModel.CancelEventHandler Event, object sender, System.ComponentModel.CancelEventArgs args)
		{
			if(Event != null)
			{
				Event(sender, args);
				return true;
			}
			return false;
		}
		public static bool GenerateEvent(ExceptionEventHandler Event, System.Exception ex)
		{
			if(Event != null)
			{
				Event(ex);
				return true;
			}
			return false;
		}
        public static bool GenerateEvent(NullEventHandler Event)
        {
            if (Event != null)
            {
                Event();
                return true;
            }
            return false;
        }
	}

	public class TimeSpanEventArgs:EventArgs
	{
		/// <summary>
		/// The interval is fixed at construction because the field is readonly.
		/// </summary>
		public readonly TimeSpan interval;
		public TimeSpanEventArgs(TimeSpan interval)
		{
			this.interval = interval;
		}
		public override string ToString()
		{
			// Only the two largest units are kept: 75 s has TotalSeconds 75, which is not below
			// 60, and TotalMinutes 1.25, which is, so it prints "1 min. 15 sec. ". Anything of 24
			// hours or more gets fixed text.
			if(interval.TotalMilliseconds < 1000)
				return interval.Milliseconds.ToString() + " ms.";
			else if(interval.TotalSeconds < 60)
				return interval.Seconds.ToString() + " sec. " + interval.Milliseconds.ToString() + " ms.";
			else if(interval.TotalMinutes < 60)
				return interval.Minutes.ToString()+ " min. " + interval.Seconds.ToString() + " sec. ";
			else if(interval.TotalHours < 24)
				return interval.Hours.ToString() + " hr. " + interval.Minutes.ToString() + " min. ";
			else
				return "Too long :)";
		}
	}
}
