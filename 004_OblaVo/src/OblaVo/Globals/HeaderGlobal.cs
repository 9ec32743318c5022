using ElveTro.Models;
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace OblaVo.Globals
{
    // The headers RestClient sends with every request.
    public static class HeaderGlobal
    {
        public static FSwitchInputHeaders Headers { get; } = new FSwitchInputHeaders { EncFlag = "N", ChannelID = "MB" };

        public static async Task LoadHeader()
        {
            Headers.MobileNo = await SecureStorage.GetAsync("MobileNumber") ?? Headers.MobileNo;
            Headers.DeviceID = await SecureStorage.GetAsync("IMEI");
            Headers.IMEI = Headers.DeviceID;
            Headers.Lattitude = await SecureStorage.GetAsync("Latitude");
            Headers.Longitude = await SecureStorage.GetAsync("Longitude");
            Headers.JwtToken = await SecureStorage.GetAsync("accessToken");
            Headers.RequestID = Guid.NewGuid().ToString("N");
        }
    }
}
