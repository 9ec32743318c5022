/*
 * Flyout shell for a signed-in customer: it shows the customer's name and ID from the shared login
 * state, shows a profile picture and opens other screens from its menu taps. The picture's file
 * path is kept in SecureStorage under "ProfilePic", and the file itself is written to the app data
 * folder. After the picture changes, the shell replaces itself with a new AppShell, so the
 * constructor and setProfile read the stored path again. Several handlers pass
 * AppState.setOlderDate to TSession.sessionTimeOut before navigating, and some then reset it to
 * the current time.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Acr.UserDialogs;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Inactivity;
using PrineRo.Views;
using OblaVo.DependencyServices;
using OblaVo.Globals;
using OblaVo.Helpers;
using OblaVo.ViewModels;
using Plugin.Media;
using Plugin.Media.Abstractions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;

namespace OblaVo;

public partial class AppShell : Shell
{
    public INavigationService NavigationService { get; private set; }
    public IAlertService AlertService { get; private set; }

    /// <summary>
    /// One recognizer is built per shell instance and attached to the avatar image in the
    /// constructor.
    /// </summary>
    TapGestureRecognizer tapped = new TapGestureRecognizer();

    public AppShell()
    {
        InitializeComponent();

        // SdkInt is converted to its API level number, so only Android API 35 or higher gets the
        // 50-unit bottom padding.
        if (Xamarin.Forms.Device.RuntimePlatform == "Android" && (Convert.ToInt32(Android.OS.Build.VERSION.SdkInt)) >= 35)
        {
            this.Padding = new Thickness(0, 0, 0, 50);
        }
        // The REST client's base URL is assigned from the globals each time a shell is built.
        PrineRo.FHttpClient.RestClient.ServiceURL = AppGlobals.ServiceURL;
        NavigationService = DependencyService.Get<INavigationService>();
        AlertService = DependencyService.Get<IAlertService>();

        // Name and ID labels are filled only when the login response lists at least one account;
        // otherwise they keep their XAML values.
        if (PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.AccountDetailslst.Count > 0)
        {
            CustomerName.Text = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerName;
            cifid.Text = "Customer ID: " + PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber;
        }

        tapped.NumberOfTapsRequired = 1;
        tapped.Tapped += Tapped_Tapped;

        img.GestureRecognizers.Add(tapped);

        try
        {
            // setProfile is async void and is not awaited, so the picture can be set after the
            // constructor has returned.
            setProfile();
        }
        catch (Exception ex)

        {
            var g = ex.Message.ToString();
        }
    }

    /// <summary>
    /// Handles a single tap on the avatar with an action sheet; Cancel or dismissing matches none
    /// of the branches, so nothing changes.
    /// </summary>
    public async void Tapped_Tapped(object sender, EventArgs e)
    {
        var action = await DisplayActionSheet("Profile Pic", "Cancel", null, "Capture", "Choose From Gallery", "Remove");


        if (action == "Choose From Gallery")
        {
            if (!CrossMedia.Current.IsPickPhotoSupported)
            {
                await DisplayAlert("Photos Not Supported", "Permission not granted to photos.", "OK");
                return;
            }

            try
            {
                MediaFile file;
                file = await CrossMedia.Current.PickPhotoAsync(new PickMediaOptions() { SaveMetaData = false }, default);
                if (file == null)
                {
                    return;
                }

                // The cropper returns the cropped image as bytes; on null nothing is saved, but
                // this branch still rebuilds the shell below.
                var cropedBytes = await CrossXMethod.Current.CropImageFromOriginalToBytes(file.Path);


                if (cropedBytes != null)
                {
                    img.Source = ImageSource.FromStream(() => { return new MemoryStream(cropedBytes); });
                    // The file name is fixed, so each new picture overwrites the last one and the
                    // stored path stays the same.
                    var croppedPath = Path.Combine(FileSystem.AppDataDirectory, "ProfilePic.jpg");
                    File.WriteAllBytes(croppedPath, cropedBytes);
                    await SecureStorage.SetAsync("ProfilePic", croppedPath);
                }

                // A fresh shell runs the constructor again, and its setProfile then loads the
                // saved path into the header.
                Application.Current.MainPage = new AppShell();
                await Task.Delay(1000);
            }
            catch (Exception ex)
            {
                var po = ex.ToString();
            }
        }
        else if (action == "Remove")
        {
            // On Android the reset runs only if a path was stored; on other platforms it always
            // runs. The image file is not deleted; an empty stored value is what setProfile treats
            // as "no picture".
            var storedImage = await SecureStorage.GetAsync("ProfilePic");
            if (Device.RuntimePlatform == Device.Android)
            {
                if (!string.IsNullOrEmpty(storedImage))
                {
                    img.Source = "avatarr.png";
                    await SecureStorage.SetAsync("ProfilePic", "");
                    Application.Current.MainPage = new AppShell();
                }
            }
            else
            {
                img.Source = "avatarr.png";
                await SecureStorage.SetAsync("ProfilePic", "");
                Application.Current.MainPage = new AppShell();

            }
        }

        else if (action == "Capture")
        {

            // The media plugin is initialized before its camera support flag is checked.
            await Plugin.Media.CrossMedia.Current.Initialize();

            if (!Plugin.Media.CrossMedia.Current.IsTakePhotoSupported)
            {
                await DisplayAlert("Photos Not Supported", "Permission not granted to photos.", "OK");
                return;
            }

            try
            {
                // SaveToAlbum also keeps a copy of the photo in the device album, apart from the
                // cropped copy written below.
                var file = await Plugin.Media.CrossMedia.Current.TakePhotoAsync(
                    new Plugin.Media.Abstractions.StoreCameraMediaOptions
                    {
                        SaveToAlbum = true,
                        SaveMetaData = false,
                        Name = "test.jpg"
                    });


                if (file == null)
                {
                    return;
                }

                var cropedBytes = await CrossXMethod.Current.CropImageFromOriginalToBytes(file.Path);

                if (cropedBytes != null)
                {
                    img.Source = ImageSource.FromStream(() => { return new MemoryStream(cropedBytes); });
                    var croppedPath = Path.Combine(FileSystem.AppDataDirectory, "ProfilePic.jpg");
                    File.WriteAllBytes(croppedPath, cropedBytes);
                    await SecureStorage.SetAsync("ProfilePic", croppedPath);

                    // Unlike the gallery branch, the shell is rebuilt only when cropping returned
                    // bytes.
                    Application.Current.MainPage = new AppShell();
                    await Task.Delay(1000);
                }

            }
            catch (Exception)
            {
            }
        }
    }

    /// <summary>
    /// Picks the avatar source per platform from the stored path. Android uses the path only when
    /// it is non-empty and otherwise keeps the XAML image. iOS falls back to "profileios.png" and
    /// other platforms fall back to "avatar.png". AppState.gallerychecker is set true when a stored
    /// picture is used, except on iOS.
    /// </summary>
    public async void setProfile()
    {
        try
        {
            var storedImage = await SecureStorage.GetAsync("ProfilePic");
            if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.Android)
            {
                if (!string.IsNullOrEmpty(storedImage))
                {
                    img.Source = await SecureStorage.GetAsync("ProfilePic");

                    AppState.gallerychecker = true;
                }
            }
            else if (Xamarin.Forms.Device.RuntimePlatform == Xamarin.Forms.Device.iOS)
            {
                if (string.IsNullOrEmpty(storedImage))
                {
                    img.Source = "profileios.png";
                }
                else
                {
                    img.Source = storedImage;
                }
            }

            else
            {
                if (string.IsNullOrEmpty(storedImage))
                {
                    img.Source = "avatar.png";
                }
                else
                {
                    img.Source = await SecureStorage.GetAsync("ProfilePic");

                    AppState.gallerychecker = true;
                }
            }
        }
        catch (Exception ex)
        {
        }
    }

    /// <summary>
    /// Replaces all but the last four characters with 'X'; for example, "1234567890" gives 6 X's
    /// and then "7890". A string shorter than four throws inside Substring, both parts stay null,
    /// and concatenating nulls returns "".
    /// </summary>
    public string Mask(string source)
    {
        string reverse = null;
        string str = null;
        try
        {
            int maskleng = source.Substring(0, source.Length - 4).Count();
            str = new string('X', maskleng);
            reverse = source.Substring(source.Length - 4);
        }
        catch (Exception ex)
        {
            ex.ToString();
        }
        return str + reverse;
    }

    public async void EditProfileTapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
        // The profile opens only when the current page is the dashboard; on any other page the
        // flyout stays open and nothing happens.
        var x = Shell.Current.CurrentPage as PrineRo.Views.DashboardScreen;
        if (x != null)
        {
            x.ShowProfilePage();
            Shell.Current.FlyoutIsPresented = false;
        }
    }

    async void OnMenuItemClicked(object sender, EventArgs e)
    {
        await NavigationService.PushAsync(new PrineRo.Views.LoginScreen());
    }

    private async void Home_Tapped(object sender, EventArgs e)
    {
        // Passes the last activity time to the session timeout check, then shows a loading
        // indicator and rebuilds the whole shell to return home; the indicator is not hidden here.
        TSession.sessionTimeOut(AppState.setOlderDate);
        UserDialogs.Instance.ShowLoading("", null);
        Xamarin.Forms.Application.Current.MainPage = new AppShell();
    }

    void OnChangePinTapped(object sender, EventArgs e)
    {
        // Each tap flips the visibility of the change-PIN options.
        if (cPinStack.IsVisible == false)
        {
            cPinStack.IsVisible = true;
        }
        else
        {
            cPinStack.IsVisible = false;
        }
    }

    async void ChangeMpinClicked(object sender, EventArgs e)
    {
        TSession.sessionTimeOut(AppState.setOlderDate);

        // The flag is cleared before the MPIN change screen opens; the TPIN handler below leaves
        // it untouched.
        ForgetPinViewModel.Loginforgetpin = false;
        await NavigationService.PushAsync(new PrineRo.Views.ChangePinScreen(PrineRo.Views.ChangePinMode.MPin));
        Shell.Current.FlyoutIsPresented = false;
    }

    async void ChangeTpinClicked(object sender, EventArgs e)
    {
        TSession.sessionTimeOut(AppState.setOlderDate);

        await NavigationService.PushAsync(new PrineRo.Views.ChangePinScreen(PrineRo.Views.ChangePinMode.TPin));
        Shell.Current.FlyoutIsPresented = false;
    }

    async void OnChangeProfileTapped(object sender, EventArgs e)
    {

        await NavigationService.PushAsync(new PrineRo.Views.EditProfileScreen());
        Shell.Current.FlyoutIsPresented = false;

    }

    private void TapGestureRecognizer_Tapped(object sender, EventArgs e)
    {
    }



    async void OnLogoutTapped(object sender, EventArgs e)
    {
        // The flyout is closed before the confirmation dialog. On confirm, the session ends and
        // the login screen replaces the shell as the root page, which drops the shell's navigation
        // stack.
        Shell.Current.FlyoutIsPresented = false;

        var result = await AlertService.ShowLogout("Logout", "Do you want to Logout? ", "Ok", "Cancel");
        if (result)
        {
            AppSessionManager.Instance.EndSession();
            Application.Current.MainPage = new PrineRo.Views.LoginScreen();
        }
    }

    async void OnShowMmidTapped(object sender, EventArgs e)
    {
        await NavigationService.PushAsync(new PrineRo.Views.ShowMmidScreen());
        Shell.Current.FlyoutIsPresented = false;

    }

    void OnMmidTapped(object sender, EventArgs e)
    {
    }

    private async void OnContactTapped(object sender, EventArgs e)
    {
        // Runs the timeout check with the previous time, then restamps activity as now. This page
        // is pushed with the shell's own Navigation rather than NavigationService.
        TSession.sessionTimeOut(AppState.setOlderDate);
        AppState.setOlderDate = DateTime.Now;
        WelcomeScreen.commingFrom = "contactApp";
        await Navigation.PushAsync(new OblaVo.Views.OtherServices.ContactUsScreen());
        Shell.Current.FlyoutIsPresented = false;
    }

    private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
    {

        // The loading indicator stays up until the FAQ push completes, then the flyout closes.
        UserDialogs.Instance.ShowLoading("", null);
        WelcomeScreen.commingFrom = "FAQ";
        await NavigationService.PushAsync(new PrineRo.Views.OtherInfo.Faq());
        UserDialogs.Instance.HideLoading();
        Shell.Current.FlyoutIsPresented = false;
    }

    private void Fly_Tapped(object sender, EventArgs e)
    {
    }

    protected override void OnAppearing()
    {
        base.OnAppearing();
    }

    private async void OnAboutUsTapped(object sender, EventArgs e)
    {
        // Opens the external page through the platform launcher, outside the app.
        await Xamarin.Essentials.Launcher.OpenAsync(new Uri("https://bank.example/about"));
    }

    private async void LocateUs_Tapped_1(object sender, EventArgs e)
    {
        // Same timeout check and activity restamp as the contact handler, before opening the ATM
        // and branch locator.
        TSession.sessionTimeOut(AppState.setOlderDate);
        AppState.setOlderDate = DateTime.Now;
        await NavigationService.PushAsync(new OblaVo.Views.OtherServices.ATMBranchLoacteScreen());
        Shell.Current.FlyoutIsPresented = false;
    }
}
