using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using System.Collections.Generic;

namespace OblaVo.ViewModels
{
    public partial class BBPSViewModel
    {
        // The customer's accounts to pay a bill from, as the login answered them.
        public void BindAccountNumber()
        {
            accountList_Data = new List<string>();
            foreach (FSwitchValidationAccountDetails accList in AppState.Current.LoginResponse.AccountDetailslst)
            {
                accountList_Data.Add(accList.PrdAcctId15Digit);
            }
            OnPropertyChanged(nameof(AccountsourceList_Data));
        }
    }
}
