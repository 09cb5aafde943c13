/*
 * Tracks whether any network has internet access and raises OnConnectivityChange with Connected or
 * Disconnected. Checks come from COM NetworkListManager connectivity events once
 * RegisterNetworklistManager has advised this object, from CheckCurrentConnectivity, or from a
 * 10-second polling timer, and each runs CheckNetworkAdapters. That method keeps only connected
 * networks reporting internet access: if any remain it stops polling, refreshes the proxy, logs
 * adapter details and raises Connected; otherwise it starts polling and raises Disconnected. Each
 * timer tick first asks WinINet to reread its settings so a stale connected state gets rechecked.
 * UnRegisterforNetworklistManager ends the event subscription with the cookie saved at
 * registration.
 */
using PRIVERIO.Client.DomainModel.Interfaces;
using PRIVERIO.Client.DomainModel.Models;
using Welteria.ProxyDiscovery;
using WELTERIA.PRIVERIO.Logger;
using NETWORKLIST;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.InteropServices.ComTypes;
using System.Timers;

using CoreClientConnectionState = PRIVERIO.Client.Common.Enums.ConnectionState;

namespace PRIVERIO.Client.DomainModel.Helpers
{
    public class ConnectivityHelper : IConnectivityHelper, INetworkListManagerEvents
    {
        #region Constants
        const int INTERNET_OPTION_SETTINGS_CHANGED = 39;
        const int INTERNET_OPTION_REFRESH = 37;
        #endregion

        #region Fields
        /// <summary>
        /// Polls every 10 seconds only while no internet network is found; nullable in type but
        /// created by both constructors.
        /// </summary>
        private System.Timers.Timer? _checkConnectionTimer;
        private readonly ILog _log;
        private readonly INetworkListManagerWrapper _networkListManager;
        /// <summary>
        /// Set only by the constructor taking the COM interface; without it
        /// RegisterNetworklistManager returns before registering anything.
        /// </summary>
        private readonly INetworkListManager? _rawNetworkListManager;
        private readonly ProxyWrapper _proxyWrapper;
        private IConnectionPointContainer? _connectionPointContainer;
        private IConnectionPoint? _connectionPoint;
        /// <summary>
        /// Advise cookie; zero means not subscribed, and unregistering resets it so a second call
        /// skips Unadvise.
        /// </summary>
        private int _cookie;
        #endregion

        #region Events
        public event NetworkChangeEventHandler? OnConnectivityChange;
        #endregion

        #region Properties
        /// <summary>
        /// True while disconnection polling is running.
        /// </summary>
        public bool IsTimerActive => _checkConnectionTimer?.Enabled ?? false;
        #endregion

        #region Constructor
        /// <summary>
        /// Chains to the wrapper constructor, then keeps the raw COM object so
        /// RegisterNetworklistManager can query it for connection points.
        /// </summary>
        public ConnectivityHelper(ILog log, INetworkListManager networkListManager, ProxyWrapper proxyWrapper) : this(log, new NetworkListManagerWrapper(networkListManager), proxyWrapper)
        {
            _rawNetworkListManager = networkListManager;
            _proxyWrapper = proxyWrapper;
            
        }

        public ConnectivityHelper(ILog log, INetworkListManagerWrapper networkListManager, ProxyWrapper proxyWrapper)
        {
            _networkListManager = networkListManager;
            _log = new LogWithContext(log, new LogContext { Category = "Networking"});
            _proxyWrapper = proxyWrapper;
            // AutoReset true keeps the timer ticking every 10000 ms until CheckNetworkAdapters
            // finds internet and stops it; it is not started here.
            _checkConnectionTimer = new System.Timers.Timer(10000d);
            _checkConnectionTimer.Elapsed += CheckConnectionTimer_Elapsed;
            _checkConnectionTimer.AutoReset = true;
        }
        #endregion

        private void CheckConnectionTimer_Elapsed(object? sender, ElapsedEventArgs e)
        {
            _log.WriteDebug("Check made for connection availability");

            ForceWindowsToRecheckNetworkState();
            CheckNetworkAdapters();
        }

        public static void ForceWindowsToRecheckNetworkState()
        {
            // On mobile broadband dongles, the internet check does not update when
            // connectivity drops. Instead Windows assumes the dongle is connected and
            // does not check for connectivity again.
            // We can force Windows to check for connectivity again by calling Windows API
            // functions INTERNET_OPTION_SETTINGS_CHANGED and INTERNET_OPTION_REFRESH.
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_SETTINGS_CHANGED, IntPtr.Zero, 0);
            InternetSetOption(IntPtr.Zero, INTERNET_OPTION_REFRESH, IntPtr.Zero, 0);
        }

