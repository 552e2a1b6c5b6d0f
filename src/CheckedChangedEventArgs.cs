/*
 * Event data for SC_FlatRadioButton's CheckedChanged event, carrying the value Checked was just
 * set to.
 */
using System;
namespace SICRET_PDA
{
	public class CheckedChangedEventArgs : EventArgs 
	{
		private bool m_newValue;
		public bool NewValue
		{
			set{ m_newValue = value;}
			get{ return m_newValue;}
		}

		public CheckedChangedEventArgs(bool checkedValue)
		{
			NewValue = checkedValue;
		}
	}
}
