/*
 * Sets up a screen for picking a range of standing instructions to view. It binds one view model,
 * fills the status picker with three fixed choices, and, each time the page appears, loads
 * accounts and resets both date entries to today and tomorrow.
 */
using OblaVo.ViewModels;
using System;
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.StandingInstruction
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectRangeVIewSIScreen : ContentPage
    {
        /// <summary>
        /// The one view model that serves as the binding context and supplies the account list.
        /// </summary>
        OblaVo.ViewModels.StandingInstructionViewModel sivm = new OblaVo.ViewModels.StandingInstructionViewModel();
        public SelectRangeVIewSIScreen()
        {
            InitializeComponent();
            InitializeScreen();
            List<string> status = new List<string>();
            status.Add("Active");
            status.Add("Cancel");
            status.Add("All");
            statuslist.ItemsSource = status;
            
        }
        void InitializeScreen()
        {
            this.BindingContext = sivm;
        }

        void backbutton_Clicked(System.Object sender, System.EventArgs e)
        {
            Navigation.PopAsync();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            accountlist.ItemsSource = sivm.AccountsourceList_Data;
            // The "/" in the format takes the culture's date separator, so any '-' is swapped back
            // to '/'.
            string startDate = Convert.ToString(DateTime.Now.Date.ToString("dd/MM/yyyy").Replace('-', '/'));
            // The end date defaults to one day after the start.
            string endDate = Convert.ToString(DateTime.Now.Date.AddDays(1).ToString("dd/MM/yyyy").Replace('-','/'));
            startdate.EntryText = startDate;
            enddate.EntryText = endDate;
        }
    }
}
