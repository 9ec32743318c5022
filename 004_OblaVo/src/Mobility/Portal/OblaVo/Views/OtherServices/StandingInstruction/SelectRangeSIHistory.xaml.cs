/*
 * Lets the user choose a standing-instruction history range: an account, a status and start and
 * end dates, backed by a view model the page creates itself. The constructor binds that view model
 * and fills the status picker with a single "All" entry. Each time the page appears, the account
 * list is reloaded and the dates reset to today and tomorrow.
 */
using PrineRo.Views;
using PrineRo.Components;
using iText.Layout;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;
using Xamarin.CommunityToolkit.Extensions;
using OblaVo.Models;
using System.Collections.Generic;
using OblaVo.Views.OtherServices.StandingInstruction;

namespace OblaVo.Views.OtherServices.StandingInstruction
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectRangeSIHistory : ContentPage
    {
        /// <summary>
        /// Created once per page instance, so its state survives the page being hidden and shown
        /// again.
        /// </summary>
        StandingInstructionViewModel sivm = new StandingInstructionViewModel();
        public SelectRangeSIHistory()
        {
            InitializeComponent();
            InitializeScreen();
            List<string> list = new List<string>()
            {
                "All"
            };
            statuslist.ItemsSource = list;
            statuslist.SelectedIndex = 1;
            statuslist.SelectedValue = "All";
        }

        private void InitializeScreen()
        {
            BindingContext = sivm;
        }

        private void backbutton_Clicked(object sender, EventArgs e)
        {
            this.Navigation.PopAsync();
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            accountlist.ItemsSource = sivm.AccountsourceList_Data;
            // In a custom format "/" is the culture's date separator, so cultures using '-' are
            // normalised back to slashes.
            string date = DateTime.Now.Date.ToString("dd/MM/yyyy").Replace('-', '/');
            // Adding one day gives a default range from today through tomorrow.
            string end_date = DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-', '/');
            startdate.EntryText = date;
            enddate.EntryText = end_date;
        }
    }
}
