/*
 * Reads the current cell tower identity and signal strength through the native radio interface
 * library and returns them as a plain CellTower object. GetCellTowerInfo opens a session with a
 * result callback, issues an asynchronous query and blocks on an AutoResetEvent. The callback
 * copies the native reply into a static managed struct and then sets the event. GetSignalQuality
 * follows the same pattern with its own callback, event and struct, and GetCellTowerInfo calls it
 * after closing its own session. Each wait lasts at most five seconds, and the events and reply
 * structs are static, so every call shares them.
 */
using System;
using System.Runtime.InteropServices;
using System.Threading;
using System.Data.SqlServerCe;
using System.Windows.Forms;

namespace SICRET_PDA
{
    /// <summary>
    /// Plain data holder filled by GetCellTowerInfo; every property defaults to zero, which is also
    /// what the timeout path returns.
    /// </summary>
    public class CellTower
    {
        public CellTower()
        {
        }

        private int _cellID;
        private int _lac;
        private int _mcc;
        private int _mnc;
        private int _signalStrength;
        private int _baseStationID;

        public int CellID
        {
            get { return _cellID; }
            set { _cellID = value; }
        }

        public int LAC
        {
            get { return _lac; }
            set { _lac = value; }
        }

        public int MCC
        {
            get { return _mcc; }
            set { _mcc = value; }
        }

        public int MNC
        {
            get { return _mnc; }
            set { _mnc = value; }
        }

        public int signalStrength
        {
            get { return _signalStrength; }
            set { _signalStrength = value; }
        }

        public int baseStationID
        {
            get { return _baseStationID; }
            set { _baseStationID = value; }
        }
    }

    /// <summary>
    /// Managed declarations for the native radio interface: the callback signatures, the entry
    /// points and the reply layouts that the callbacks copy from native memory.
    /// </summary>
    public class RIL
    {
        /// <summary>
        /// Invoked by the native side when an asynchronous command completes; lpData points to the
        /// reply, which is cbData bytes long.
        /// </summary>
        public delegate void RILRESULTCALLBACK(uint dwCode,
                IntPtr hrCmdID, IntPtr lpData, uint cbData, uint dwParam);

        public delegate void RILNOTIFYCALLBACK(uint dwCode,
                IntPtr lpData, uint cbData, uint dwParam);

        /// <summary>
        /// Starts a session and writes its handle to lphRil; callers in this file treat a zero
        /// return as success.
        /// </summary>
        [DllImport("ril.dll")]
        public static extern IntPtr RIL_Initialize(uint dwIndex,
               RILRESULTCALLBACK pfnResult, RILNOTIFYCALLBACK pfnNotify,
               uint dwNotificationClasses, uint dwParam, out IntPtr lphRil);

        [DllImport("ril.dll")]
        public static extern IntPtr RIL_GetCellTowerInfo(IntPtr hril);

        [DllImport("ril.dll")]
        public static extern IntPtr RIL_Deinitialize(IntPtr hril);

        [DllImport("ril.dll")]
        public static extern IntPtr RIL_GetSignalQuality(IntPtr hRil);



        /// <summary>
        /// Explicit offsets let Marshal.PtrToStructure copy the native reply field by field; the
        /// bytes at offsets 24 and 32 are skipped and never read.
        /// </summary>
        [StructLayout(LayoutKind.Explicit)]
        internal class RILCELLTOWERINFO
        {
            [FieldOffset(0)]
            uint dwSize;
            [FieldOffset(4)]
            uint dwParams;
            [FieldOffset(8)]
            public uint dwMobileCountryCode;
            [FieldOffset(12)]
            public uint dwMobileNetworkCode;
            [FieldOffset(16)]
            public uint dwLocationAreaCode;
            [FieldOffset(20)]
            public uint dwCellID;
            [FieldOffset(28)]
            public uint dwBaseStationID;
            [FieldOffset(36)]
            public uint dwRxLevel;
        }

        [StructLayout(LayoutKind.Explicit)]
        internal class RILSIGNALQUALITY
        {
            [FieldOffset(0)]
            uint dwSize;
            [FieldOffset(4)]
            uint dwParams;
            /// <summary>
            /// The only field read by the code, and the only signed one in this layout.
            /// </summary>
            [FieldOffset(8)]
            public int nSignalStrength;
            [FieldOffset(12)]
            public uint nMinSignalStrength;
            [FieldOffset(16)]
            public uint nMaxSignalStrength;
            [FieldOffset(20)]
            public uint dwBitErrorRate;
            [FieldOffset(24)]
            public uint nLowSignalStrength;
            [FieldOffset(28)]
            public uint nHighSignalStrength;
        }

    }