        public void CheckNetworkAdapters()
        {
            _log.WriteDebug("Checking adapters for internet connectivity");

            // Only networks reporting internet access count, so a network connected to a local
            // subnet alone leads to the disconnected branch.
            List<INetworkWrapper> connectedNetworks = _networkListManager.GetConnectedNetworks().Where(n => n.IsConnectedToInternet).ToList();
            if (connectedNetworks.Any())
            {
                // Stop timer if connection is re-established
                if (_checkConnectionTimer.Enabled)
                {
                    _log.WriteDebug("Stopping the current timer for adapter checks");
                    _checkConnectionTimer.Stop();
                }
                // The refresh result only decides whether a change is logged; the current proxy is
                // traced either way.
                if (_proxyWrapper.TryRefreshProxy(new Uri("https://service.example")))
                {
                    _log.WriteDebug("Proxy has changed");
                }
                _log.WriteTrace("Proxy is now: {0}", args: [_proxyWrapper.GetProxy(new Uri("https://service.example"))]);
                // Connected is raised on every successful check, including repeated ones, not only
                // after a disconnection; Disconnected behaves the same way.
                OnNetworkConnected(connectedNetworks);
            }
            else
            {
                // Start a timer to periodically check for a connection
                if (!_checkConnectionTimer.Enabled)
                {
                    // Checked first so repeated failures, including ticks of the timer itself,
                    // leave an already running timer alone.
                    _checkConnectionTimer.Start();
                }
                OnNetworkDisconnected();
            }
        }

        public void RegisterNetworklistManager()
        {
            _log.WriteTrace("Registering for network connection tracking");
            try
            {
                if (_rawNetworkListManager == null)
                    return;

                // The COM object is asked for connection points through IConnectionPointContainer;
                // if it does not implement it, no events are registered.
                _connectionPointContainer = _rawNetworkListManager as IConnectionPointContainer;
                if (_connectionPointContainer == null)
                    return;

                // The event interface GUID selects the connection point that delivers
                // INetworkListManagerEvents calls such as ConnectivityChanged to this object.
                Guid interfaceId = typeof(INetworkListManagerEvents).GUID;
                _connectionPointContainer.FindConnectionPoint(ref interfaceId, out _connectionPoint);

                // Advise returns the cookie needed later for Unadvise; when no connection point is
                // found the cookie keeps its previous value.
                if (_connectionPoint != null)
                    _connectionPoint.Advise(this, out _cookie);

                _log.WriteDebug("Registered for network connection tracking");
            }
            catch (Exception e)
            {
                // COM failures are logged and swallowed, leaving CheckCurrentConnectivity and
                // polling as the only ways checks run.
                _log.WriteError("Error registering network list manager '{0}'", args: [e.Message]);
            }
        }
        public void UnRegisterforNetworklistManager()
        {
            try
            {
                // Requires both a cookie and a connection point, so calling this without a
                // successful registration does nothing.
                if (_cookie != 0 && _connectionPoint != null)
                {
                    _connectionPoint.Unadvise(_cookie);
                    _cookie = 0;
                }
            }
            catch (Exception e)
            {
                _log.WriteWarning("Error unregistering network list manager '{0}'", args: [e.Message]);
            }
            _log.WriteDebug("Unregistered network connection tracking");
        }
        public void ConnectivityChanged(NLM_CONNECTIVITY newConnectivity)
        {
            // Splits the flags into named members for the log: each nonzero member whose bits are
            // all set in the value is listed, and a zero value is shown as the default member.
            // Example: with members worth 1 and 64, a value of 65 lists both, while 0 lists only
            // the zero member; Distinct drops repeats from members sharing one value.
            List<NLM_CONNECTIVITY> connectivityFlags = (newConnectivity != default)
                ? Enum.GetValues(typeof(NLM_CONNECTIVITY))
                    .Cast<NLM_CONNECTIVITY>()
                    .Where(flag => flag != default && (newConnectivity & flag) == flag)
                    .Distinct()
                    .ToList()
                : new() { default };

            _log.WriteDebug("Network connectivity has changed to ({0}): {1}", args: [(int)newConnectivity, string.Join(", ", connectivityFlags)]);

            // The event's value is only logged; the decision comes from re-querying the networks.
            CheckNetworkAdapters();
        }
        public void CheckCurrentConnectivity()
        {
            CheckNetworkAdapters();
        }

