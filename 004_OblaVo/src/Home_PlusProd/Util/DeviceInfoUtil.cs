/*
 * Copies device details and a coarse location from Xamarin.Essentials into the app's FinDeviceInfo
 * and FinGeolocation models. Location problems always reach callers as GeolocationException.
 */
using System.Threading.Tasks;
using OblaVo.Exceptions;
using OblaVo.Models;
using Xamarin.Essentials;
using DeviceInfo = Xamarin.Essentials.DeviceInfo;

namespace OblaVo.Util
{
    public class DeviceInfoUtil
    {
        /// <summary>
        /// Enum and version values are converted with ToString; name and manufacturer are copied as
        /// they are.
        /// </summary>
        public static FinDeviceInfo GetDeviceInfo()
        {
            return new FinDeviceInfo
            {
                Name = DeviceInfo.Name,
                DeviceType = DeviceInfo.DeviceType.ToString(),
                Model = DeviceInfo.Model.ToString(),
                Manufacturer = DeviceInfo.Manufacturer,
                Platform = DeviceInfo.Platform.ToString(),
                Idiom = DeviceInfo.Idiom.ToString(),
                Version = DeviceInfo.Version.ToString()
            };
        }

        public static async Task<FinGeolocation> GetGeoLocation()
        {
            try
            {
                // Asks for the lowest accuracy level, which gives up precision in exchange for a
                // cheaper fix.
                var location = await Geolocation.GetLocationAsync(new GeolocationRequest(GeolocationAccuracy.Lowest));
                if (location != null)
                {
                    return new FinGeolocation
                    {
                        Latitude = location.Latitude,
                        Longitude = location.Longitude
                    };
                }
                throw new GeolocationException("Could not get geolocation");
            }catch(System.Exception ex)
            {
                // This also catches the exception thrown just above for a null location and wraps
                // it again with the same message. Any failure, including errors raised by
                // Essentials, therefore surfaces as GeolocationException.
                throw new GeolocationException(ex.Message);
            }
        }
    }
}
