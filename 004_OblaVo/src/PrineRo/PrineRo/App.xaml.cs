/*
 * Sets up the Xamarin.Forms application at launch. It registers the alert and navigation services,
 * gives the REST client its base URL, and then picks the first page from a stored login flag.
 */
using ElveTro = OblaVo;
using PrineRo.Views;
using OblaVo.DependencyServices;
using OblaVo.Globals;
using OblaVo.Helpers;
using Plugin.Fingerprint;
using Plugin.Fingerprint.Abstractions;
using Plugin.SimpleAudioPlayer;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class App : Application
    {
        public static App current { get; set; }
        public static object Navigation { get; internal set; }
        /// <summary>
        /// Typed as object, so callers must cast it before using it as a navigation type.
        /// </summary>
        public static object NavigationService { get; internal set; }

        public App()
        {
            InitializeComponent();
            // Registered before MainPage is created, so the first page can already resolve these
            // services.
            DependencyService.Register<IAlertService, AlertService>();
            DependencyService.Register<INavigationService, DependencyServices.NavigationService>();
            PrineRo.FHttpClient.RestClient.ServiceURL = OblaVo.Globals.AppGlobals.ServiceURL;
            // A false flag shows WelcomeScreen and a true flag shows LoginScreen. Either way the
            // page is wrapped in a NavigationPage so that it can push further pages.
            if (!Helpers.Settings.IsLogin)
            {
                MainPage = new NavigationPage(new WelcomeScreen());
            }
            else
            {
                MainPage = new NavigationPage(new LoginScreen());
            }
        }

        protected override void OnStart()
        {
            // Handle when your app starts
        }

        protected override void OnSleep()
        {
            // Handle when your app sleeps
        }

        /// <summary>
        /// Like OnStart and OnSleep, this body is empty, so resuming restores no state.
        /// </summary>
        protected override async void OnResume()
        {
            // Handle when your app resumes
        }
    }
}
