using System.Linq;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using OblaVo.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(OblaVo.Droid.DependencyServices.IPAddressManager))]
namespace OblaVo.Droid.DependencyServices
{
    public class IPAddressManager : IIPAddressManager
    {
        public string GetIPAddress()
        {
            var addresses = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses)
                .Select(a => a.Address)
                .Where(a => a.AddressFamily == AddressFamily.InterNetwork)
                .ToList();
            return (addresses.FirstOrDefault(a => !System.Net.IPAddress.IsLoopback(a)) ?? addresses.FirstOrDefault())?.ToString();
        }
    }
}
