// Stand-in for Plugin.Connectivity and Plugin.Settings (not served here): the stand-in device's network links.
using System.Collections.Generic;
using System.Linq;
using Plugin.Connectivity.Abstractions;

namespace Plugin.Connectivity.Abstractions
{
    public enum ConnectionType { Cellular = 0, WiFi = 1 }

    public interface IConnectivity
    {
        bool IsConnected { get; }
        IEnumerable<ConnectionType> ConnectionTypes { get; }
    }
}

namespace Plugin.Connectivity
{
    public static class CrossConnectivity
    {
        public static IConnectivity Current { get; } = new ConnectivityImplementation();
    }

    // The stand-in device's links: its Wi-Fi and mobile data, none in aeroplane mode.
    public class ConnectivityImplementation : IConnectivity
    {
        public IEnumerable<ConnectionType> ConnectionTypes =>
            Android.App.StandInDevice.AirplaneMode ? new ConnectionType[0]
            : new[] { ConnectionType.WiFi, ConnectionType.Cellular }.Where(t => t == ConnectionType.WiFi ? Android.App.StandInDevice.WifiConnected : Android.App.StandInDevice.MobileDataConnected).ToArray();
        public bool IsConnected => ConnectionTypes != null && ConnectionTypes.Any();
    }
}

// Plugin.Settings: the app only imports these namespaces.
namespace Plugin.Settings { public static class CrossSettings { } }
namespace Plugin.Settings.Abstractions { public interface ISettings { } }
