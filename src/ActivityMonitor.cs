/*
 * Keeps one shared timestamp of the last user action; NotifyAction sets it to now and
 * HasExceedInactivityTime compares it with the configured inactivity limit in hours.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlServerCe;
using SICRET_PDA.Modules.Barcoding;
using SICRET_PDA.DB;


namespace SICRET_PDA {
    public static class ActivityMonitor {
        #region Atributos
        static DateTime m_lastActivity;
        #endregion

        #region Propiedades
        public static DateTime LastActivity {
            get { return m_lastActivity; }
        }
        public static void NotifyAction() {
            m_lastActivity = DateTime.Now;
        }
        public static bool HasExceedInactivityTime {
            get {
                DateTime now = DateTime.Now;
                now = now.AddHours(-Config.maxInactivityHours);

                // CompareTo returns 1 when the shifted time is later: with a 2 h limit, now 10:00
                // and last action 7:30, 8:00 is later, so true.
                if (now.CompareTo(m_lastActivity) == 1)
                    return true;
                else
                    return false;
            }
        }
        #endregion
    }
}
