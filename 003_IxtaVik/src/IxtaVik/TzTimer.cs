/*
 * Keeps stopwatch entries keyed by an integer id in one static table shared by all callers, and
 * reports them in message boxes. Start creates or restarts an entry, Stop stores the elapsed time
 * plus any time banked by Pause, and Resume starts the clock again with that banked time kept.
 * Show, ShowStopped and ShowAll display the stored timings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace IxtaVik
{
	public static class TzTimer
	{
        private static Hashtable hashData = new Hashtable();

        public class Data	{
			public DateTime timeBegin ;
			public DateTime timeEnd ;
			public TimeSpan interval;
			public TimeSpan addons = new TimeSpan();
			public bool paused;
            public string message;
			/// <summary>
			/// Hours, minutes and seconds are each the whole interval in that unit, not parts of
			/// it: 90 seconds shows MINUTES 1 and SECONDS 90.
			/// </summary>
			public override string ToString() 
			{
                return "BEGIN: "    + this.timeBegin.ToLongTimeString() + 
                       "\nEND: "    + this.timeEnd.ToLongTimeString() +
                       "\n\nTIME:"  + 
                       "\nHOURS:\t\t"     + (int) this.interval.TotalHours + 
                       "\nMINUTES:\t"     + (int) this.interval.TotalMinutes +
                       "\nSECONDS:\t"     + (int) this.interval.TotalSeconds + 
                       "\nMILLISECONDS:\t"+ this.interval.TotalMilliseconds;
            }
        }

        public static void Start(int id, string message)
        {
            Data data = GetData(id);
            if (data == null)
            {
                data = new Data();
                hashData.Add(id, data);
            }
            data.message = message;
            data.paused = false;
            // Begin and end are reset together; interval keeps its old value until the next Stop,
            // and banked addons carry over.
            data.timeBegin = data.timeEnd = System.DateTime.Now;
        }

        public static void Stop(int id)
        {
            Data data = GetData(id);
            // Skipped while paused, so the interval banked by Pause is not overwritten.
            if (data != null && !data.paused)
            {
                data.timeEnd = System.DateTime.Now;
                data.interval = data.addons + data.timeEnd.Subtract(data.timeBegin);
            }
        }

        public static void ShowStopped(int id)
        {
            Stop(id);
            Show(id);
        }

        public static void ShowStopped()
        {
            StopAll();
            ShowAll();
        }

        /// <summary>
        /// Example: 3 s after Start, Pause banks 3 s in addons; after Resume and 2 more seconds,
        /// Stop gives an interval of 5 s.
        /// </summary>
        public static void Pause(int id)
        {
            Stop(id);
            Data data = GetData(id);
            if (data != null)
            {
                data.addons = data.interval;
                data.paused = true;
            }
        }

        public static void Resume(int id)
        {
            Data data = GetData(id);
            if (data != null)
                Start(id, data.message);
        }

        public static void StopAll()
        {
            foreach (Int32 key in hashData.Keys)
                Stop(key);
        }

        public static string GetText(int id)
        {
            Data data = GetData(id);
            if (data != null)
                return data.ToString();
            else return "Timer not exist";
        }

        /// <summary>
        /// The Hashtable indexer yields null for an unknown id, which callers treat as no timer.
        /// </summary>
        public static Data GetData(int id)
        {
            object dataObject = hashData[id];
            if (dataObject != null)
            {
                return (Data)dataObject;
            }
            else
                return null;
        }

        public static void Show(int id)
        {
            Data data = GetData(id);
            if (data != null)
                MessageBox.Show(data.ToString(), data.message, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            else
                MessageBox.Show("Timer not exist");
        }

        public static void ShowAll()
        {
            // Keys go through a stack, so timers are shown in reverse of the table's enumeration
            // order, one message box at a time.
            Stack<int> stack = new Stack<int>();

            foreach (int key in hashData.Keys)
                stack.Push(key);

            while (stack.Count > 0)
            {
                int key = stack.Pop();
                Show(key);
            }
        }
	}
}
