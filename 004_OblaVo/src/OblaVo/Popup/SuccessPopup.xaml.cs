/*
 * Shows a success message in a popup whose binding context is a SuccessViewModel and whose card
 * header is taken from shared app state. When OK is tapped, it first pops pages, through either
 * the shared NavigationService or this page's own Navigation, and only then closes the open
 * popups. The countpages value picks what happens to pages: 100 returns to the root, and any other
 * value pops that many pages.
 */
using PrineRo.Components;
using PrineRo.ViewModels;
using OblaVo.DependencyServices;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Xaml.Internals;
using static Xamarin.Forms.Internals.ResourceLoader;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SuccessPopup : PopupPage
    {
        /// <summary>
        /// A value of 100 means return to the root. Any other value is a pop count, so 0 leaves the
        /// pages alone and OK only closes popups.
        /// </summary>
        public int countpages = 0;
        /// <summary>
        /// This form sets no binding context, and countpages stays 0.
        /// </summary>
        public SuccessPopup()
        {
            InitializeComponent();
            sucesscard.HeaderText = FHttpClient.AppState.AppState.BankName;
        }
        /// <summary>
        /// Passes a count of 0, so OK closes popups without popping pages.
        /// </summary>
        public SuccessPopup(string SuccessMessage) : this(SuccessMessage, 0)
        {
        }
        public SuccessPopup(string SuccessMessage, int Count)
        {
            InitializeComponent();
            sucesscard.HeaderText = FHttpClient.AppState.AppState.BankName;
            this.countpages = Count;
            InitializeScreen(SuccessMessage);
        }

        private void InitializeScreen(string SuccessMessage)
        {
            this.BindingContext = new SuccessViewModel(SuccessMessage);
        }

        private async void Ok_Clicked(object sender, EventArgs e)
        {
            // Page navigation is skipped entirely when neither the shared page count nor this
            // page's stack has entries.
            if (NavigationService.pagecount != 0 || this.Navigation.NavigationStack.Count() != 0)
            {
                var nav = new NavigationService();
                if (this.countpages == 100)
                {
                    // The shared NavigationService is used only when it tracks pages and this
                    // page's own stack is empty. Otherwise this page's Navigation is used.
                    if (NavigationService.pagecount != 0 && this.Navigation.NavigationStack.Count() == 0)
                    {
                        await nav.PoptoRootAsync();
                    }
                    else if (NavigationService.pagecount == 0 && this.Navigation.NavigationStack.Count() != 0)
                    {
                        this.Navigation.PopToRootAsync();
                    }
                    else
                    {
                        this.Navigation.PopToRootAsync();
                    }
                }
                else
                {
                    // With Count 3, three pops run, and the navigator is chosen again on each pass
                    // because the stack counts change after every pop.
                    for (int i = 0; i < this.countpages; i++)
                    {
                        if (NavigationService.pagecount != 0 && this.Navigation.NavigationStack.Count() == 0)
                        {
                            await nav.PopAsync();
                        }
                        else if (NavigationService.pagecount == 0 && this.Navigation.NavigationStack.Count() != 0)
                        {
                            this.Navigation.PopAsync();
                        }
                        else
                        {
                            this.Navigation.PopAsync();
                        }
                    }
                }
            }
            if (PopupNavigation.Instance.PopupStack.Count != 0)
            {
                // The count is read once into n, so popups removed during the loop don't shrink
                // the bound; every popup open at that moment, this one included, is popped.
                for (int i = 0, n = PopupNavigation.Instance.PopupStack.Count; i < n; i++)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }

            }

        }
    }
}
