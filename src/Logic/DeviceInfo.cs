/*
 * Lazily builds one cached device description holding the PDA name and device ID, and returns it
 * unchanged on later calls.
 */
using System;
using System.Data.SqlServerCe;
using SICRET_PDA.SicretPDAWS;

namespace SICRET_PDA.Logic
{
    public class DeviceInfo
    {
        private static PDADeviceInfo m_deviceInfo = null;

        public static PDADeviceInfo GetInstance()
        {
            try
            {
                // The object is stored before it is filled, so a failed lookup is only logged and
                // the partial instance stays cached.
                if (m_deviceInfo == null)
                {
                    m_deviceInfo = new PDADeviceInfo();
                    m_deviceInfo.Name = NetHelper.GetPDAName();
                    m_deviceInfo.UUID = DeviceID.GetDeviceID();
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog("Error PDADeviceInfo--> GetInstance " + ex.Message);
            }
            return m_deviceInfo;
        }
    }
}