    public class CellTowerInfo
    {
        public CellTowerInfo()
        {
        }
        /// <summary>
        /// Set by the callbacks and consumed by a single wait; as auto-reset events they clear
        /// themselves when a wait succeeds.
        /// </summary>
        static AutoResetEvent dataReceived = new AutoResetEvent(false);
        static AutoResetEvent whSignalQuality = new AutoResetEvent(false);
        private static RIL.RILCELLTOWERINFO towerInfo;
        private static RIL.RILSIGNALQUALITY signalQuality;
        /// <summary>
        /// Keeping the delegates in static fields keeps them reachable while native code may still
        /// call them, so the garbage collector cannot reclaim them mid-query.
        /// </summary>
        private static RIL.RILRESULTCALLBACK cellTowerCallback = new RIL.RILRESULTCALLBACK(CellTowerData);
        private static RIL.RILRESULTCALLBACK signalQualityCallback = new RIL.RILRESULTCALLBACK(SignalQualityCallback);
        
        /// <summary>
        /// Returns null if the session cannot be opened, a filled CellTower if the reply arrives
        /// within five seconds, and an all-zero CellTower on timeout.
        /// </summary>
        public static CellTower GetCellTowerInfo()
        {

            IntPtr phRil = System.IntPtr.Zero;
            IntPtr hrCmdID = RIL.RIL_Initialize(1, cellTowerCallback, null, 0, 0, out phRil);

            if (hrCmdID != System.IntPtr.Zero)
            {
                return null;
            }

            hrCmdID = RIL.RIL_GetCellTowerInfo(phRil);

            // The callback runs on another thread, so towerInfo is read only after its Set has
            // released this wait.
            if (dataReceived.WaitOne(5000, false))
            {
                // The session is closed before GetSignalQuality opens its own, so the two queries
                // do not share a handle.
                RIL.RIL_Deinitialize(phRil);

                CellTower cellData = new CellTower();

                // In the default unchecked context, a native value above int.MaxValue wraps to a
                // negative number; for example, 0x80000000 becomes -2147483648.
                cellData.LAC = (int)towerInfo.dwLocationAreaCode;
                cellData.MCC = (int)towerInfo.dwMobileCountryCode;
                cellData.MNC = (int)towerInfo.dwMobileNetworkCode;
                cellData.CellID = (int)towerInfo.dwCellID;
                cellData.baseStationID = (int)towerInfo.dwBaseStationID;
                cellData.signalStrength = GetSignalQuality();

                return cellData;
            }

            RIL.RIL_Deinitialize(phRil);
            return new CellTower();
        }

        /// <summary>
        /// Returns the signed strength from the reply, or 0 when no reply arrives within five
        /// seconds or a call throws, so a 0 cannot be told apart from a real zero reading.
        /// </summary>
        public static int GetSignalQuality()
        {
            IntPtr phRil = System.IntPtr.Zero;
            try
            {
                    IntPtr hrCmdID = RIL.RIL_Initialize(1, signalQualityCallback, null, 0, 0, out phRil);
                    hrCmdID = RIL.RIL_GetSignalQuality(phRil);
                    if (whSignalQuality.WaitOne(5000, false))
                    {
                        RIL.RIL_Deinitialize(phRil);
                        return signalQuality.nSignalStrength;
                    }
                    else
                    {
                        RIL.RIL_Deinitialize(phRil);
                        return 0;
                    }

            }
            catch (Exception)
            {
                // phRil stays zero if the exception came before RIL_Initialize wrote a handle, so
                // only an opened handle is closed.
                if (phRil != System.IntPtr.Zero)
                {
                    RIL.RIL_Deinitialize(phRil);
                }
                return 0;
            }
        }

        /// <summary>
        /// Copies the native reply into a new object before setting the event, so the waiting
        /// thread sees complete data.
        /// </summary>
        private static void CellTowerData(uint dwCode, IntPtr hrCmdID, IntPtr lpData, uint cbData, uint dwPara)
        {
            towerInfo = new RIL.RILCELLTOWERINFO();
            Marshal.PtrToStructure(lpData, towerInfo);

            dataReceived.Set();
        }

        private static void SignalQualityCallback(uint dwCode, IntPtr hrCmdID, IntPtr lpData, uint cbData, uint dwPara)
        {
            signalQuality = new RIL.RILSIGNALQUALITY();
            Marshal.PtrToStructure(lpData, signalQuality);
            whSignalQuality.Set();
        }

        /// <summary>
        /// Instance wrapper around the static GetSignalQuality that maps any exception to 0.
        /// </summary>
        public int GetSignalStrenght()
        {
            try
            {
                return GetSignalQuality();
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
