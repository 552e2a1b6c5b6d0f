/*
 * Decides whether the device can reach the back-end web service and whether its current link is
 * good enough to try. Connectivity checks reload the network interfaces held by the
 * ConnectionThread singleton, probe the service URL over HTTP, then ask the service whether its
 * database is open. Signal checks test Ethernet, then Wi-Fi, then cellular, writing the measured
 * strength into ConnectionThread's NewSignalStrenght. Two separate static locks serialize each
 * kind of check, and every call shares one lazily created service proxy.
 */
using System;
using System.Threading;
using System.Net;
using SICRET_PDA.SicretPDAWS;
using System.Windows.Forms;
using OpenNETCF.Net.NetworkInformation;
using Intermec.DataCollection;
using SICRET_PDA.Logic;

namespace SICRET_PDA
{
    public class NetHelper
    {
        /// <summary>
        /// Serializes CheckForInternetConnection so concurrent callers do not interleave interface
        /// reloads and proxy timeout changes.
        /// </summary>
        private static Object lockerCheckConnection = new Object();
        private static Object lockerSignalStrenght = new Object();

        /// <summary>
        /// Single shared proxy handed out by WebService; its Timeout is changed temporarily during
        /// connectivity checks.
        /// </summary>
        private static SC_WCF_PDA webService;

