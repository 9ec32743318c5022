/*
 * Backs a form for moving money between the customer's own accounts, with variants that send an
 * amount toward a repay account. The constructor takes the source account, its balance, the
 * account type, a preset amount, a repay account and a mode string, then wires three proceed
 * commands and a balance check. Each proceed command checks fields in a fixed order and stops at
 * the first failure, raising an error flag and text that the view binds to. When every check
 * passes, it pushes a review page that carries the entered values onward. The balance check calls
 * a balance enquiry and shows the result formatted by erl, and GetOwnAccounOtherThanTDA fills a
 * static list of the customer's other accounts.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient.AppState;
using PrineRo.FHttpClient;
using PrineRo.Helpers;
using PrineRo.Popup;
using OblaVo.Globals;
using OblaVo.Views.Transfer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Xamarin.Forms;
using Rg.Plugins.Popup.Services;
using Rg.Plugins.Popup.Pages;

namespace OblaVo.ViewModels
{
    internal class OwnAccountFundTransferViewModel : BaseViewModel
    {

        /// <summary>
        /// Backing fields for BenAccNo, Amt, Remarks and BenName. Amt is the amount checked by
        /// onProceedClickedCommand, while Amt1 serves the FD and loan commands.
        /// </summary>
        string _benaccno, _amt, _remarks, _benname;

        /// <summary>
        /// Holds the last raw reply and the parsed balance from CheckBalanceClicked. Each balance
        /// request overwrites them.
        /// </summary>
        public FResponse fresponse;
        public AccountBalanceDto balanceresponse;
        public bool _benepickerenable;

        public bool _remarkserror;

        public bool _amounterror;
        public bool _amount1error;

        public bool _benaccnohaserror;

        public bool _accounterror;

        public bool _benhaserror;

        public string _benepicker;
        /// <summary>
        /// Error texts start as a single space rather than null. Each validation failure sets the
        /// matching text together with its flag.
        /// </summary>
        public string _benepickererrortext = " ";
        public string _benhaserrortext = " ";
        public string _benaccnohaserrortext = " ";
        public string _amounterrortext =" ";
        public string _amount1errortext = " ";
        public string _remarkserrortext =" ";
       
        /// <summary>
        /// accno is the source account that onProceedClickedCommand hands to
        /// ReviewTransferOwnAccount. TotalBal is passed to every review page, and TotalBal1 is the
        /// copy that onProceedLoanClickedCommand turns into the outstanding limit.
        /// </summary>
        public String accno;
        public String TotalBal;
        public String TotalBal1;
        private bool _checkregisterdpayee;
        private string _amt1;
        private bool _buttonstack;
        private bool _displaysalstack;
        private string _accountno;
        private string _totalbalance;
       
        private bool _proceedbtnenable;
       
        private string _TPIN;

        private string _TPINErrorText;

        private bool _TPINError;

        string _RepayAccount, _RepayAccountErrorText;

        public bool BenePickerEnable
        {
            get
            {
                return _benepickerenable;
            }
            set
            {
                SetProperty(ref _benepickerenable, value);
            }
        }
        public string BenePickerErrorText
        {
            get
            {
                return _benepickererrortext;
            }
            set
            {
                SetProperty(ref _benepickererrortext, value);
            }
        }
        public string BenHasErrorText
        {
            get
            {
                return _benhaserrortext;
            }
            set
            {
                SetProperty(ref _benhaserrortext, value);
            }
        }

        public string BenAccNoHasErrorText
        {
            get
            {
                return _benaccnohaserrortext;
            }
            set
            {
                SetProperty(ref _benaccnohaserrortext, value);
            }
        }

        public string AmountErrorText
        {
            get
            {
                return _amounterrortext;
            }
            set
            {
                SetProperty(ref _amounterrortext, value);
            }
        }
        public string Amount1ErrorText
        {
            get
            {
                return _amount1errortext;
            }
            set
            {
                SetProperty(ref _amount1errortext, value);
            }
        }
        public string RemarksErrorText
        {
            get
            {
                return _remarkserrortext;
            }
            set
            {
                SetProperty(ref _remarkserrortext, value);
            }
        }

        public bool RemarksError
        {
            get
            {
                return _remarkserror;
            }
            set
            {
                SetProperty(ref _remarkserror, value);
            }
        }

        public bool AmountError
        {
            get
            {
                return _amounterror;
            }
            set
            {
                SetProperty(ref _amounterror, value);
            }
        }
        public bool Amount1Error
        {
            get
            {
                return _amount1error;
            }
            set
            {
                SetProperty(ref _amount1error, value);
            }
        }

        public bool BenAccNoHasError
        {
            get
            {
                return _benaccnohaserror;
            }
            set
            {
                SetProperty(ref _benaccnohaserror, value);
            }
        }

        public bool Accounterror
        {
            get
            {
                return _accounterror;
            }
            set
            {
                SetProperty(ref _accounterror, value);
            }
        }

        public bool BenHasError
        {
            get
            {
                return _benhaserror;
            }
            set
            {
                SetProperty(ref _benhaserror, value);
            }
        }
        public string BenePicker
        {
            get
            {
                return _benepicker;
            }
            set
            {
                SetProperty(ref _benepicker, value);
            }
        }


        public string BenAccNo
        {
            get
            {
                return _benaccno;
            }
            set
            {
                SetProperty(ref _benaccno, value);
            }
        }

        public bool CheckRegisterdPayee
        {
            get
            {
                return _checkregisterdpayee;
            }

            set
            {
                SetProperty(ref _checkregisterdpayee, value);
            }
        }
        public string BenName
        {
            get
            {
                return _benname;
            }

            set
            {
                SetProperty(ref _benname, value);
            }
        }
        public string Amt
        {
            get
            {
                return _amt;
            }

            set
            {
                SetProperty(ref _amt, value);
            }
        }
        public string Amt1
        {
            get
            {
                return _amt1;
            }

            set
            {
                SetProperty(ref _amt1, value);
            }
        }
        /// <summary>
        /// ButtonStack and DisplayBalStack are switched together. The constructor shows the button
        /// and hides the balance, a successful CheckBalanceClicked swaps them, and a
        /// RestClientException swaps them back.
        /// </summary>
        public bool ButtonStack
        {
            get
            {
                return _buttonstack;
            }

            set
            {
                SetProperty(ref _buttonstack, value);
            }
        }
        public bool DisplayBalStack
        {
            get
            {
                return _displaysalstack;
            }

            set
            {
                SetProperty(ref _displaysalstack, value);
            }
        }
        public string PrimaryAccountNumber
        {
            get
            {
                return _accountno;
            }

            set
            {
                SetProperty(ref _accountno, value);
            }
        }
        /// <summary>
        /// Starts as the raw balance text from the constructor and is replaced by erl's formatted
        /// text after a successful balance check.
        /// </summary>
        public string TotalBalanceLabel
        {
            get
            {
                return _totalbalance;
            }

            set
            {
                SetProperty(ref _totalbalance, value);
            }
        }
        public string Remarks
        {
            get
            {
                return _remarks;
            }

            set
            {
                SetProperty(ref _remarks, value);
            }
        }


        /// <summary>
        /// The constructor binds each of these to its private handler below.
        /// </summary>
        public Command onProceed { get; set; }
        public Command onProceedFD { get; set; }
        public Command onProceedLoan { get; set; }


        public bool ProceedBtnEnable
        {
            get
            {
                return _proceedbtnenable;
            }
            set
            {
                SetProperty(ref _proceedbtnenable, value);
            }
        }
     
        public string TPIN
        {
            get
            {
                return _TPIN;
            }
            set
            {
                SetProperty(ref _TPIN, value);
            }
        }
        public string TPINErrorText
        {
            get
            {
                return _TPINErrorText;
            }
            set
            {
                SetProperty(ref _TPINErrorText, value);
            }
        }

        public bool TPINError
        {
            get
            {
                return _TPINError;
            }
            set
            {
                SetProperty(ref _TPINError, value);
            }
        }
        /// <summary>
        /// Prefilled from the constructor's repayaccount argument. The FD and loan commands require
        /// it to be non-empty but check nothing about its format.
        /// </summary>
        public string RepayAccount
        {
            get
            {
                return _RepayAccount;
            }

            set
            {
                SetProperty(ref _RepayAccount, value);
            }
        }
        public string RepayAccountErrorText
        {
            get
            {
                return _RepayAccountErrorText;
            }
            set
            {
                SetProperty(ref _RepayAccountErrorText, value);
            }
        }

        public bool RepayAccountError
        {
            get
            {
                return _RepayAccountError;
            }
            set
            {
                SetProperty(ref _RepayAccountError, value);
            }
        }
        public string RepayAmount
        {
            get
            {
                return _RepayAmount;
            }

            set
            {
                SetProperty(ref _RepayAmount, value);
            }
        }
        public string RepayAmountErrorText
        {
            get
            {
                return _RepayAmountErrorText;
            }
            set
            {
                SetProperty(ref _RepayAmountErrorText, value);
            }
        }

        public bool RepayAmountError
        {
            get
            {
                return _RepayAmountError;
            }
            set
            {
                SetProperty(ref _RepayAmountError, value);
            }
        }
        string _RepayAmount, _RepayAmountErrorText;
        private bool _RepayAmountError, _RepayAccountError;
        /// <summary>
        /// Acctype is passed through unchanged to every review page. Transf decides, in
        /// onProceedLoanClickedCommand, whether the repay-amount format checks apply and which
        /// review page opens. It matches only the exact lowercase text "loan".
        /// </summary>
        public string Acctype;
        private string Transf;
        public Command CheckBalanceCommand { get; set; }

        /// <summary>
        /// Amt1 is prefilled with TransferAmount, so the FD and loan commands can proceed on that
        /// amount without user entry. PrimaryAccountNumber, the account that CheckBalanceClicked
        /// queries, is set to the same value as accno.
        /// </summary>
        public OwnAccountFundTransferViewModel(string accountnumber, string TotalBalance, string AccType, string TransferAmount,string repayaccount,string transferfrom)
        {
            ButtonStack = true;
            DisplayBalStack = false;
            accno = accountnumber;
            TotalBal = TotalBalance;
            TotalBal1= TotalBalance;
            RepayAccount = repayaccount;
            Amt1 = TransferAmount;
            Transf = transferfrom;
            Acctype = AccType;
            // CreditAccountNumber is static and shared by every instance, and each construction
            // replaces it with a fresh empty list. A new view model therefore sees no credit
            // accounts until GetOwnAccounOtherThanTDA fills the list.
            CreditAccountNumber = new List<string>();
            onProceed = new Command(onProceedClickedCommand);
            onProceedFD = new Command(onProceedFdClickedCommand);
            onProceedLoan = new Command(onProceedLoanClickedCommand);
            CheckBalanceCommand = new Command(CheckBalanceClicked);
            PrimaryAccountNumber = accountnumber;
            TotalBalanceLabel = TotalBalance;
        }

        /// <summary>
        /// Validates the picked account, the repay account, Amt1 and the remarks, in that order,
        /// stopping at the first failure. It then opens ReviewTransferLoanRepay with Amt1 as the
        /// amount. Unlike the loan command, it does no RepayAmount or outstanding-balance check.
        /// </summary>
        private async void onProceedFdClickedCommand(object obj)
        {
            try
            {

                if (string.IsNullOrEmpty(BenePicker))
                {
                    Accounterror = false;
                    // Setting the flag to false before true makes it change value even when it was
                    // already true, so a repeated failure still produces a change for the bound
                    // view. The same pair recurs before every error below.
                    Accounterror = true;
                    BenePickerErrorText = "Please select an Account";
                    return;
                }
                if (String.IsNullOrEmpty(RepayAccount))
                {
                    RepayAccountError = false;
                    RepayAccountError = true;
                    RepayAccountErrorText = "Please enter repay account number.";
                    return;
                }

                if (String.IsNullOrEmpty(Amt1))
                {
                    Amount1Error = false;
                    Amount1Error = true;
                    Amount1ErrorText = "Please enter Amount";
                    return;
                }
                // The first pattern allows digits with an optional one- or two-digit fraction. The
                // second allows at most 13 characters drawn from digits and dots, so together they
                // cap the length. For example, 1500.50 passes, 1500.505 fails the first pattern,
                // and a 14-digit number fails the second.
                if (!Regex.IsMatch(Amt1.Trim(), @"^[0-9]*(|\.[0-9]{2}|\.[0-9]{1})$") || !Regex.IsMatch(Amt1.Trim(), @"^[0.1-9]{0,13}$"))
                {
                    {
                        Amount1Error = false;
                        Amount1Error = true;
                        Amount1ErrorText = "Please enter valid amount";
                        return;
                    }
                }
                // An input such as .5 passes both patterns above because the integer part may be
                // empty, so a leading dot is rejected here.
                if (Amt1.ToString().StartsWith('.') || Amt1.ToString().StartsWith(','))
                {
                    Amount1Error = false;
                    Amount1Error = true;
                    Amount1ErrorText = "Please enter valid amount";
                    return;
                }
                if (Convert.ToDouble(Amt1) < (0.1))
                {
                    Amount1Error = false;
                    Amount1Error = true;
                    Amount1ErrorText = "Please enter valid amount";
                    return;
                }
                // This is the last format gate on the amount. Its pattern is anchored only at the
                // end and also admits groups separated by a comma and a space. A failure shows the
                // same message as the amount checks above.
                if (!Regex.IsMatch(Amt1.Trim(), @"((^|, )([0.1-9]\d{0,12}(|\.\d{2})|[0.1-9]{0,13}))+$"))
                {
                    Amount1Error = false;
                    Amount1Error = true;
                    Amount1ErrorText = "Please enter valid amount";
                    return;
                }
                // A remark must be non-empty and free of the five listed punctuation marks. It
                // must contain only ASCII letters, digits and spaces, and must not be all spaces.
                // For example, "rent June" passes, "rent#1" fails the punctuation check, and "   "
                // fails the last check.
                if (String.IsNullOrEmpty(Remarks))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Please enter remarks";
                    return;
                }
                if (Remarks.Contains(".") || Remarks.Contains(",") || Remarks.Contains("&") || Remarks.Contains("!") || Remarks.Contains("#"))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Remark should not contain any special character.";
                    return;
                }
                // The second test rejects a remark made only of spaces, which the character-class
                // pattern alone would accept.
                if (!Regex.IsMatch(Remarks, @"^[a-zA-Z0-9\ ]*$") || Regex.IsMatch(Remarks, @"^[\ ]*$"))

                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Remarks should not contain any special character.";
                    return;
                }

                // TPIN is passed along exactly as bound. No command in this class validates it or
                // sets TPINError.
                await NavigationService.PushAsync(new ReviewTransferLoanRepay(BenePicker, RepayAccount, Amt1, Remarks, TotalBal, Acctype, TPIN));
            }
            catch (Exception ex)
            {
                // Any exception ends the command here with nothing shown, and the error flags stay
                // as they were.
                ex.ToString();
            }


        }

        /// <summary>
        /// Each entry has the form: account number, three spaces, then the account type in
        /// parentheses.
        /// </summary>
        public static List<string> CreditAccountNumber { get; set; }
        /// <summary>
        /// Fetches the customer's accounts by mobile number and customer number. It lists each
        /// account except the selected one and those of type TDA. For example, with accounts A
        /// (SBA), B (TDA) and C, and C selected, the list becomes just "A   (SBA)". The list is the
        /// only result; the method returns an empty string.
        /// </summary>
        public async Task<string> GetOwnAccounOtherThanTDA(string selectedAccountNumber)
        {
            try
            {
                UserDialogs.Instance.ShowLoading(AppState.GlobalLoadingText);
                // The list is cleared before the request, so a failed call leaves an empty list
                // rather than entries kept from an earlier call.
                CreditAccountNumber.Clear();
                var request = new CbsGetAccountNoOnMobileRequest()
                {
                    MobileNo = AppState.Current.LoginResponse.MobileNo,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber,
                    
                };
                // A reply with Error.Code 0 still needs resultCode 0 in its JSON body before the
                // account list is used. Each failure branch below hides the loader and shows a
                // message in an ErrorPopup.
                ElveTro.Models.FResponse response = await new PrineRo.FHttpClient.RestClient().Invoke<CbsGetAccountNoOnMobileRequest, ElveTro.Models.FResponse>(request, HeaderGlobal.Headers, "N");

                if (response != null)
                {
                    if (response.Error != null)
                    {
                        if (response.Error.Code == 0)
                        {
                            var list = JsonConvert.DeserializeObject<CbsGetAccountNoOnMobileResponse>(response.Body);
                            if (list.ResponseStatus.resultCode == 0)
                            {
                                // The loader is hidden before the list is filled, because filling
                                // the list makes no further request.
                                UserDialogs.Instance.HideLoading();
                                if (list.accountList != null)
                                {
                                    foreach (var item in list.accountList)
                                    {
                                        // Both comparisons are exact and case-sensitive: the
                                        // account number against the selected one, and the type
                                        // against the text TDA.
                                        if (item.ResponseAccountNumber != selectedAccountNumber && item.AccountType != "TDA")
                                        {
                                            CreditAccountNumber.Add(item.ResponseAccountNumber + "   (" + item.AccountType + ")");
                                        }
                                    }

                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(list.ResponseStatus.Message), true);

                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message), true);
                        }

                        

                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message), true);
                        

                    }



                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.Error.Message), true);
                    

                }
            }
            catch (Exception ex)
            {
                // Any exception, including a failed deserialization, hides the loader and shows
                // the generic message, then falls through to the empty return.
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong), true);
                
            }
            
            return "";
        }


        /// <summary>
        /// Handles the loan repayment form and, when Transf is not "loan", a transfer that opens
        /// ReviewTransferOwnAccount instead. Checks run in this order: picked account, repay
        /// account, Amt1 format, RepayAmount presence, RepayAmount format (loan mode only),
        /// outstanding limit, and finally remarks.
        /// </summary>
        private async void onProceedLoanClickedCommand(object obj)
        {
            try
            {

                // The balance is negated, so a balance of -25000 becomes the limit 25000 that
                // RepayAmount is compared against below. With a RepayAmount of 30000, the
                // outstanding check then refuses the transfer.
                double TotBal = -1.0 * Convert.ToDouble(TotalBal1);

                if (string.IsNullOrEmpty(BenePicker))
                {
                    Accounterror = false;
                    Accounterror = true;
                    BenePickerErrorText = "Please select an Account";
                    return;
                }
                if (String.IsNullOrEmpty(RepayAccount))
                {
                    RepayAccountError = false;
                    RepayAccountError = true;
                    RepayAccountErrorText = "Please enter repay account number.";
                    return;
                }

                if (String.IsNullOrEmpty(Amt1))
                {
                    Amount1Error = false;
                    Amount1Error = true;
                    Amount1ErrorText = "Please enter Amount";
                    return;
                }
                if (!Regex.IsMatch(Amt1.Trim(), @"^[0-9]*(|\.[0-9]{2}|\.[0-9]{1})$") || !Regex.IsMatch(Amt1.Trim(), @"^[0.1-9]{0,13}$"))
                {
                    {
                        Amount1Error = false;
                        Amount1Error = true;
                        Amount1ErrorText = "Please enter valid amount";
                        return;
                    }
                }
                if (Amt1.ToString().StartsWith('.') || Amt1.ToString().StartsWith(','))
                {
                    Amount1Error = false;
                    Amount1Error = true;
                    Amount1ErrorText = "Please enter valid amount";
                    return;
                }
                if (Convert.ToDouble(Amt1) < (0.1))
                {
                    Amount1Error = false;
                    Amount1Error = true;
                    Amount1ErrorText = "Please enter valid amount";
                    return;
                }
                if (!Regex.IsMatch(Amt1.Trim(), @"((^|, )([0.1-9]\d{0,12}(|\.\d{2})|[0.1-9]{0,13}))+$"))
                {
                    Amount1Error = false;
                    Amount1Error = true;
                    Amount1ErrorText = "Please enter valid amount";
                    return;
                }

                // RepayAmount is required in every mode, even though the format checks after this
                // one only reject it when Transf is "loan".
                if (String.IsNullOrEmpty(RepayAmount))
                {
                    RepayAmountError = false;
                    RepayAmountError = true;
                    RepayAmountErrorText = "Please enter Amount";
                    return;
                }
                // In loan mode, RepayAmount gets the same digit, leading-dot, 0.1 floor and
                // end-anchored pattern checks as the other amounts, with its own flag and texts.
                if ((!String.IsNullOrEmpty(RepayAmount)) && (!Regex.IsMatch(RepayAmount.Trim(), @"^[0-9]*(|\.[0-9]{2}|\.[0-9]{1})$") || !Regex.IsMatch(Amt1.Trim(), @"^[0.1-9]{0,13}$")))
                {
                    if (Transf == "loan")
                    {
                        RepayAmountError = false;
                        RepayAmountError = true;
                        RepayAmountErrorText = "Please enter valid amount";
                        return;
                    }
                }
                if (!String.IsNullOrEmpty(RepayAmount))
                {
                    if (RepayAmount.ToString().StartsWith('.') || RepayAmount.ToString().StartsWith(','))
                    {
                        if (Transf == "loan")
                        {
                            RepayAmountError = false;
                            RepayAmountError = true;
                            RepayAmountErrorText = "Please enter valid amount";
                            return;
                        }
                    }
                }
                if (!String.IsNullOrEmpty(RepayAmount))
                {
                    // The conversion runs before the Transf test. A RepayAmount that cannot be
                    // parsed therefore throws in any mode and ends in the catch below without a
                    // message.
                    if ((Convert.ToDouble(RepayAmount) < (0.1)) && (Transf == "loan"))
                    {
                        RepayAmountError = false;
                        RepayAmountError = true;
                        RepayAmountErrorText = "Please enter valid amount";
                        return;
                    }
                }
                if (!String.IsNullOrEmpty(RepayAmount))
                {
                    if (!Regex.IsMatch(RepayAmount.Trim(), @"((^|, )([0.1-9]\d{0,12}(|\.\d{2})|[0.1-9]{0,13}))+$") && (Transf=="loan"))
                    {
                        RepayAmountError = false;
                        RepayAmountError = true;
                        RepayAmountErrorText = "Please enter valid amount";
                        return;
                    }
                }
                if (TotalBal1 != null && Convert.ToDouble(TotBal) < Convert.ToDouble(RepayAmount)) // null: the loan's balance is not known
                {
                    RepayAmountError = false;
                    RepayAmountError = true;
                    RepayAmountErrorText = "Repayment amount cannot be more than outstanding amount.";
                    return;
                }
                if (String.IsNullOrEmpty(Remarks))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Please enter remarks";
                    return;
                }
                if (Remarks.Contains(".") || Remarks.Contains(",") || Remarks.Contains("&") || Remarks.Contains("!") || Remarks.Contains("#"))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Remark should not contain any special character.";
                    return;
                }
                if (!Regex.IsMatch(Remarks, @"^[a-zA-Z0-9\ ]*$") || Regex.IsMatch(Remarks, @"^[\ ]*$"))

                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Remarks should not contain any special character.";
                    return;
                }


                // Loan mode sends RepayAmount to ReviewTransferLoanRepay. Any other mode sends
                // Amt1 to ReviewTransferOwnAccount, with BenePicker and RepayAccount in the
                // positions where onProceedClickedCommand passes accno and the chosen destination.
                if (Transf == "loan")
                {
                    await NavigationService.PushAsync(new ReviewTransferLoanRepay(BenePicker, RepayAccount, RepayAmount, Remarks, TotalBal, Acctype, TPIN));
                }
                else
                {
                    await NavigationService.PushAsync(new ReviewTransferOwnAccount(BenePicker, RepayAccount, Amt1, Remarks, TotalBal, Acctype, TPIN));
                }
                
                
                
            }
            catch (Exception ex)
            {
                ex.ToString();
            }


        }

        /// <summary>
        /// Queries the balance of PrimaryAccountNumber and, on success, hides the check button and
        /// shows the balance formatted by erl. The loader shown first is hidden at the end whether
        /// the call succeeds, fails or throws. The catch blocks also hide it before their alerts.
        /// </summary>
        private async void CheckBalanceClicked(object obj)
        {

            UserDialogs.Instance.ShowLoading(AppState.GlobalLoadingText);

            try
            {
                var request = new ElveTro.Models.FSwitchBalanceEnqRequest()
                {
                    AccountNumber = PrimaryAccountNumber,
                    CustNo = AppState.Current.LoginResponse.CustomerNumber

                };




                fresponse = await new PrineRo.FHttpClient.RestClient().Invoke<ElveTro.Models.FSwitchBalanceEnqRequest, FResponse>(request, HeaderGlobal.Headers, "N");

                // A nonzero Error.Code shows the server's message, or the generic message when
                // that text is empty. The button and balance stacks stay as they were.
                if (fresponse.Error.Code == 0)
                {

                    balanceresponse = JsonConvert.DeserializeObject<AccountBalanceDto>(fresponse.Body);
                    // A null parse result leaves the button visible and the balance hidden, and
                    // shows no alert.
                    if (balanceresponse != null)
                    {
                        ButtonStack = false;
                        DisplayBalStack = true;
                        // Only the label changes here. TotalBal and TotalBal1, which the proceed
                        // commands use, keep their constructor values.
                        TotalBalanceLabel = erl(balanceresponse.TotalBalance.ToString());

                    }



                }
                else
                {
                    if (fresponse.Error.Message == "")
                    {
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                    else
                    {
                        await AlertService.ShowErrorAlert(fresponse.Error.Message);
                    }

                }



            }
            catch (RestClientException ex)
            {
                // A transport failure restores the check button and hides the balance, undoing any
                // swap made by an earlier successful check.
                UserDialogs.Instance.HideLoading();
                ButtonStack = true;
                DisplayBalStack = false;
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);

            }

            catch (Exception ex)
            {
                // Any other exception leaves the stacks unchanged and shows only the generic
                // alert.
                UserDialogs.Instance.HideLoading();  
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);

            }

            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Validates the own-account form (picked destination, Amt and remarks). It then opens
        /// ReviewTransferOwnAccount from accno to the account held in
        /// OwnAccountFundTransferScreen.toOwnAccNo. BenePicker is only checked for being non-empty
        /// and is not itself sent.
        /// </summary>
        private async void onProceedClickedCommand(object obj)
        {

            // The stored time of the previous action is passed to TSession.sessionTimeOut before
            // it is reset to now; swapping these two lines would pass the current time instead.
            // This step runs outside the try, so the handler below does not catch its exceptions.
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            try
            {
                if (string.IsNullOrEmpty(BenePicker))
                {
                    Accounterror = false;
                    Accounterror = true;
                    BenePickerErrorText = "Please select an Account";
                    return;
                }
                // Amt goes through the same digit, leading-dot, 0.1 floor and end-anchored pattern
                // checks as Amt1 in the other commands, with its own flag and texts.
                if (String.IsNullOrEmpty(Amt))
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please Fill  Amount";
                    return;
                }
                if (!Regex.IsMatch(Amt.Trim(), @"^[0-9]*(|\.[0-9]{2}|\.[0-9]{1})$") || !Regex.IsMatch(Amt.Trim(), @"^[0.1-9]{0,13}$"))
                {
                    {
                        AmountError = false;
                        AmountError = true;
                        AmountErrorText = "Please enter valid amount";
                        return;
                    }
                }
                if (Amt.ToString().StartsWith('.') || Amt.ToString().StartsWith(','))
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please enter valid amount";
                    return;
                }
                if (Convert.ToDouble(Amt) < (0.1))
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please enter valid amount";
                    return;
                }
                if (!Regex.IsMatch(Amt.Trim(), @"((^|, )([0.1-9]\d{0,12}(|\.\d{2})|[0.1-9]{0,13}))+$"))
                {
                    AmountError = false;
                    AmountError = true;
                    AmountErrorText = "Please enter valid amount";
                    return;
                }
                if (String.IsNullOrEmpty(Remarks))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Please enter remarks";
                    return;
                }
                if (Remarks.Contains(".") || Remarks.Contains(",") || Remarks.Contains("&") || Remarks.Contains("!") || Remarks.Contains("#"))
                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Remark should not contain any special character.";
                    return;
                }
                if (!Regex.IsMatch(Remarks, @"^[a-zA-Z0-9\ ]*$") || Regex.IsMatch(Remarks, @"^[\ ]*$"))

                {
                    RemarksError = false;
                    RemarksError = true;
                    RemarksErrorText = "Remarks should not contain any special character.";
                    return;
                }

                 // The destination is read from a static field of the screen at the moment of
                 // navigation, so it must be set before this command runs.
                 await NavigationService.PushAsync(new ReviewTransferOwnAccount(accno, OwnAccountFundTransferScreen.toOwnAccNo, Amt, Remarks, TotalBal, Acctype, TPIN));
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
          

        }

        /// <summary>
        /// Formats an amount string as currency in the hi-IN culture. The text is parsed with the
        /// invariant culture, so it must use a dot as the decimal separator. For example,
        /// "1234567.5" becomes ₹12,34,567.50 with Indian digit grouping. If parsing fails, the raw
        /// text is returned behind a ₹ sign, so "abc" becomes "₹abc".
        /// </summary>
        internal static string erl(string fare)
        {
            string FormattedFare;
            try
            {
                decimal fare1 = decimal.Parse(fare, CultureInfo.InvariantCulture);
                FormattedFare = string.Format(new System.Globalization.CultureInfo("hi-IN"), "{0:c}", fare1);
            }
            catch (Exception ex)
            {
                FormattedFare = "₹" + fare.ToString();
                ex.ToString();
            }


            return FormattedFare;
        }

    }
}
