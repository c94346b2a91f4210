/*
 * A static entry point that forwards date lookups and fiscal-year bounds to one shared
 * TzDateTimeJockerManager.
 */
using System;

using IxtaVik;

namespace PelriDor
{
	public class TzGUIDateJokerManager	{
		
        #region Интерфейсные методы

		public static void SetDates(DateTime fyBegin, DateTime fyEnd)
		{
			manager.BeginFYDate = fyBegin;
			manager.EndFYDate = fyEnd;
		}

		public static bool GetDate(string jokerString, out DateTime retDate) 
		{ return manager.GetDate(jokerString, out retDate); }
		#endregion

		#region Приватные поля

		/// <summary>
		/// Created with the current time as both fiscal-year bounds until SetDates replaces them.
		/// </summary>
		private static TzDateTimeJockerManager manager = new TzDateTimeJockerManager(DateTime.Now , DateTime.Now);
		#endregion

		#region Конструкторы и Финализаторы
		public TzGUIDateJokerManager()
		{
		}
		#endregion
	}
}
