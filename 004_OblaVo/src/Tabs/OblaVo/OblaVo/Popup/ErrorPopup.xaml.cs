/*
 * Shows an error message in a popup page headed with the bank name from app state, and on OK
 * rewinds page navigation before closing open popups. The message-taking constructors bind an
 * ErrorViewModel and store how many pages the OK handler should go back. Both shorter message
 * constructors pass a count of zero. The OK handler picks between NavigationService and the page's
 * own Navigation, depending on which one currently holds pages.
 */
using PrineRo.Components;
using PrineRo.ViewModels;
using OblaVo;
using OblaVo.DependencyServices;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace PrineRo.Popup
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorPopup : PopupPage
    {
        /// <summary>
        /// Number of pages to pop on OK; 4 instead resets the app shell, and a value equal to
        /// Common.errorType.crash pops to the root.
        /// </summary>
        public int countpages;
        public enum OKCancelButtons { OKButton, OKCancelButton }
        public ErrorPopup(string ErrorMessage, OKCancelButtons buttons) : this(ErrorMessage, 0)
        {
        }
        public ErrorPopup(string ErrorMessage) : this(ErrorMessage, 0)
        {
        }
        /// <summary>
        /// Sets only the header, so no message view model is bound.
        /// </summary>
        public ErrorPopup()
        {
            InitializeComponent();
            card.HeaderText = FHttpClient.AppState.AppState.BankName;
        }
        public ErrorPopup(string ErrorMessage, int Count)
        {
            InitializeComponent();
            card.HeaderText = FHttpClient.AppState.AppState.BankName;
            InitializeScreen(ErrorMessage);
            countpages = Count;
        }
        private void InitializeScreen(string ErrorMessage)
        {
            BindingContext = new ErrorViewModel(ErrorMessage);

        }
        private async void Ok_Clicked(object sender, EventArgs e)
        {
            List<Page> p1 = this.Navigation.NavigationStack.ToList();
            // Navigation is skipped entirely when neither stack has pages, and only the popups are
            // closed.
            if (NavigationService.pagecount != 0 || this.Navigation.NavigationStack.Count() != 0)
            {
                var service = new NavigationService();
                if (countpages == (int)Common.errorType.crash)
                {
                    if (NavigationService.pagecount != 0 && this.Navigation.NavigationStack.Count() == 0)
                    {
                        await service.PoptoRootAsync();

                    }
                    else if (NavigationService.pagecount == 0 && this.Navigation.NavigationStack.Count() != 0)
                    {
                        this.Navigation.PopToRootAsync();

                    }
                }
                else
                {
                    // Replacing MainPage returns early, so the popup-closing loop below does not
                    // run.
                    if(countpages == 4)
                    {
                        Application.Current.MainPage = new AppShell();
                        return;
                    }
                    for (int i = 0; i < countpages; i++)
                    {
                        // Each pass re-checks both stacks, because a pop can empty one of them.
                        if (NavigationService.pagecount != 0 && this.Navigation.NavigationStack.Count() == 0)
                        {
                            await service.PopAsync();

                        }
                        else if (NavigationService.pagecount == 0 && this.Navigation.NavigationStack.Count() != 0)
                        {
                            await this.Navigation.PopAsync();

                        }
                        else
                        {
                            await this.Navigation.PopAsync();
                        }
                    }
                }

            }
            if (Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count != 0)
            {
                // Count is re-read on each pass as pops shrink it. With two popups open, both are
                // popped and the loop stops at i=2.
                for (int i = 0; i <= Rg.Plugins.Popup.Services.PopupNavigation.Instance.PopupStack.Count; i++)
                    await PopupNavigation.Instance.PopAsync();
            }
        }
    }
}
