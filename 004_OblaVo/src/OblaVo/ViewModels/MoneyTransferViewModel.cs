/*
 * Holds the details of a finished transfer for a result screen and offers commands to open a
 * receipt or go home. The constructor masks the beneficiary account number with MaskAccountNumber
 * before storing it, so both the field and the receipt popup opened by View get only the masked
 * form. BackHomeCommand first pops every popup, then calls NavigationService.PageStack when
 * redirectedFrom is "loan", and otherwise replaces the main page with a new AppShell.
 */
using PrineRo.Helpers;
using PrineRo.Views;
using PrineRo.FHttpClient.AppState;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;
using OblaVo.Popup;
using OblaVo.Views.OnlineRegistration;

namespace OblaVo.ViewModels
{
    class MoneyTransferViewModel : BaseViewModel
    {
        public string BeneficaryName;
        public string FromAccNumber;
        public string BeneficaryAccNo;
        public string Ammount;
        public string Remarks;
        public string Mmidee;
        public string BenIfscCode;
        public string MobileNo;
        public string trxType;
        public string Prn;
        string redirectedFrom;
        public Command View { get; set; }
        public Command BackHomeCommand { get; set; }
        public Command BackTranHomeCommand { get; set; }
        // The receipt's "Save Beneficiary" button binds this: the command is TransferPageViewModel's.
        public Command SaveBeneficaryCommand => saveBeneficary ?? (saveBeneficary = new TransferPageViewModel(false).SaveBeneficaryCommand);
        Command saveBeneficary;

        public MoneyTransferViewModel(string FromAccNo, string BenName, string BenAccNo, string Amount, string transactionType, string IFSC, string Remark, string RRN, string RedirectedFrom)
        {
            FromAccNumber = FromAccNo;
            BeneficaryName = BenName;
            // The unmasked number is not kept: "1234567890" is stored as "******7890".
            var BeneAccountNum = MaskAccountNumber(BenAccNo);
            BeneficaryAccNo = BeneAccountNum;
            Ammount = Amount;
            trxType = transactionType;
            BenIfscCode = IFSC;
            Remarks = Remark;
            Prn = RRN;
            redirectedFrom = RedirectedFrom;
            View = new Command(onViewReceipt_ClickedCommand);
            BackHomeCommand = new Command(OnBackHomeCommandClicked);
        }


        private async void onViewReceipt_ClickedCommand(object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            // The receipt receives the already-masked beneficiary account, and RRN is not among
            // its arguments.
            await PopupNavigation.Instance.PushAsync(new MoneyTransferReceipt(FromAccNumber, BeneficaryName, BeneficaryAccNo, Ammount, trxType, BenIfscCode, Remarks, redirectedFrom));
        }

        public static string MaskAccountNumber(string accountNumber)
        {
            // Null, empty or values of up to four characters come back unchanged; "1234" stays
            // "1234".
            if (string.IsNullOrEmpty(accountNumber) || accountNumber.Length <= 4)
            {
                return accountNumber;
            }

            // Create a string with the masked portion (for account numbers with more than 4 digits)
            string maskedPart = new string('*', accountNumber.Length - 4);

            // Concatenate the masked part with the last 4 digits of the account number
            string maskedAccountNumber = maskedPart + accountNumber.Substring(accountNumber.Length - 4);

            return maskedAccountNumber;
        }

        private async void OnBackHomeCommandClicked(object obj)
        {
            
               
                 // Pops one popup at a time until the popup stack is empty, so the page below is
                 // showing before navigation happens.
                 if (PopupNavigation.Instance.PopupStack.Count != 0)
                    {
                        while (PopupNavigation.Instance.PopupStack.Count > 0)
                        {
                            await PopupNavigation.Instance.PopAsync();
                        }
                    }
                    try
                    {
                        // The comparison is exact and case-sensitive, so "Loan" takes the AppShell
                        // path.
                        if (redirectedFrom == "loan")
                        {
                    await NavigationService.PageStack();
                }
                else
                        {
                        App.Current.MainPage = new AppShell();
                     }
                    }

                    catch (Exception)
                    {
                     }          
        }
     }
}
