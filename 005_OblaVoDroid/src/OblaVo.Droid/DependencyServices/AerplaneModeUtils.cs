using OblaVo.Interfaces;
using Xamarin.Forms;

[assembly: Dependency(typeof(OblaVo.Droid.DependencyServices.AerplaneModeUtils))]
namespace OblaVo.Droid.DependencyServices
{
    public class AerplaneModeUtils : AerplaneMode
    {
        public bool IsAirplaneModeOn()
        {
            return Android.Provider.Settings.Global.GetInt(Android.App.Application.Context.ContentResolver, Android.Provider.Settings.Global.AirplaneModeOn, 0) != 0;
        }
    }
}
