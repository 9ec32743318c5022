/*
 * Shows a popup that loads advertisement images into a carousel and advances it every three
 * seconds while visible. Each appearance starts a timer tied to a new generation number, and
 * disappearing bumps that number so older timers stop on their next tick.
 */
using System;
using System.Diagnostics;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;
using Rg.Plugins.Popup.Services;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class AdvertisementPopup : PopupPage
    {
        AdvertisementViewModel advertisementViewModel = new AdvertisementViewModel();
        public int countpages;
        Stopwatch StopWatch = new Stopwatch();
        int timerGeneration;

        public AdvertisementPopup()
        {
            InitializeComponent();

            StopWatch.Start();

            BindingContext = advertisementViewModel;
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            var generation = ++timerGeneration;

            await advertisementViewModel.getDynamicImage();
            // The carousel reads the static image list on the view model class, not the instance
            // set as binding context.
            this.MainCarousel.ItemsSource = AdvertisementViewModel._imageSource;

            Device.StartTimer(TimeSpan.FromSeconds(3), () =>
            {
                if (generation != timerGeneration)
                {
                    return false;
                }

                StopWatch.Restart();

                // Skipping the step when no images loaded avoids a modulo by zero.
                if (AdvertisementViewModel._imageSource.Count != 0)
                {
                    // Wraps to the first image: with 4 images, position 3 becomes (3 + 1) % 4 = 0.
                    MainCarousel.Position = (MainCarousel.Position + 1) % AdvertisementViewModel._imageSource.Count;
                }
                return true; // True = Repeat again, False = Stop the timer
            });
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            timerGeneration++;
            StopWatch.Stop();
        }

        // Close popup
        private async void Ok_Clicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count != 0)
            {
                {
                    for (var i = 0; i <= PopupNavigation.Instance.PopupStack.Count; i++)
                    {
                        // Awaiting each animated pop lets it finish before the next one starts.
                        await PopupNavigation.Instance.PopAsync(true);
                    }
                }
            }
            StopWatch.Stop();
        }

    }

}
