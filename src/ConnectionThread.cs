/*
 * Runs a periodic connectivity poll as a process-wide singleton and republishes changes as three
 * integer events. GetInstance lazily builds the one instance. Its constructor starts a
 * System.Threading.Timer that calls DelegateInvoke immediately and then every
 * Config.timeConnection milliseconds on a pool thread. Each tick runs only while
 * Control.PrincipalVisible is true. It works out a 0/1 connection status, reads the battery level
 * and the NewSignalStrenght property, and raises the matching event whenever a value differs from
 * its Last counterpart. Subscribers therefore run on the timer thread, not the UI thread.
 * SignalStrenght() is a separate query that measures decibels on the second PDA model.
 */
using System;
using System.Runtime.CompilerServices;
using System.Threading;
using OpenNETCF.Net;
using OpenNETCF.Net.NetworkInformation;

namespace SICRET_PDA
{
    public class ConnectionThread
    {
        /// <summary>
        /// Backing field for GetInstance; it is created on the first call and kept for the life of
        /// the process.
        /// </summary>
        private static ConnectionThread m_ConnectionThread;
        /// <summary>
        /// Multicast delegate behind ConnectionStatusChangedEvent; it is null while no handler is
        /// attached, which SendEvent checks before invoking it.
        /// </summary>
        private ConnectionStatusChanged connectionStatusChanged;
        private BatteryLevelChanged batteryLevelChanged;
        private SignalStrenghtLevelChanged signalStrengthChanged;
        /// <summary>
        /// Holds 1 when both the signal check and the internet check passed on the last tick, 0
        /// otherwise; it starts at 0.
        /// </summary>
        private int m_ConnectionStatus;
        /// <summary>
        /// DelegateInvoke compares the current status against this value; it is written only by the
        /// constructor and the LastConnectionStatus setter.
        /// </summary>
        private int m_lastConnectionStatus;
        private int m_lastSignalStrength;
        private int m_lastBattery;
        private BatteryStatus batteryStatus;
        private CellTowerInfo signalInfo;
        private int m_wifiSignalStregnth;
        private INetworkInterface[] m_networkInterfaces;
        /// <summary>
        /// Value returned by NewSignalStrenght and compared on each tick; it is set only through
        /// that property's setter.
        /// </summary>
        private int m_signalStrength;
        private System.Threading.Timer timer;
        private TimerCallback timerDelegate;

        public delegate void ConnectionStatusChanged(int i);

