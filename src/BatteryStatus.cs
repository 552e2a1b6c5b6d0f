/*
 * Reads the device's main battery charge percentage through the Windows CE power API and returns
 * it as an integer. getBatteryStatus fills a SYSTEM_POWER_STATUS_EX2 instance through the native
 * call and returns its BatteryLifePercent. It returns -1 when the call reports a short copy or
 * throws. The form itself holds no controls or state.
 */
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;

namespace SICRET_PDA
{
    public class BatteryStatus : Form
    {        
        /// <summary>
        /// Native entry point in coredll; it returns the number of bytes it copied into the buffer,
        /// so callers compare that count against the buffer size to confirm a full read.
        /// </summary>
        [DllImport("coredll")]
        private static extern uint GetSystemPowerStatusEx2(
             SYSTEM_POWER_STATUS_EX2 lpSystemPowerStatus,
             uint dwLen,
             bool fUpdate);

        public BatteryStatus()
        {
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sequential layout keeps the field order matching the native structure, so Marshal.SizeOf
        /// yields the length passed as dwLen.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public class SYSTEM_POWER_STATUS_EX2
        {
            // Fields
            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            public byte Reserved1;
            public uint BatteryLifeTime;
            public uint BatteryFullLifeTime;
            public byte Reserved2;
            public byte BackupBatteryFlag;
            public byte BackupBatteryLifePercent;
            public byte Reserved3;
            public uint BackupBatteryLifeTime;
            public uint BackupBatteryFullLifeTime;
            public uint BatteryVoltage;
            public uint BatteryCurrent;
            public uint BatteryAverageCurrent;
            public uint BatteryAverageInterval;
            public uint BatterymAHourConsumed;
            public uint BatteryTemperature;
            public uint BackupBatteryVoltage;
            public byte BatteryChemistry;
        }

        public class SYSTEM_POWER_STATUS_EX
        {
            // Fields
            public byte ACLineStatus;
            public byte BatteryFlag;
            public byte BatteryLifePercent;
            public byte Reserved1;
            public uint BatteryLifeTime;
            public uint BatteryFullLifeTime;
            public byte Reserved2;
            public byte BackupBatteryFlag;
            public byte BackupBatteryLifePercent;
            public byte Reserved3;
            public uint BackupBatteryLifeTime;
            public uint BackupBatteryFullLifeTime;
        }

        public int getBatteryStatus()
        {
            try
            {
                SYSTEM_POWER_STATUS_EX2 oPower2 = new SYSTEM_POWER_STATUS_EX2();

                // fUpdate false asks for the cached readings rather than a fresh driver query; any
                // returned byte count other than the full structure size falls through to -1.
                if (GetSystemPowerStatusEx2(oPower2,
                             (uint)(Marshal.SizeOf(oPower2)),
                             false) == Marshal.SizeOf(oPower2))
                {
                    return oPower2.BatteryLifePercent;
                }
            }
            catch (Exception)
            {
                Logger.GetInstance().WriteErrorLog("Error in getBatteryStatus");
                return -1;
            }
            return -1;
        }  

    }
}
