/*
 * Lets the user filter standing instructions by status and open one of them. Choosing an option in
 * accountlist makes the view model reload its list for that status, and the page then rebinds
 * statement_list to the result. Selecting a row passes that row's SINO to the view model.
 */
using System;
using System.Collections.Generic;
using ElveTro.Models;
using OblaVo.ViewModels;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.StandingInstruction
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ViewInstructionScreen : ContentPage
    {
        LoanviewViewModel loanview = new LoanviewViewModel();
        /// <summary>
        /// Serves as the page's binding context and supplies the SICustomerlist that statement_list
        /// is rebound to.
        /// </summary>
        StandingInstructionViewModel sivm = new StandingInstructionViewModel();


        List <string> instructions = new List<string>();
        public ViewInstructionScreen()
        {
            InitializeComponent();
            this.BindingContext = sivm;
            // The order of these adds is the order the options appear in accountlist.
            instructions.Add("Both");
            instructions.Add("Deleted");
            instructions.Add("Active");
            accountlist.ItemsSource = instructions;
        }

        private void backbutton_Clicked(object sender, EventArgs e)
        {

            Navigation.PopAsync();


        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
        }
        
        private void statement_list_ItemSelected(object sender, SelectedItemChangedEventArgs e)
        {
            // A cleared selection or an item of another type yields null and is ignored.
            var item = e.SelectedItem as SICustomerlist;
            if (item == null)
                return;
            sivm.ViewCommandClicked(item.SINO);
        }



        /// <summary>
        /// Maps each option to a status code (Both to "B", Deleted to "N", Active to "Y") and waits
        /// for the load before rebinding.
        /// </summary>
        async void accountlist_SelectedIndexchanged(System.Object sender, System.EventArgs e)
        {
            if(accountlist.SelectedValue == "Both")
            {
                await sivm.onProceedViewSIBasedonselection("B");
                // Detaching the source and clearing the selection before reattaching makes the
                // list show the reloaded items with no stale selection.
                statement_list.ItemsSource = null;
                statement_list.SelectedItem = null;
                statement_list.ItemsSource = sivm.SICustomerlist;
            } else if (accountlist.SelectedValue == "Deleted")
            {
                await sivm.onProceedViewSIBasedonselection("N");
                statement_list.ItemsSource = null;
                statement_list.SelectedItem = null;
                statement_list.ItemsSource = sivm.SICustomerlist;
            } else if (accountlist.SelectedValue == "Active")
            {
                await sivm.onProceedViewSIBasedonselection("Y");
                statement_list.ItemsSource = null;
                statement_list.SelectedItem = null;
                statement_list.ItemsSource = sivm.SICustomerlist;
            }
        }


    }
}
