using System;
using System.Net.NetworkInformation;

namespace SICRET_PDA.Logic
{
    /// <summary>
    /// Identifier of this terminal, sent as PDADeviceInfo.UUID and with uploaded logs.
    /// </summary>
    public class DeviceID
    {
        /// <summary>
        /// The hardware address of the first network interface that has one, so the value stays
        /// the same across runs; the machine name when there is none.
        /// </summary>
        public static string GetDeviceID()
        {
            foreach (NetworkInterface ni in NetworkInterface.GetAllNetworkInterfaces())
            {
                string address = ni.GetPhysicalAddress().ToString();
                if (ni.NetworkInterfaceType != NetworkInterfaceType.Loopback && address.Trim('0').Length > 0)
                    return address;
            }
            return Environment.MachineName;
        }
    }
}
