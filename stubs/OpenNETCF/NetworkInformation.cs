// Stands in for OpenNETCF Smart Device Framework, OpenNETCF.Net.NetworkInformation: this machine's
// real network interfaces and addresses (System.Net.NetworkInformation); wireless details
// (access point, signal) are a plain device stand-in.
using System.Net;
using System.Net.Sockets;
using SysNet = System.Net.NetworkInformation;

namespace OpenNETCF.Net.NetworkInformation
{
    public interface INetworkInterface
    {
        IPAddress CurrentIpAddress { get; }
    }

    public interface IWirelessNetworkInterface : INetworkInterface
    {
        string AssociatedAccessPoint { get; }
    }

    public class NetworkInterface : INetworkInterface
    {
        private readonly SysNet.NetworkInterface adapter;

        internal NetworkInterface(SysNet.NetworkInterface adapter) { this.adapter = adapter; }

        /// <summary>The adapter's first IPv4 address, or 0.0.0.0 when it has none.</summary>
        public IPAddress CurrentIpAddress
        {
            get
            {
                foreach (SysNet.UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork) return address.Address;
                return IPAddress.Any;
            }
        }

        /// <summary>Every adapter but loopback; wireless ones as WirelessZeroConfigNetworkInterface.</summary>
        public static INetworkInterface[] GetAllNetworkInterfaces()
        {
            System.Collections.Generic.List<INetworkInterface> list = new System.Collections.Generic.List<INetworkInterface>();
            foreach (SysNet.NetworkInterface adapter in SysNet.NetworkInterface.GetAllNetworkInterfaces())
                if (adapter.NetworkInterfaceType == SysNet.NetworkInterfaceType.Wireless80211) list.Add(new WirelessZeroConfigNetworkInterface(adapter));
                else if (adapter.NetworkInterfaceType != SysNet.NetworkInterfaceType.Loopback) list.Add(new NetworkInterface(adapter));
            return list.ToArray();
        }
    }

    public class WirelessZeroConfigNetworkInterface : NetworkInterface, IWirelessNetworkInterface
    {
        internal WirelessZeroConfigNetworkInterface(SysNet.NetworkInterface adapter) : base(adapter) { }

        /// <summary>Device stand-in: no access point name is known here.</summary>
        public string AssociatedAccessPoint { get { return string.Empty; } }

        /// <summary>Device stand-in: a good signal.</summary>
        public SignalStrength SignalStrength { get { return new SignalStrength(-50); } }
    }

    public class SignalStrength
    {
        internal SignalStrength(int decibels) { Decibels = decibels; }
        public int Decibels { get; private set; }
    }
}
