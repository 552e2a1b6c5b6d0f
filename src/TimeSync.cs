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
		/// Converts the input to UTC with a fixed offset: 2 hours in daylight saving time,
		/// otherwise 1. The offset is applied to the whole date, so the day, month and year roll
		/// back across midnight.
		/// </summary>
		public static void SetTime(DateTime currentDate)
		{
			SYSTEMTIME st = new SYSTEMTIME();
			GetSystemTime(ref st);
			
			// The result of ToLocalTime is discarded, so currentDate itself is used unchanged.
			currentDate.ToLocalTime();

			if (currentDate.IsDaylightSavingTime() == true)
			{
				currentDate = currentDate.AddHours(-2);
			}
			else
			{
				currentDate = currentDate.AddHours(-1);
			}

			st.wDay = Convert.ToUInt16(currentDate.Day);
			st.wDayOfWeek = Convert.ToUInt16(currentDate.DayOfWeek);
			st.wHour = Convert.ToUInt16(currentDate.Hour);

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