        private void OnNetworkConnected(List<INetworkWrapper> connectedNetworks)
        {
            string names = string.Join(", ", connectedNetworks.Select(n => n.Name));
            _log.WriteInfo("Internet is connected to: {0}", args: [names]);
            LogNetworkDetails(connectedNetworks);
            OnConnectivityChange?.Invoke(this, new ConnectivityChangeEventArgs(CoreClientConnectionState.Connected));
        }

        private void LogNetworkDetails(List<INetworkWrapper> connectedNetworks)
        {
            try
            {
                // Adapter ids of every internet network, used to mark each Up interface as
                // CONNECTED or DISCONNECTED.
                IEnumerable<Guid> connectedAdapterIds = connectedNetworks.SelectMany(n => n.AdapterIds);

                foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
                {
                    // Only interfaces whose status is Up are logged.
                    if (networkInterface.OperationalStatus == System.Net.NetworkInformation.OperationalStatus.Up)
                    {
                        // NetworkInterface.Id is parsed as a GUID to match the adapter ids; a
                        // failed parse leaves Guid.Empty.
                        Guid.TryParse(networkInterface.Id, out Guid adapterId);
                        string connectionState = connectedAdapterIds.Contains(adapterId) ? "CONNECTED" : "DISCONNECTED";
                        _log.WriteDebug("Network Interface: {0} ({1})", args: [networkInterface.Name, connectionState]);

                        // IPv4
                        IPInterfaceProperties properties = networkInterface.GetIPProperties();
                        List<UnicastIPAddressInformation> ipv4Addresses = properties.UnicastAddresses
                            .Where(a => a.Address.AddressFamily == AddressFamily.InterNetwork)
                            .ToList();
                        if (ipv4Addresses.Any())
                        {
                            string ipv4 = string.Join(", ", ipv4Addresses.Select(ipv4 => $"{ipv4.Address} ({ipv4.IPv4Mask})"));
                            _log.WriteTrace("Network Interface: {0} - IPv4: {1}", args: [networkInterface.Name, ipv4]);
                        }

                        // IPv6
                        List<UnicastIPAddressInformation> ipv6Addresses = properties.UnicastAddresses
                            .Where(a => a.Address.AddressFamily == AddressFamily.InterNetworkV6)
                            .ToList();
                        if (ipv6Addresses.Any())
                        {
                            string ipv6 = string.Join(", ", ipv6Addresses.Select(ipv6 => ipv6.Address.ToString()));
                            _log.WriteTrace("Network Interface: {0} - IPv6: {1}", args: [networkInterface.Name, ipv6]);
                        }

                        // Gateway
                        GatewayIPAddressInformationCollection gateways = properties.GatewayAddresses;
                        if (gateways.Any())
                        {
                            string gatewayAddresses = string.Join(", ", gateways.Select(g => g.Address.ToString()));
                            _log.WriteTrace("Network Interface: {0} - Gateways: {1}", args: [networkInterface.Name, gatewayAddresses]);
                        }

                        // DNS
                        IPAddressCollection dnsAddresses = properties.DnsAddresses;
                        if (dnsAddresses.Any())
                        {
                            string dnsServers = string.Join(", ", dnsAddresses.Select(dns => dns.ToString()));
                            _log.WriteTrace("Network Interface: {0} - DNS Servers: {1}", args: [networkInterface.Name, dnsServers]);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Failures here are logged only as a warning, so the Connected event that follows
                // is still raised.
                _log.WriteWarning("Error logging network details: {0}", args: [e.Message]);
            }
        }

        private void OnNetworkDisconnected()
        {
            _log.WriteInfo("Internet is not connected");
            OnConnectivityChange?.Invoke(this, new ConnectivityChangeEventArgs(CoreClientConnectionState.Disconnected));
        }

        /// <summary>
        /// Called with a null handle and no buffer, as each option used here is a notification that
        /// carries no data.
        /// </summary>
        [DllImport("wininet.dll", SetLastError = true)]
        private static extern bool InternetSetOption(IntPtr hInternet, int dwOption, IntPtr lpBuffer, int dwBufferLength);
    }
}
