using Xamarin.Essentials;

namespace OblaVo.Helpers
{
    // The app's persisted flags, kept in the device's preferences.
    public static class Settings
    {
        public static bool IsLogin
        {
            get => Preferences.Get(nameof(IsLogin), "False") == "True";
            set => Preferences.Set(nameof(IsLogin), value.ToString());
        }
        public static bool IsRegisteredCustomer
        {
            get => Preferences.Get(nameof(IsRegisteredCustomer), "False") == "True";
            set => Preferences.Set(nameof(IsRegisteredCustomer), value.ToString());
        }
    }
}
