using System;
using System.Runtime.InteropServices;

namespace SICRET_PDA
{
	public class TimeSync
	{
		[DllImport("coredll.dll")]
		private static extern void GetSystemTime(ref SYSTEMTIME lpSystemTime);
		[DllImport("coredll.dll")]
		private static extern uint SetSystemTime(ref SYSTEMTIME lpSystemTime);

		public static void GetTime()
		{
			SYSTEMTIME st = new SYSTEMTIME();
			GetSystemTime(ref st);	
			Config.pdaYear = st.wYear; 
		}
		/// <summary>
		/// Keeps the date fields from the input but converts the hour to UTC with a fixed offset: 2
		/// hours in daylight saving time, otherwise 1. An hour of 0 or 1 makes the subtraction
		/// negative and Convert.ToUInt16 throws.
		/// </summary>
		public static void SetTime(DateTime currentDate)
		{
			SYSTEMTIME st = new SYSTEMTIME();
			GetSystemTime(ref st);
			
			// The result of ToLocalTime is discarded, so currentDate itself is used unchanged.
			currentDate.ToLocalTime();

			st.wDay = Convert.ToUInt16(currentDate.Day);
			st.wDayOfWeek = Convert.ToUInt16(currentDate.DayOfWeek);
			st.wHour = Convert.ToUInt16(currentDate.Hour);

			if (currentDate.IsDaylightSavingTime() == true)
			{
				st.wHour = Convert.ToUInt16(st.wHour - 2);
			}
			else
			{
				st.wHour = Convert.ToUInt16(st.wHour - 1);
			}

			st.wMinute = Convert.ToUInt16(currentDate.Minute);
			st.wSecond = Convert.ToUInt16(currentDate.Second);
			st.wMilliseconds = Convert.ToUInt16(currentDate.Millisecond);
			st.wMonth = Convert.ToUInt16(currentDate.Month);
			st.wYear = Convert.ToUInt16(currentDate.Year);
			SetSystemTime(ref st);
			return;

		}

		/// <summary>
		/// Field order must match the native SYSTEMTIME layout that is passed by reference to
		/// coredll.
		/// </summary>
		private struct SYSTEMTIME
		{
			public ushort wYear;
			public ushort wMonth;
			public ushort wDayOfWeek;
			public ushort wDay;
			public ushort wHour;
			public ushort wMinute;
			public ushort wSecond;
			public ushort wMilliseconds;
		}
	}
}