        /// <summary>
        /// The synchronized accessors lock on this instance, so handlers can be attached or removed
        /// from the UI thread while the timer thread is running.
        /// </summary>
        public event ConnectionStatusChanged ConnectionStatusChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.connectionStatusChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.connectionStatusChanged -= value; }
        }
        public delegate void BatteryLevelChanged(int i);

        public event BatteryLevelChanged BatteryLevelChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.batteryLevelChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.batteryLevelChanged -= value; }
        }

        public delegate void SignalStrenghtLevelChanged(int i);

        public event SignalStrenghtLevelChanged SignalStrengthChangedEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { this.signalStrengthChanged += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { this.signalStrengthChanged -= value; }
        }

        public int ConnectionStatus
        {
            get
            {
                return this.m_ConnectionStatus;
            }
            set
            {
                this.m_ConnectionStatus = value;
            }
        }

        public int LastConnectionStatus
        {
            get
            {
                return this.m_lastConnectionStatus;
            }
            set
            {
                this.m_lastConnectionStatus = value;
            }
        }

        public int LastBattery
        {
            get
            {
                return this.m_lastBattery;
            }
            set
            {
                this.m_lastBattery = value;
            }
        }

        public int LastSignalStrength
        {
            get
            {
                return this.m_lastSignalStrength;
            }
            set
            {
                this.m_lastSignalStrength = value;
            }
        }

        public INetworkInterface[] NetworkInterfaces
        {
            get
            {
                return this.m_networkInterfaces;
            }
            set
            {
                this.m_networkInterfaces = value;
            }
        }

        public int NewSignalStrenght
        {
            get
            {
                return this.m_signalStrength;
            }
            set
            {
                this.m_signalStrength = value;
            }
        }

        /// <summary>
        /// Invokes every connection-status handler with status. If one handler throws, the
        /// exception is logged and the remaining handlers are skipped for that call, but the
        /// exception never reaches the caller.
        /// </summary>
        public void SendEvent(int status)
        {
            try
            {
                if (this.connectionStatusChanged != null)
                {
                    this.connectionStatusChanged(status);
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog(e, "Error in Connectionthread--> SendEvent");
            }
        }

        /// <summary>
        /// Same pattern as SendEvent, applied to the battery-level handlers.
        /// </summary>
        public void SendEventBattery(int level)
        {
            try
            {
                if (this.batteryLevelChanged != null)
                {
                    this.batteryLevelChanged(level);
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog(e, "Error in Connectionthread--> SendEventBattery");
            }
        }

        /// <summary>
        /// Same pattern as SendEvent, applied to the signal-strength handlers.
        /// </summary>
        public void SendEventSignalStrength(int level)
        {
            try
            {
                if (this.signalStrengthChanged != null)
                {
                    this.signalStrengthChanged(level);
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog(e, "Error in Connectionthread--> SendEventSignalStrength");
            }
        }

        /// <summary>
        /// Lazily creates the singleton. The first call also starts the polling timer, so ticks
        /// begin as soon as any code asks for the instance.
        /// </summary>
        public static ConnectionThread GetInstance()
        {
            if (m_ConnectionThread == null)
            {
                m_ConnectionThread = new ConnectionThread();
            }
            return m_ConnectionThread;
        }

        private ConnectionThread()
        {
            this.m_ConnectionStatus = 0;
            this.m_lastConnectionStatus = 0;
            this.timerDelegate = new TimerCallback(DelegateInvoke);
            // A due time of 0 makes the first DelegateInvoke run right away; the period is
            // Config.timeConnection milliseconds.
            this.timer = new System.Threading.Timer(this.timerDelegate, null, 0, Config.timeConnection);
            this.batteryStatus = new BatteryStatus();
            this.signalInfo = new CellTowerInfo();
        }

        private delegate void ExecuteTimer(object value);

        /// <summary>
        /// Timer callback. The timer raises each tick on a pool thread whether or not the previous
        /// tick has finished, so the static lock keeps ticks from overlapping when one runs longer
        /// than the period. When the main window is not visible the tick does nothing, so no values
        /// are refreshed or compared.
        /// </summary>
        public void DelegateInvoke(object obj)
        {
            try
            {
                lock (lockerSync)
                {
                    if (Control.PrincipalVisible == true)
                    {
                        try
                        {
                            // The && short-circuits, so the internet check runs only when the
                            // signal check passes; either one failing yields status 0.
                            if (NetHelper.GetAndCheckSignalStrength() && NetHelper.CheckForInternetConnection())
                            {
                                this.m_ConnectionStatus = 1;
                            }
                            else
                            {
                                this.m_ConnectionStatus = 0;
                            }
                            // Example: last status 0 and both checks pass, so status 1 is sent.
                            // The event fires on every tick for which the two fields differ.
                            if (this.m_ConnectionStatus != this.m_lastConnectionStatus)
                            {
                                this.SendEvent(this.m_ConnectionStatus);
                            }

                            // The inner catch covers all three checks, so an error while reading
                            // the battery also skips the signal comparison below.
                            int battery = this.BatteyLevel();
                            if (this.m_lastBattery != battery)
                            {
                                this.SendEventBattery(battery);
                            }

                            // Reads the stored property through the singleton, which is this same
                            // instance; nothing in the tick measures the signal itself.
                            int signal = GetInstance().NewSignalStrenght;
                            if (this.m_lastSignalStrength != signal)
                            {
                                this.SendEventSignalStrength(signal);
                            }
                        }
                        catch (Exception exep)
                        {
                            Logger.GetInstance().WriteErrorLog(exep);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.GetInstance().WriteErrorLog(ex, "Error in Connectionthread--> DelegateInvoke");
            }
        }

        public int BatteyLevel()
        {
            return this.batteryStatus.getBatteryStatus();
        }

        /// <summary>
        /// Forces a garbage collection, then re-enumerates the adapters and replaces the cached
        /// array with the result.
        /// </summary>
        public void LoadNetworkInterfaces()
        {
            GC.Collect();
            this.NetworkInterfaces = NetworkInterface.GetAllNetworkInterfaces();
        }

        /// <summary>
        /// Returns 0 for any model other than SECOND_MODEL. On that model with WiFi up, it
        /// refreshes the adapter list and takes the decibels of the wireless zero config adapters;
        /// if there are several, the last one in the array wins. Without WiFi it asks the cell
        /// tower info instead. On an exception it logs and returns whatever value was reached, 0 if
        /// none.
        /// </summary>
        public int SignalStrenght()
        {
            int decibels = 0;
            try
            {
                if (Config.pdaModel == PDAModels.SECOND_MODEL)
                {
                    if (NetHelper.IsWifiConnected())
                    {
                        LoadNetworkInterfaces();
                        INetworkInterface[] networkInterfaces = this.NetworkInterfaces;

                        for (int i = 0; i < networkInterfaces.Length; i++)
                        {
                            INetworkInterface networkInterface = networkInterfaces[i];

                            if (networkInterface is WirelessZeroConfigNetworkInterface)
                            {
                                WirelessZeroConfigNetworkInterface wirelessInterface = (WirelessZeroConfigNetworkInterface)networkInterface;
                                decibels = wirelessInterface.SignalStrength.Decibels;
                            }
                        }
                    }
                    else
                    {
                        decibels = signalInfo.GetSignalStrenght();
                    }
                }
            }
            catch (Exception exc)
            {
                Logger.GetInstance().WriteErrorLog("Error in SignalStrength: " + exc);
            }
            return decibels;
        }

        /// <summary>
        /// Static lock object shared by every tick, so ticks are serialized even across separate
        /// instances.
        /// </summary>
        private static object lockerSync = new object();
    }
}