        /// <summary>
        /// Returns true only when the HTTP probe gets status 200 and the service then reports its
        /// database open; any exception gives false.
        /// </summary>
        public static bool CheckForInternetConnection()
        {
            try
            {
                lock (lockerCheckConnection)
                {
                    bool hasInternetConnection = false;
                    
                    try
                    {
                        ConnectionThread.GetInstance().LoadNetworkInterfaces();

                        hasInternetConnection = HasConnectionToWebServiceURL();

                        if (hasInternetConnection)
                        {
                            // The database check gets a short 5000 ms limit, and the finally block
                            // restores Config.timeOUT on the shared proxy even if the call throws,
                            // so other callers are not left with the shortened timeout.
                            WebService.Timeout = 5000;
                            try
                            {
                                hasInternetConnection = WebService.IsDataBaseOpen();
                            }
                            finally
                            {
                                WebService.Timeout = Config.timeOUT;
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.GetInstance().WriteErrorLog("CheckForInternetConnection --> Excepcion en Intento de conexion" + e.Message);
                        Control.ShowDebugMessage("Excepcion en Intento de conexion" + e.Message);
                        return false;
                    }

                    return hasInternetConnection;
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog("NetHelper --> CheckForInternetConnection" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Only SECOND_MODEL devices filter by access point, and the decision rests on the first
        /// interface alone because every branch inside the loop returns. With no interfaces, an
        /// empty PreferredNetwork, or a first interface that is not wireless (the cast throws), the
        /// result is true; it is false only when the first interface's associated access point
        /// differs from PreferredNetwork.
        /// </summary>
        private static bool IsPreferredNetwork()
        {   
            if (Config.pdaModel == PDAModels.SECOND_MODEL)
            {
                foreach (INetworkInterface networkInterface in ConnectionThread.GetInstance().NetworkInterfaces)
                {
                    try
                    {
                        if (string.IsNullOrEmpty(Config.PreferredNetwork))
                        {
                            return true;
                        }
                        else
                        {
                            if (((IWirelessNetworkInterface)networkInterface).AssociatedAccessPoint == Config.PreferredNetwork)
                            {
                                return true;
                            }
                            else
                            {
                                return false;
                            }
                        }
                    }
                    catch (Exception)
                    {
                        return true;
                    }
                }
            }
            else
            {
                return true;
            }

            return true;
        }

        /// <summary>
        /// Plain GET on the service URL with the configured timeout; only an exact 200 counts, so a
        /// 204 gives false, and failures that throw, such as timeouts, are logged and give false.
        /// </summary>
        private static bool HasConnectionToWebServiceURL()
        {
            try
            {
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Config.url_webService);
                request.Timeout = Config.timeOUT;
                HttpWebResponse response = (HttpWebResponse)request.GetResponse();

                bool hasConnection = ((int)response.StatusCode == 200);

                // Closing the response releases its connection before the result is returned.
                response.Close();

                return hasConnection;
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog("Excepcion en la comprobacion de conexion al webservice: " + e.ToString());
                return false;
            }
        }

        /// <summary>
        /// Does not reload interfaces itself, so it relies on an earlier LoadNetworkInterfaces call
        /// such as the one in IsEthernetConnected. Any wireless-zero-config interface counts; with
        /// several, the last one's decibel reading remains in NewSignalStrenght. An exception part
        /// way through returns false even if an interface was already found.
        /// </summary>
        public static bool IsWifiConnected()
        {
            bool wifiConnected = false;

            try
            {
                foreach (INetworkInterface networkInterface in ConnectionThread.GetInstance().NetworkInterfaces)
                {
                    if (networkInterface is WirelessZeroConfigNetworkInterface)
                    {
                        WirelessZeroConfigNetworkInterface wifiNetworkInterface = networkInterface as WirelessZeroConfigNetworkInterface;
                        ConnectionThread.GetInstance().NewSignalStrenght = wifiNetworkInterface.SignalStrength.Decibels;
                        wifiConnected = true;
                    }
                }
            }
            catch (Exception)
            {
                wifiConnected = false;
            }

            return wifiConnected;
        }

        public static bool IsEthernetConnected()
        {
            bool ethernetConnected = false;

            try
            {
                ConnectionThread.GetInstance().LoadNetworkInterfaces();

                foreach (INetworkInterface networkInterface in ConnectionThread.GetInstance().NetworkInterfaces)
                {
                    if (networkInterface.CurrentIpAddress.ToString().StartsWith("169"))
                    {
                        ConnectionThread.GetInstance().NewSignalStrenght = 0;
                        ethernetConnected = true;
                    }
                }
            }
            catch (Exception)
            {
                ethernetConnected = false;
            }

            return ethernetConnected;
        }

        /// <summary>
        /// Only SECOND_MODEL devices query the cell tower; a strength of zero means no phone link,
        /// and any nonzero value is stored in NewSignalStrenght for the threshold check.
        /// </summary>
        public static bool IsPhoneConnected()
        {
            bool phoneConnected = false;

            try
            {
                if (Config.pdaModel == PDAModels.SECOND_MODEL)
                {
                    CellTower ct = CellTowerInfo.GetCellTowerInfo();
                    if (ct.signalStrength != 0)
                    {
                        ConnectionThread.GetInstance().NewSignalStrenght = ct.signalStrength;
                        phoneConnected = true;
                    }
                    else
                    {
                        phoneConnected = false;
                    }
                }
                else
                {
                    phoneConnected = false;
                }
            }
            catch
            {
                return false;
            }

            return phoneConnected;
        }

        /// <summary>
        /// Order matters: Ethernet is tested first and also reloads the interface list the Wi-Fi
        /// test reads. Ethernet alone suffices; Wi-Fi passes only through IsPreferredNetwork;
        /// cellular must exceed Config.minSignalStrength strictly, so with a minimum of 10 a
        /// reading of 10 fails and 11 passes. Models other than SECOND_MODEL with neither Ethernet
        /// nor Wi-Fi are accepted.
        /// </summary>
        public static bool GetAndCheckSignalStrength()
        {
            try
            {
                lock (lockerSignalStrenght)
                {
                    bool SignalStrengthOK = false;

                    if (IsEthernetConnected())
                    {
                        SignalStrengthOK = true;
                    }
                    else if (IsWifiConnected())
                    {
                        SignalStrengthOK = IsPreferredNetwork();
                    }
                    else if (Config.pdaModel == PDAModels.SECOND_MODEL)
                    {

                        if (IsPhoneConnected())
                        {
                            if (ConnectionThread.GetInstance().NewSignalStrenght > Config.minSignalStrength)
                            {
                                SignalStrengthOK = true;
                            }
                            else
                            {
                                SignalStrengthOK = false;
                            }
                        }
                        else
                        {
                            SignalStrengthOK = false;
                        }
                    }
                    else
                    {
                        SignalStrengthOK = true;
                    }

                    return SignalStrengthOK;
                }
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog("NetHelper --> GetAndCheckSignalStrength" + e.Message);
                return false;
            }
        }

        /// <summary>
        /// Built on first access from the configured timeout and URL; later configuration changes
        /// do not reach an already created proxy.
        /// </summary>
        public static SICRET_PDA.SicretPDAWS.SC_WCF_PDA WebService
        {
            get
            {
                if (webService == null)
                {
                    webService = new SICRET_PDA.SicretPDAWS.SC_WCF_PDA();
                    webService.Timeout = Config.timeOUT;
                    webService.Url = Config.url_webService;
                }

                return webService;
            }
        }

        /// <summary>
        /// Returns the device host name, or an empty string after logging when the lookup throws.
        /// </summary>
        public static string GetPDAName()
        {
            try
            {
                return Dns.GetHostName();
            }
            catch (Exception e)
            {
                Logger.GetInstance().WriteErrorLog("Error in GetPDAName: " + e.Message);
                return "";
            }
        }
    }
}
