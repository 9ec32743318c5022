/*
 * A loan menu page fills a carousel from a view model and pushes a detail page for whichever loan
 * type is tapped, passing that type's display name as a string. All eight tap handlers share the
 * check field as a one-shot gate. OnAppearing arms it with "1", and the first accepted tap clears
 * it. Further taps then do nothing until the page appears again, for example after returning from
 * the pushed page.
 */
using PrineRo.ViewModels;
using ImageCircle.Forms.Plugin.Abstractions;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Forms = Xamarin.Forms;
using Xamarin.CommunityToolkit.UI.Views;
using Acr.UserDialogs;
using System.Timers;

namespace OblaVo.Views.OtherInfo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ApplyForLoanScreen : ContentPage
    {
        /// <summary>
        /// Created once per page instance, so the carousel items are built when the page is
        /// constructed, not each time it reappears.
        /// </summary>
        private CarouselViewModel obj = new CarouselViewModel();
        /// <summary>
        /// Tap gate shared by every loan handler: only "1" lets a tap through, and null blocks taps
        /// until OnAppearing sets it again.
        /// </summary>
        public string check;
        public ApplyForLoanScreen()
        {
            InitializeComponent();
            // InitializeComponent must run first, because cara is the carousel declared in the
            // XAML and is only assigned there.
            cara.ItemsSource = obj.carousel;
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Returns to the root of the navigation stack rather than popping a single page.
            await Navigation.PopToRootAsync();
        }

        async void HousingLoanTapped(object sender, EventArgs e)
        {
            // The gate is cleared before the first await, so a second tap that arrives during the
            // push already sees null and is ignored.
            if (check == "1")
            {
                check = null;
                // The loading overlay stays up until PushAsync completes, and is hidden once the
                // detail page has been pushed.
                UserDialogs.Instance.ShowLoading("", null);
                await Navigation.PushAsync(new ApplyLoanDetailScreen("Housing Loan"));
                UserDialogs.Instance.HideLoading();
            }
        }

        async void PersonalLoanTapped(object sender, EventArgs e)
        {
            if (check == "1")
            {
                check = null;
                UserDialogs.Instance.ShowLoading("", null);
                await Navigation.PushAsync(new ApplyLoanDetailScreen("Personal Loan"));
                UserDialogs.Instance.HideLoading();
            }
        }

        async void AutoFinanceLoanTapped(object sender, EventArgs e)
        {
            if (check == "1")
            {
                check = null;
                UserDialogs.Instance.ShowLoading("", null);
                await Navigation.PushAsync(new ApplyLoanDetailScreen("Auto Finance Loan"));
                UserDialogs.Instance.HideLoading();
            }
        }

        async void TravelLoanTapped(object sender, EventArgs e)
        {
            if (check == "1")
            {
                check = null;
                UserDialogs.Instance.ShowLoading("", null);
                await Navigation.PushAsync(new ApplyLoanDetailScreen("Travel Loan"));
                UserDialogs.Instance.HideLoading();
            }
        }

        async void GoldLoanTapped(object sender, EventArgs e)
        {
            if (check == "1")
            {
                check = null;
                UserDialogs.Instance.ShowLoading("", null);
                await Navigation.PushAsync(new ApplyLoanDetailScreen("Gold Loan"));
                UserDialogs.Instance.HideLoading();
            }
        }

        async void CashCreditLoanTapped(object sender, EventArgs e)
        {
            if (check == "1")
            {
                check = null;
                UserDialogs.Instance.ShowLoading("", null);
                // The label passed here is "CashCredit/Overdraft", which reads differently from
                // the method name.
                await Navigation.PushAsync(new ApplyLoanDetailScreen("CashCredit/Overdraft"));
                UserDialogs.Instance.HideLoading();
            }
        }

        async void BRISARIOSahayogLoanTapped(object sender, EventArgs e)
        {
            if (check == "1")
            {
                check = null;
                UserDialogs.Instance.ShowLoading("", null);
                await Navigation.PushAsync(new ApplyLoanDetailScreen("BRISARIO Sahayog"));
                UserDialogs.Instance.HideLoading();
            }
        }

        async void OtherLoanLoanTapped(object sender, EventArgs e)
        {
            if (check == "1")
            {
                check = null;
                UserDialogs.Instance.ShowLoading("", null);
                await Navigation.PushAsync(new ApplyLoanDetailScreen("Other Loan"));
                UserDialogs.Instance.HideLoading();
            }
        }

        void loan_Tapped(object sender, EventArgs e)
        {
            e.ToString();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Re-arms the gate each time the page becomes visible, including when a pushed detail
            // page is popped back to this one.
            check = "1";
        }
    }
}
