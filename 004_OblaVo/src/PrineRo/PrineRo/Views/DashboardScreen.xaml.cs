/*
 * Runs a dashboard page with three tabs (home, services and profile), a carousel, a profile
 * picture and a greeting read from secure storage. The tab-bar icons are swapped by hand in each
 * handler to mark the active tab. Both constructors bind the page to one DashboardViewModel, which
 * the balance and account-refresh handlers later call. Many tap handlers find their target views
 * by walking a fixed number of Parent links and picking children by index, so they depend on the
 * exact XAML nesting. Two static strings are shared by every instance of the page, and one of them
 * gates an advertisement popup in OnAppearing.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.ViewModels;
using PrineRo.FHttpClient.AppState;
using PrineRo.Inactivity;
using Xamarin.Essentials;
using ImageCircle.Forms.Plugin.Abstractions;
using Plugin.Settings;
using Rg.Plugins.Popup.Services;
using PrineRo.Popup;
using OblaVo.Views;
using Rg.Plugins.Popup.Pages;
using OblaVo.DependencyServices;
using Acr.UserDialogs;
using ElveTro.Models;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardScreen : ContentPage
    {
        /// <summary>
        /// Supplies the carousel items bound to the cara view in both constructors.
        /// </summary>
        private CarouselViewModel obj = new CarouselViewModel();
        /// <summary>
        /// Serves as the page's BindingContext and runs the balance lookup and account refresh for
        /// the card handlers.
        /// </summary>
        private OblaVo.ViewModels.DashboardViewModel Dashobj = new OblaVo.ViewModels.DashboardViewModel();
        /// <summary>
        /// Static, so every dashboard instance sees the same value; OnAppearing sets it to "1" each
        /// time the page shows.
        /// </summary>
        public static string DashCheck;
        /// <summary>
        /// Get-only and assigned only in the string constructor, so a page built with the
        /// parameterless constructor leaves it null.
        /// </summary>
        public IAlertService AlertService { get; }

        public Lottie.Forms.AnimationView animation2;
        public FResponse fResponse;
        public CbsCustApiDetailsResponse response;
        /// <summary>
        /// Static flag read by OnAppearing: the value "1" shows the advertisement popup once, and
        /// it is then moved to "2".
        /// </summary>
        public static string onApearingcheck;

        /// <summary>
        /// Opens on the home tab: the home icon is the selected one and the other two are
        /// unselected.
        /// </summary>
        public DashboardScreen()
        {
            try
            {
                InitializeComponent();
                // Sets the binding context before CustName and setProfile start their async work,
                // so XAML bindings resolve against Dashobj from the start.
                InitializeScreen();
                CustName();
                this.cara.ItemsSource = obj.carousel;
                this.othersevices.Icon = "servicesunselected.png";
                this.homepage.Icon = "homebutton.png";
                this.profilepage.Icon = "profileunselected.png";
                
                try
                {
                    setProfile();
                    // Splits the scaled screen width evenly over the three tab buttons, minus 10
                    // for spacing; for example, 390 gives 130 and then 120 per tab.
                    var deviceWidth = Device.Info.ScaledScreenSize.Width;
                    var width = deviceWidth / 3;
                    homepage.WidthRequest = width-10;
                    othersevices.WidthRequest = width - 10 ;
                    profilepage.WidthRequest = width - 10 ;
                    // Closes any loading indicator left open by the screen that navigated here.
                    UserDialogs.Instance.HideLoading();
                    Customernumber.Text = AppState.Current.LoginResponse.CustomerNumber;
                }
                catch(Exception ex)
                {
                    ex.ToString();
                }
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Chooses the starting tab from navigateto; only "Profile" is recognised, and it selects
        /// index 2 and the profile icon, while any other value keeps the XAML default tab.
        /// </summary>
        public DashboardScreen(string navigateto)
        {
            InitializeComponent();
            InitializeScreen();
            CustName();
            if (navigateto == "Profile")
            {
                this.homepage.Icon = "homeunselected.png";
                this.othersevices.Icon = "servicesunselected.png";
                this.profilepage.Icon = "profileselected.png";
                this.tabview1.SelectedIndex = 2;
            }
            this.cara.ItemsSource = obj.carousel;
            try
            {
                setProfile();
                var deviceWidth = Device.Info.ScaledScreenSize.Width;
                var width = deviceWidth / 3;
                homepage.WidthRequest = width - 10;
                othersevices.WidthRequest = width - 10;
                profilepage.WidthRequest = width - 10;
                Customernumber.Text = AppState.Current.LoginResponse.CustomerNumber;
            }
            catch (Exception ex)
            {
                ex.Message.ToString();
            }
            AlertService = DependencyService.Get<IAlertService>();
        }

        /// <summary>
        /// Formats a numeric string as rupee currency for the balance label.
        /// </summary>
        private string method(string fare)
        {
            string whst;
            try
            {
                // Parsing with the invariant culture accepts a dot as the decimal separator
                // whatever the device locale; "-250.5" becomes -250.5.
                decimal x = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                // The hi-IN culture supplies the rupee symbol and Indian digit grouping for the
                // "c" format.
                whst = String.Format(new System.Globalization.CultureInfo("hi-IN"), "{0:c}", x);

            }
            catch (Exception ex)
            {
                // When parsing fails, the raw text is kept with a rupee sign in front, so "abc"
                // shows as "₹abc".
                whst = "₹" + fare.ToString();
                ex.ToString();
            }
            return whst;
        }




        /// <summary>
        /// Fills the greeting label with the second space-separated word of the stored user name.
        /// </summary>
        private async void CustName()
        {
            try
            {
                if (SecureStorage.GetAsync("UserName") == null)
                {
                    userName.Text = "User";
                }
                else
                {
                    string UserName = await SecureStorage.GetAsync("UserName");
                    // For "First Last" this gives ["First", "Last"], and the label becomes "Last
                    // !"; a one-word name makes first[1] throw, and the catch falls back to
                    // "User".
                    var first = (UserName).Split(" ");
                    userName.Text = (first[1] + " !");
                }
            }
            catch (Exception ex)
            {
                userName.Text = "User";
                ex.ToString();
            }
        }
        /// <summary>
        /// Picks the profile image per platform: the stored ProfilePic value when present,
        /// otherwise a bundled placeholder image.
        /// </summary>
        public async void setProfile()
        {
            try
            {
                var ProfPic = await SecureStorage.GetAsync("ProfilePic");
                if (Device.RuntimePlatform == Device.Android)
                {
                    if (!string.IsNullOrEmpty(ProfPic))
                    {
                        imgprofile.Source = await SecureStorage.GetAsync("ProfilePic");
                        // Marks that a stored picture is in use; the same is done in the fallback
                        // branch below, but not on iOS.
                        AppState.gallerychecker = true;
                    }
                    else if (string.IsNullOrEmpty(ProfPic))
                    {
                        imgprofile.Source = "Profnew.png";
                    }

                }
                else if (Device.RuntimePlatform == Device.iOS)
                {
                    // iOS uses its own placeholder image and reads the already-fetched value
                    // instead of calling SecureStorage a second time.
                    if (string.IsNullOrEmpty(ProfPic))
                    {
                        imgprofile.Source = "profileios.png";
                    }
                    else
                    {
                        imgprofile.Source = ProfPic;
                    }
                }
                else
                {
                    if (string.IsNullOrEmpty(ProfPic))
                    {
                        imgprofile.Source = "Profnew.png";
                    }
                    else
                    {
                        imgprofile.Source = await SecureStorage.GetAsync("ProfilePic");
                        AppState.gallerychecker = true;
                    }
                }
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        private void InitializeScreen()
        {
            BindingContext = Dashobj;
        }
        /// <summary>
        /// Jumps to the services tab, index 1, and swaps the icons to match, as a tab tap would.
        /// </summary>
        private void ViewAll_TertiaryButtonTap(object sender, EventArgs e)
        {
            this.tabview1.SelectedIndex = 1;
            this.homepage.Icon = "homeunselected.png";
            this.profilepage.Icon = "profileunselected.png";
            this.othersevices.Icon = "servicesbutton.png";
        }
        /// <summary>
        /// The 250 ms delay lets the tab view finish its own tap handling before the icons change.
        /// </summary>
        private async void homepage_TabTapped(object sender, Xamarin.CommunityToolkit.UI.Views.TabTappedEventArgs e)
        {
            await Task.Delay(250);
            homepage.IsEnabled = true;
            try
            {
                this.othersevices.Icon = "servicesunselected.png";
                this.homepage.Icon = "homebutton.png";
                this.profilepage.Icon = "profileunselected.png";
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        /// <summary>
        /// Disables the tab while its icons are updated and re-enables it afterwards, so after the
        /// handler the tab is always enabled.
        /// </summary>
        private async void othersevices_TabTapped(object sender, Xamarin.CommunityToolkit.UI.Views.TabTappedEventArgs e)
        {
            await Task.Delay(250);
            othersevices.IsEnabled = true;
            try
            {
                othersevices.IsEnabled = false;
                this.homepage.Icon = "homeunselected.png";
                this.othersevices.Icon = "servicesbutton.png";
                this.profilepage.Icon = "profileunselected.png";
                othersevices.IsEnabled = true;
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        private async void profile_TabTapped(object sender, Xamarin.CommunityToolkit.UI.Views.TabTappedEventArgs e)
        {
            await Task.Delay(250);
            profilepage.IsEnabled = true;
            try
            {
                this.homepage.Icon = "homeunselected.png";
                this.othersevices.Icon = "servicesunselected.png";
                this.profilepage.Icon = "profileselected.png";
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
        /// <summary>
        /// Lets other code open the profile tab, index 2, with the icons set the same way as a
        /// profile tab tap.
        /// </summary>
        public void  ShowProfilePage()
        {
            this.tabview1.SelectedIndex = 2;
            this.homepage.Icon = "homeunselected.png";
            this.othersevices.Icon = "servicesunselected.png";
            this.profilepage.Icon = "profileselected.png";
        }
        private void profilepage_TabTapped(object sender, Xamarin.CommunityToolkit.UI.Views.TabTappedEventArgs e)
        {
        }
        private void IconNTextFrame_IconTapped(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Asks for confirmation and, on Ok, ends the session and replaces the root page with a new
        /// LoginScreen, which drops the whole navigation stack.
        /// </summary>
        public async void Logout()
        {
            var res = await DisplayAlert("Logout", "Do you want to logout? ", "Ok", "Cancel");
            if (res)
            {
                AppSessionManager.Instance.EndSession();
                Application.Current.MainPage = new LoginScreen();
            }
        }
        /// <summary>
        /// Returning true consumes the hardware back press, so the platform never closes the page
        /// on its own.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {
            // With no popups open, back means logout, which still asks for confirmation; otherwise
            // the page and the open popups are popped.
            if(PopupNavigation.PopupStack.Count == 0)
            {
                Logout();
            }
            else
            {
                Navigation.PopAsync();
                for (int pops = 0; pops <= PopupNavigation.Instance.PopupStack.Count; pops++)
                    PopupNavigation.Instance.PopAsync(true);
            }
            return true;
        }

        private void qr_TabTapped(object sender, Xamarin.CommunityToolkit.UI.Views.TabTappedEventArgs e)
        {

        }
        //Check balance...
        public async void debitcardbtn_Clicked_1(object sender, EventArgs e)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("");
                var debitbtn = (Xamarin.Forms.Image)sender;
                // The sender image sits three levels below the card layout: its parent holds the
                // balance label at index 0, and its great-grandparent holds the account-name label
                // at index 2.
                var pare = (StackLayout)debitbtn.Parent.Parent.Parent;
                // Disabled while the lookup runs, so repeated taps don't start more requests; both
                // branches below re-enable it.
                debitbtn.IsEnabled = false;
                var btn = (Xamarin.Forms.Image)sender;
                StackLayout Viewparent = (StackLayout)btn.Parent.Parent.Parent;
                StackLayout Label = (StackLayout)btn.Parent;
                PrineRo.Components.FinTypography balancevalue = (PrineRo.Components.FinTypography)Label.Children[0];
                string accountname = ((PrineRo.Components.FinTypography)Viewparent.Children[2]).Text;
                string balance = await Dashobj.OnChangeCheckBalance(accountname);
                if (!string.IsNullOrEmpty(balance))
                {
                    UserDialogs.Instance.HideLoading();
                    debitbtn.IsVisible = false;
                    balancevalue.IsVisible = true;
                    // A minus sign marks a debit; "-1200" yields the formatted negative amount
                    // followed by " Dr.".
                    if (balance.Contains("-"))
                    {
                        balancevalue.Text = method(balance) + " " + "Dr.";
                    }
                    else
                    {
                        balancevalue.Text = method(balance) + " " + "Cr.";
                    }
                    // Keeps the balance on screen for ten seconds before the check-balance icon
                    // comes back.
                    await Task.Delay(10000);
                    balancevalue.IsVisible = false;
                    debitbtn.IsEnabled = true;
                    debitbtn.IsVisible = true;
                }
                else
                {
                    // An empty result just restores the icon with no balance shown.
                    UserDialogs.Instance.HideLoading();
                    balancevalue.IsVisible = false;
                    debitbtn.IsEnabled = true;
                    debitbtn.IsVisible = true;
                }

            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                ex.ToString();
            }
        }
        /// <summary>
        /// Restores a card that was slid aside and brings its check-balance button back.
        /// </summary>
        private void debithidecardbtn_Clicked(object sender, EventArgs e)
        {
            // Lets the card carousel be swiped again.
            slideCard.IsSwipeEnabled = true;
            try
            {
                var btn = (Xamarin.Forms.Button)sender;
                StackLayout Viewparent = (StackLayout)btn.Parent.Parent;
                // Moves the card layout back to its original offset over 250 ms.
                Viewparent.TranslateTo(0, 0, 250, Easing.CubicInOut);
                btn.IsVisible = false;
                // Index 3 of the sender's parent layout must be the check-balance button, or the
                // cast throws and the catch swallows it.
                var checkbutton = (Button)((StackLayout)((Button)sender).Parent).Children[3];
                checkbutton.IsVisible = true;
                // Shifts the check-balance button 25 units down from its layout position as it
                // reappears.
                checkbutton.TranslateTo(0, 25, 250, Easing.CubicIn);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
       
        private async void FinButton_Clicked(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("https://wa.me/910000000000?text=Hi"));
        }

        /// <summary>
        /// Pushes the email update screen onto the current navigation stack.
        /// </summary>
        private async void FinButton_Clicked_1(object sender, EventArgs e)
        {
            await Navigation.PushAsync(new UpdateEmailScreen());
        }

        /// <summary>
        /// Disables the content view so it ignores input while something is drawn over it.
        /// </summary>
        public void FlyBackground()
        {
            content.IsEnabled = false;
        }

        /// <summary>
        /// Runs on every appearance, including a return from a pushed page such as
        /// UpdateEmailScreen.
        /// </summary>
        protected override async void OnAppearing()
        {
            base.OnAppearing();
            Dashobj.AnimationVisible = true;
            Dashobj.AnimationVisible=false;
            DashCheck = "1";
            if (onApearingcheck == "1")
            {
                await PopupNavigation.Instance.PushAsync(new AdvertisementPopup(), true);
                // Moving the flag off "1" keeps the popup from showing again on later appearances
                // until the flag is set back.
                onApearingcheck = "2";
            }
        }

        private void radiobtn_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
        }

        private void slideCard_CurrentItemChanged(object sender, CurrentItemChangedEventArgs e)
        {
        }


        /// <summary>
        /// Hides the sender's own layout, shows the sibling at index 2 and hides the sibling at
        /// index 3 of the grandparent layout.
        /// </summary>
        private async void FinTertiaryButton_TertiaryButtonTap(object sender, EventArgs e)
        {
            try
            {
                // The delay lets the tap feedback play before the layout changes.
                await Task.Delay(250);
                var btn = (Xamarin.Forms.Image)sender;
                StackLayout Checker = (StackLayout)btn.Parent;
                Checker.IsVisible = false;
                StackLayout Viewparent = (StackLayout)btn.Parent.Parent;
                StackLayout View = (StackLayout)Viewparent.Children[3];
                StackLayout SecondImage = (StackLayout)Viewparent.Children[2];
                SecondImage.IsVisible = true;
                View.IsVisible = false;

            }
            catch(Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Counterpart of the handler above: it hides the sender's layout and shows the siblings at
        /// indexes 3 and 4.
        /// </summary>
        private async void FinTertiaryButton_TertiaryButtonTap_1(object sender, EventArgs e)
        {
            try
            {
                await Task.Delay(250);
                var btn = (Xamarin.Forms.Image)sender;
                StackLayout Checker = (StackLayout)btn.Parent;
                Checker.IsVisible = false;
                StackLayout Viewparent = (StackLayout)btn.Parent.Parent;
                StackLayout View = (StackLayout)Viewparent.Children[3];
                StackLayout Viewnew1 = (StackLayout)Viewparent.Children[4];
                View.IsVisible = true;
                Viewnew1.IsVisible = true;
            }
            catch(Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Expands the loan section: the extra rows are shown and the view-more link is swapped
        /// out.
        /// </summary>
        private async void TapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            stacknew.IsVisible = true;
            viemore.IsVisible = false;
            loan.IsVisible = true;
        }

        /// <summary>
        /// Expands the payment section in the same way, showing the transfer limit.
        /// </summary>
        private void PaymentTapGestureRecognizer_Tapped(object sender, EventArgs e)
        {
            stacknewpayment.IsVisible = true;
            viemorepayment.IsVisible = false;
            transferlimit.IsVisible = true;
        }

        /// <summary>
        /// Collapses the loan section, reversing TapGestureRecognizer_Tapped.
        /// </summary>
        private async void vieless_IconTapped(object sender, EventArgs e)
        {
            stacknew.IsVisible = false;
            viemore.IsVisible = true;
            loan.IsVisible = false;
        }

        /// <summary>
        /// Collapses the payment section, reversing PaymentTapGestureRecognizer_Tapped.
        /// </summary>
        private async void paymentvieless_IconTapped(object sender, EventArgs e)
        {
            stacknewpayment.IsVisible = false;
            viemorepayment.IsVisible = true;
            transferlimit.IsVisible = false;
        }

        /// <summary>
        /// Treats the tapped label's text as the account number and asks the view model to reload
        /// that account's details.
        /// </summary>
        private async void TapGestureRecognizer_Tapped_1(object sender, EventArgs e)
        {
            string accountNumber = ((Label)sender).Text;
            await Dashobj.RefreshAccountDetails(accountNumber);
        }

        /// <summary>
        /// Reads the account number from the label at index 2, three parents above the button, and
        /// passes it to the same refresh as the label tap.
        /// </summary>
        private async void FinButton_Clicked_2(object sender, EventArgs e)
        {
            var btn = (Xamarin.Forms.Button)sender;

            StackLayout Viewparent = (StackLayout)btn.Parent.Parent.Parent;
            string accountNumber = ((Components.FinTypography)Viewparent.Children[2]).Text;
            await Dashobj.RefreshAccountDetails(accountNumber);
        }

        private void PaymentFinTertiaryButton_TertiaryButtonTap(object sender, EventArgs e)
        {

        }
    }
}
