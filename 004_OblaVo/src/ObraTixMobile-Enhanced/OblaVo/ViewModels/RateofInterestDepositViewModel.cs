/*
 * Opens four fixed pages of the bank's public website for deposit and account rates, one for each
 * account type. Each command hands its page to Device.OpenUri, which opens it outside the app. Any
 * exception from that call is rethrown unchanged.
 */
using System;
using Acr.UserDialogs;
using PrineRo.Views;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    class RateofInterestDepositViewModel : BaseViewModel
    {
        private readonly RateOfIntrestDeposit screen;
        public Command CurrentaccountOnClick { get; }
        public Command SavingaccountOnClick { get; }
        public Command RecurringOnClick { get; }
        public Command FixeddepositOnClick { get; }
        /// <summary>
        /// The four commands are created once in the constructor, and their properties have getters
        /// only.
        /// </summary>
        public RateofInterestDepositViewModel(RateOfIntrestDeposit screen)
        {
            this.screen = screen;
            CurrentaccountOnClick = new Command(OnClickCurrentaccount);
            SavingaccountOnClick = new Command(OnClickSavingsaccount);
            RecurringOnClick = new Command(OnClickRecurring);
            FixeddepositOnClick = new Command(OnClickFixeddeposit);
        }


        private async void OnClickCurrentaccount(object obj)
        {
            try
            {
                // The page address is fixed in the code, and the screen field plays no part in
                // choosing it.
                Device.OpenUri(new Uri("http://bank.example/aspl/index.aspx?page=current_account&id=2&subid=ca"));

            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private async void OnClickSavingsaccount(object obj)
        {
            try
            {
                Device.OpenUri(new Uri("http://bank.example/aspl/index.aspx?page=saving_account&id=2&subid=sa"));


            }
            catch (Exception ex)
            {
                throw;
            }
        }
     
        private async void OnClickRecurring(object obj)
        {
            try
            {
                Device.OpenUri(new Uri("http://bank.example/aspl/index.aspx?page=recurring_deposit&id=2&subid=rd"));
            }
            catch (Exception ex)
            {
                throw;
            }
        }

        private async void OnClickFixeddeposit(object obj)
        {
            try
            {
                // The fixed-deposit command uses a separate page rather than a query on the shared
                // index page.
                Device.OpenUri(new Uri("http://bank.example/aspl/FixedDeposit.aspx"));


            }
            catch (Exception ex)
            {
                throw;
            }
        }
    }
}
