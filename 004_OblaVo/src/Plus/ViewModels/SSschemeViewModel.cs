/*
 * Collects and validates enrolment details for the two schemes the code calls PMJJY (sent as
 * PMJBY) and PMSBY, and sends them to the server through RestClient, using
 * FSwitchSocialServiceInqRequest for both inquiry and enrolment. The constructor wires six
 * commands. Four of them send an INQUIRE request for the first account of the logged-in customer.
 * The other two, OnProceedPMJJY and OnProceedPMSBY, check the bound fields in a fixed order, ask
 * for confirmation and send an ADD request with the chosen debit account. Every server call reads
 * AppState.Current.LoginResponse, so a login must come first; each call shows a loading dialog and
 * hides it before a popup or navigation.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Popup;
using PrineRo.Views.OtherServicesNew;
using PrineRo.Views.OtherServicesNew.SocialSecurity;
using OblaVo.Views.OtherServicesNew.SocialSecurity;
using Rg.Plugins.Popup.Services;
using System;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// View model behind the scheme pages. It keeps only what the user typed, the error text and
    /// flag beside each field, and the codes and flags the requests need; each server response
    /// lives only inside the handler that received it.
    /// </summary>
    public class SSschemeViewModel : BaseViewModel
    {
        /// <summary>
        /// Runs OnClickPMBSYPageCommand, a PMSBY inquiry that opens the PMSBY page when the server
        /// answers with a non-zero code.
        /// </summary>
        public Command PMBSYPageCommand { get; }
        /// <summary>
        /// Runs OnClickPMJJYCommand, a PMJBY inquiry that opens PMJJBYAdd when the server answers
        /// with a non-zero code.
        /// </summary>
        public Command PMJJYCommand { get; }
        /// <summary>
        /// Runs OnClickPMBSYViewCommand, the same PMSBY inquiry, but a non-zero code only shows the
        /// server message in an error popup.
        /// </summary>
        public Command PMBSYViewCommand { get; }

       /// <summary>
       /// Runs OnClickPMJJYViewCommand, the PMJBY counterpart of PMBSYViewCommand, which reports
       /// the result without navigating.
       /// </summary>
       public Command PMJJYViewCommand { get; }
        /// <summary>
        /// Runs OnClickPMJJY: validate the PMJJY form, ask for confirmation, then send an ADD
        /// request.
        /// </summary>
        public Command OnProceedPMJJY { get; }
        /// <summary>
        /// Runs OnClickPMSBY, the PMSBY counterpart of OnProceedPMJJY, working on its own set of
        /// fields.
        /// </summary>
        public Command OnProceedPMSBY { get; }
        //PMJJY
        private string _Amount;
        /// <summary>
        /// Each PMJJY input below is a triple of value, error text and error flag, each set through
        /// SetProperty. Amount appears in the confirmation text but no check reads it and the ADD
        /// request has no field for it.
        /// </summary>
        public string Amount { get => _Amount; set => SetProperty(ref _Amount, value); }

        private string _AmountErrorText;
        public string AmountErrorText { get => _AmountErrorText; set => SetProperty(ref _AmountErrorText, value); }

        private bool _AmountHasError;
        public bool AmountHasError { get => _AmountHasError; set => SetProperty(ref _AmountHasError, value); }

        private string _NomineeName;
        public string NomineeName { get => _NomineeName; set => SetProperty(ref _NomineeName, value); }

        private string _NomineeNameErrorText;
        public string NomineeNameErrorText { get => _NomineeNameErrorText; set => SetProperty(ref _NomineeNameErrorText, value); }

        private bool _NomineeNameHasError;
        public bool NomineeNameHasError { get => _NomineeNameHasError; set => SetProperty(ref _NomineeNameHasError, value); }

        private string _CustName;
        public string CustName { get => _CustName; set => SetProperty(ref _CustName, value); }

        private string _CustNameErrorText;
        public string CustNameErrorText { get => _CustNameErrorText; set => SetProperty(ref _CustNameErrorText, value); }

        private bool _CustNameHasError;
        public bool CustNameHasError { get => _CustNameHasError; set => SetProperty(ref _CustNameHasError, value); }

        private string _NomineeRel;
        public string NomineeRel { get => _NomineeRel; set => SetProperty(ref _NomineeRel, value); }

        private string _NomineeRelErrorText;
        public string NomineeRelErrorText { get => _NomineeRelErrorText; set => SetProperty(ref _NomineeRelErrorText, value); }

        private bool _NomineeRelHasError;
        public bool NomineeRelHasError { get => _NomineeRelHasError; set => SetProperty(ref _NomineeRelHasError, value); }

        private string _NomineeAdd1;
        public string NomineeAdd1 { get => _NomineeAdd1; set => SetProperty(ref _NomineeAdd1, value); }

        private string _NomineeAdd1ErrorText;
        public string NomineeAdd1ErrorText { get => _NomineeAdd1ErrorText; set => SetProperty(ref _NomineeAdd1ErrorText, value); }

        private bool _NomineeAdd1HasError;
        public bool NomineeAdd1HasError { get => _NomineeAdd1HasError; set => SetProperty(ref _NomineeAdd1HasError, value); }

        private string _NomineeAdd2;
        public string NomineeAdd2 { get => _NomineeAdd2; set => SetProperty(ref _NomineeAdd2, value); }

        private string _NomineeAdd2ErrorText;
        public string NomineeAdd2ErrorText { get => _NomineeAdd2ErrorText; set => SetProperty(ref _NomineeAdd2ErrorText, value); }

        private bool _NomineeAdd2HasError;
        public bool NomineeAdd2HasError { get => _NomineeAdd2HasError; set => SetProperty(ref _NomineeAdd2HasError, value); }

        /// <summary>
        /// The guardian fields start as empty strings rather than null, so a request for a nominee
        /// who is not a minor carries an empty GuardianName instead of null.
        /// </summary>
        private string _Guardian = "";
        public string Guardian { get => _Guardian; set => SetProperty(ref _Guardian, value); }

        private string _GuardianErrorText= "";
        public string GuardianErrorText { get => _GuardianErrorText; set => SetProperty(ref _GuardianErrorText, value); }

        private bool _GuardianHasError;
        public bool GuardianHasError { get => _GuardianHasError; set => SetProperty(ref _GuardianHasError, value); }

        private string _GuardianRel = "";
        public string GuardianRel { get => _GuardianRel; set => SetProperty(ref _GuardianRel, value); }

        private string _GuardianRelErrorText = "";
        public string GuardianRelErrorText { get => _GuardianRelErrorText; set => SetProperty(ref _GuardianRelErrorText, value); }

        private bool _GuardianRelHasError;
        public bool GuardianRelHasError { get => _GuardianRelHasError; set => SetProperty(ref _GuardianRelHasError, value); }

        /// <summary>
        /// Required by OnClickPMJJY with the prompt for a nominee date of birth. It is sent as
        /// NomDOB with each slash replaced by a dash, so 12/04/2001 goes out as 12-04-2001.
        /// </summary>
        private string _NomineeAge;
        public string NomineeAge { get => _NomineeAge; set => SetProperty(ref _NomineeAge, value); }

        private string _NomineeAgeErrorText;
        public string NomineeAgeErrorText { get => _NomineeAgeErrorText; set => SetProperty(ref _NomineeAgeErrorText, value); }

        private bool _NomineeAgeHasError;
        public bool NomineeAgeHasError { get => _NomineeAgeHasError; set => SetProperty(ref _NomineeAgeHasError, value); }

        /// <summary>
        /// Required only when MinorFlag is Y. When empty it is sent as an empty GuardianDOM, and
        /// Replace is not called on it.
        /// </summary>
        private string _GuardianDOB;
        public string GuardianDOB { get => _GuardianDOB; set => SetProperty(ref _GuardianDOB, value); }

        private string _GuardianDOBErrorText;
        public string GuardianDOBErrorText { get => _GuardianDOBErrorText; set => SetProperty(ref _GuardianDOBErrorText, value); }

        private bool _GuardianDOBHasError;
        public bool GuardianDOBHasError { get => _GuardianDOBHasError; set => SetProperty(ref _GuardianDOBHasError, value); }

        /// <summary>
        /// Debit account used by both enrolment commands and sent as AcctNo in their ADD requests.
        /// The four inquiry commands ignore it and use the first account from the login response.
        /// </summary>
        private string _debitaccountnumber;
        public string DebitAccountNumber { get => _debitaccountnumber; set => SetProperty(ref _debitaccountnumber, value); }

        /// <summary>
        /// Error flag for the shared account field. Both OnClickPMJJY and OnClickPMSBY check the
        /// account first, so this is the first error either form can show.
        /// </summary>
        private bool _accerror;
        public bool Accounterror { get => _accerror; set => SetProperty(ref _accerror, value); }

        private string _accounterrortext;
        public string AccounterrorText { get => _accounterrortext; set => SetProperty(ref _accounterrortext, value); }


        // PMSBY
        private string _PMSBYName;
        /// <summary>
        /// PMSBY inputs follow the same value, error text and flag pattern as the PMJJY ones above,
        /// under their own names. Only DebitAccountNumber and its error pair are shared between the
        /// two forms.
        /// </summary>
        public string PMSBYName { get => _PMSBYName; set => SetProperty(ref _PMSBYName, value); }

        private string _PMSBYNameErrorText;
        public string PMSBYNameErrorText { get => _PMSBYNameErrorText; set => SetProperty(ref _PMSBYNameErrorText, value); }

        private bool _PMSBYHasErro;
        public bool PMSBYHasErro { get => _PMSBYHasErro; set=> SetProperty(ref _PMSBYHasErro,value); }

        private string _PMSBYNomineeName;
        public string PMSBYNomineeName { get => _PMSBYNomineeName; set => SetProperty(ref _PMSBYNomineeName, value); }

        private string _PMSByNomineeNameErrTxt;
        public string PMSByNomineeNameErrTxt { get => _PMSByNomineeNameErrTxt; set => SetProperty(ref _PMSByNomineeNameErrTxt, value); }

        private bool _PMSBYNomHasError;
        public bool PMSBYNomHasError { get=> _PMSBYNomHasError; set=> SetProperty(ref _PMSBYNomHasError,value); }

        private string _PMSBYNomineeRel;
        public string PMSBYNomineeRel { get => _PMSBYNomineeRel; set => SetProperty(ref _PMSBYNomineeRel, value); }

        private string _PMSBYNomineeRelErrTxt;
        public string PMSBYNomineeRelErrTxt { get => _PMSBYNomineeRelErrTxt; set => SetProperty(ref _PMSBYNomineeRelErrTxt, value); }

        private bool _PMSBYNomineeRelHaasError;
        public bool PMSBYNomineeRelHaasError { get => _PMSBYNomineeRelHaasError; set=> SetProperty(ref _PMSBYNomineeRelHaasError,value); }

        private string _PMSBYNomineeadd1;
        public string PMSBYNomineeadd1 { get => _PMSBYNomineeadd1; set => SetProperty(ref _PMSBYNomineeadd1, value); }

        private string _PMSBYNomineeadd1ErroTxt;
        public string PMSBYNomineeadd1ErroTxt { get => _PMSBYNomineeadd1ErroTxt; set => SetProperty(ref _PMSBYNomineeadd1ErroTxt, value); }

        private bool _PMSBYNomineeadd1haserr;
        public bool PMSBYNomineeadd1haserr { get=> _PMSBYNomineeadd1haserr; set=> SetProperty(ref _PMSBYNomineeadd1haserr, value); }

        private string _PMSBYNomineeadd2;
        public string PMSBYNomineeadd2 { get=> _PMSBYNomineeadd2; set=> SetProperty(ref _PMSBYNomineeadd2,value);}

        private string _PMSBYNomineeadd2ErrTxt;
        public string PMSBYNomineeadd2ErrTxt { get => _PMSBYNomineeadd2ErrTxt; set => SetProperty(ref _PMSBYNomineeadd2ErrTxt, value); }

        private bool _PMSBYNomineeadd2HasError;
        public bool PMSBYNomineeadd2HasError { get=> _PMSBYNomineeadd2HasError; set=> SetProperty(ref _PMSBYNomineeadd2HasError,value); }

        /// <summary>
        /// Starts empty, like the other PMSBY guardian values, so an enrolment that is not for a
        /// minor sends an empty GuardianName.
        /// </summary>
        private string _PMSBYGuardName = "";
        public string PMSBYGuardName { get => _PMSBYGuardName; set => SetProperty(ref _PMSBYGuardName, value); }

        private string _PMSBYGuardNameErrTxt = "";
        public string PMSBYGuardNameErrTxt { get => _PMSBYGuardNameErrTxt; set => SetProperty(ref _PMSBYGuardNameErrTxt, value); }

        private bool _PMSBYGuardNameHasErr;
        public bool PMSBYGuardNameHasErr { get=>_PMSBYGuardNameHasErr; set=> SetProperty(ref _PMSBYGuardNameHasErr,value); }

        private string _PMSBYGuardRel = "";
        public string PMSBYGuardRel { get => _PMSBYGuardRel; set => SetProperty(ref _PMSBYGuardRel, value); }

        private string _PMSBYGuardRelErrTxt = "";
        public string PMSBYGuardRelErrTxt { get => _PMSBYGuardRelErrTxt; set => SetProperty(ref _PMSBYGuardRelErrTxt, value); }

        private bool _PMSBYGuardRelHasError;
        public bool PMSBYGuardRelHasError { get => _PMSBYGuardRelHasError; set=> SetProperty(ref _PMSBYGuardRelHasError, value); }

        /// <summary>
        /// Read only by OnClickPMSBY, which requires it and sends it as NomDOB with slashes turned
        /// into dashes. The PMJJY form uses NomineeAge for this role.
        /// </summary>
        private string _NomineeDOB;
        public string NomineeDOB { get => _NomineeDOB; set => SetProperty(ref _NomineeDOB, value); }

        private string _NomineeDOBerrtxt;
        public string NomineeDOBerrtxt { get => _NomineeDOBerrtxt; set => SetProperty(ref _NomineeDOBerrtxt, value); }

        private bool _NomineeDOBHasErro;
        public bool NomineeDOBHasErro { get => _NomineeDOBHasErro; set => SetProperty(ref _NomineeDOBHasErro, value); }

        /// <summary>
        /// Shown as the deposit amount in the PMSBY confirmation text. No check reads it and the
        /// ADD request has no field for it.
        /// </summary>
        private string _PMSBYAmt;
        public string PMSBYAmt { get => _PMSBYAmt; set => SetProperty(ref _PMSBYAmt, value); }

        private string _PMSBYAmterrTxt;
        public string PMSBYAmterrTxt { get => _PMSBYAmterrTxt; set => SetProperty(ref _PMSBYAmterrTxt, value); }

        private bool _PMSBYAmtHasErr;
        public bool PMSBYAmtHasErr { get => _PMSBYAmtHasErr; set => SetProperty(ref _PMSBYAmtHasErr, value); }

        /// <summary>
        /// Guardian date of birth for PMSBY. It is required only when PMSBYMinorFlag is Y, and is
        /// sent as an empty string when left empty.
        /// </summary>
        private string _PMSBYGuardianDOB;
        public string PMSBYGuardianDOB { get => _PMSBYGuardianDOB; set => SetProperty(ref _PMSBYGuardianDOB, value); }

        private string _PMSBYGuardianDOBErrorText;
        public string PMSBYGuardianDOBErrorText { get => _PMSBYGuardianDOBErrorText; set => SetProperty(ref _PMSBYGuardianDOBErrorText, value); }

        private bool _PMSBYGuardianDOBHasError;
        public bool PMSBYGuardianDOBHasError { get => _PMSBYGuardianDOBHasError; set => SetProperty(ref _PMSBYGuardianDOBHasError, value); }



        /// <summary>
        /// Code sent as NomType in the PMJJY ADD request. Validation checks NomineeRel, the text
        /// the user sees, not this code, and no method in this class assigns it.
        /// </summary>
        public string PMJBYNomineeRelcode;

        /// <summary>
        /// Sent as GuardianRelName in the PMJJY request, whatever the value of MinorFlag.
        /// </summary>
        public string PMJBYGuardianRelcode;
        /// <summary>
        /// Only Y turns on the three guardian checks in OnClickPMJJY. Any other value, including
        /// the default N, skips them. The flag itself goes into NomMinorFlag and into the
        /// confirmation text.
        /// </summary>
        public string MinorFlag = "N";
        /// <summary>
        /// PMSBY counterpart of PMJBYNomineeRelcode, sent as NomType; validation checks
        /// PMSBYNomineeRel instead.
        /// </summary>
        public string PMSBYNomineeRelcode;

        /// <summary>
        /// Sent as GuardianRelName in the PMSBY request, whatever the value of PMSBYMinorFlag.
        /// </summary>
        public string PMSBYGuardianRelcode;
        /// <summary>
        /// Same role as MinorFlag but for the PMSBY checks and request. The two flags are
        /// independent, so setting one has no effect on the other form.
        /// </summary>
        public string PMSBYMinorFlag = "N";
        /// <summary>
        /// Wires each command to an async void handler. A command returns at the first await, so
        /// errors must be handled inside the handler; the parts that call the server do this with
        /// try/catch.
        /// </summary>
        public SSschemeViewModel()
        {
            PMBSYPageCommand = new Command(OnClickPMBSYPageCommand);
            PMJJYCommand = new Command(OnClickPMJJYCommand);
            PMJJYViewCommand =new Command(OnClickPMJJYViewCommand);
            PMBSYViewCommand = new Command(OnClickPMBSYViewCommand);
            OnProceedPMSBY = new Command(OnClickPMSBY);
            OnProceedPMJJY = new Command(OnClickPMJJY);
        }
        /// <summary>
        /// Asks the server whether the customer already holds PMSBY and reports the answer in a
        /// popup without opening any page.
        /// </summary>
        private async void OnClickPMBSYViewCommand(object obj)
        {
            try
            {
                // Blocking loading dialog. Each branch below, including the catch, hides it before
                // awaiting a popup, so the popup is never hidden behind it.
                UserDialogs.Instance.ShowLoading("Processing ..");

                // Read from the login state on every tap. If the login response is absent, the
                // exception lands in the catch below.
                string Customerid = AppState.Current.LoginResponse.CustomerNumber;
                // A new RestClient is made per call, and this class keeps nothing from one command
                // to the next.
                RestClient restClient = new RestClient();
                // An INQUIRE request sets only the scheme type, the key, the customer number and
                // an account. AccountDetailslst[0] makes an empty account list throw, which ends
                // in the generic error popup.
                FSwitchSocialServiceInqRequest PayeeListRequest = new FSwitchSocialServiceInqRequest()
                {
                    RequestType = "PMSBY",
                    Key = "INQUIRE",
                    CustId = Customerid,
                    AcctNo=AppState.Current.LoginResponse.AccountDetailslst[0].PrdAcctId15Digit
                   
                };
                FResponse Response = null;
                // Sent with the shared global headers; the third argument is N in every call in
                // this class.
                Response = await restClient.Invoke<FSwitchSocialServiceInqRequest, FResponse>(PayeeListRequest, OblaVo.Globals.HeaderGlobal.Headers,"N");

                if (Response == null)
                {
                    if (Response.Error.Message != null)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                else
                {
                    if (Response.Error != null)
                    {
                        // The server reports its outcome in Error even on success. Code 0 shows
                        // Error.Message as a success popup; any other code shows the same field as
                        // an error.
                        if (Response.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(Response.Error.Message, 1));
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (Response.Error.Message != null)
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Any exception while building the request, calling the server or showing a popup
                // ends here. The user sees only the shared Something_Went_Wrong text, not the
                // exception.
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }

        }

        /// <summary>
        /// Same inquiry as OnClickPMBSYViewCommand but with RequestType PMJBY, and again the
        /// outcome is only shown in a popup.
        /// </summary>
        private async void OnClickPMJJYViewCommand(object obj)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Processing ..");

                // Like the PMSBY view inquiry, this depends on a completed login and at least one
                // account in the login response.
                string Customerid = AppState.Current.LoginResponse.CustomerNumber;
                RestClient restClient = new RestClient();
                FSwitchSocialServiceInqRequest PayeeListRequest = new FSwitchSocialServiceInqRequest()
                {
                    RequestType = "PMJBY",
                    Key = "INQUIRE",
                    CustId = Customerid,
                    AcctNo = AppState.Current.LoginResponse.AccountDetailslst[0].PrdAcctId15Digit

                };
                FResponse Response = null;
                Response = await restClient.Invoke<FSwitchSocialServiceInqRequest, FResponse>(PayeeListRequest, OblaVo.Globals.HeaderGlobal.Headers,"N");

                if (Response == null)
                {
                    if (Response.Error.Message != null)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                else
                {
                    if (Response.Error != null)
                    {
                        // Code 0 gives a success popup with the server text; any other code gives
                        // an error popup with it and no navigation.
                        if (Response.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(Response.Error.Message, 1));
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (Response.Error.Message != null)
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
        }
        /// <summary>
        /// Checks the PMJJY form field by field and stops at the first empty one, so only one error
        /// appears per tap. For example, with an account chosen but NomineeName empty, only
        /// NomineeNameHasError is raised and the later fields are not looked at. When every check
        /// passes it shows a summary and sends the ADD request only after the user picks Yes.
        /// </summary>
        private async void OnClickPMJJY(object obj)
        {
            if (string.IsNullOrEmpty(DebitAccountNumber))
            {
                // The flag is written false before true, so it passes through a change even when
                // an earlier tap already left it true. Nothing else in this class writes these
                // flags back to false.
                Accounterror = false;
                Accounterror = true;
                AccounterrorText = "Please Select Account Number";
            }
            else if (string.IsNullOrEmpty(NomineeName))
            {
                NomineeNameHasError = false;
                NomineeNameHasError = true;
                NomineeNameErrorText = "Please enter Nominee Name";


            }
            else if (string.IsNullOrEmpty(NomineeRel))
            {
                // Checks the relation text in NomineeRel. The code actually sent,
                // PMJBYNomineeRelcode, is not checked here.
                NomineeRelHasError = false;
                NomineeRelHasError = true;
                NomineeRelErrorText = "Please select Nominee Relation";

            }
            else if (string.IsNullOrEmpty(NomineeAge))
            {
                // Although NomineeAge is the field tested, the message asks for a date of birth,
                // matching how its value is sent as NomDOB.
                NomineeAgeHasError = false;
                NomineeAgeHasError = true;
                NomineeAgeErrorText = "Please select Nominee Date of Birth";

            }
            else if (string.IsNullOrEmpty(NomineeAdd1))
            {
                NomineeAdd1HasError = false;
                NomineeAdd1HasError = true;
                NomineeAdd1ErrorText = "Please enter Nominee Address1";

            }
            else if (string.IsNullOrEmpty(NomineeAdd2))
            {
                // Both address lines are required. Both are sent, but only the first appears in
                // the confirmation summary.
                NomineeAdd2HasError = false;
                NomineeAdd2HasError = true;
                NomineeAdd2ErrorText = "Please enter Nominee Address2";

            }
            else if (string.IsNullOrEmpty(Guardian) && MinorFlag=="Y")
            {
                // The guardian checks apply only when MinorFlag is Y. With N, empty guardian
                // fields pass and the request goes out with them empty.
                GuardianHasError = false;
                GuardianHasError = true;
                GuardianErrorText = "Please enter Guardian Name";

            }
            else if (string.IsNullOrEmpty(GuardianRel) && MinorFlag == "Y")
            {
                // Checks the relation text in GuardianRel, while the request sends
                // PMJBYGuardianRelcode.
                GuardianRelHasError = false;
                GuardianRelHasError = true;
                GuardianRelErrorText = "Please select Guardian Relationship with Nominee";

            }
            else if (string.IsNullOrEmpty(GuardianDOB) && MinorFlag == "Y")
            {
                // The last check. If it passes, or MinorFlag is not Y, control goes straight to
                // the confirmation dialog.
                GuardianDOBHasError = false;
                GuardianDOBHasError = true;
                GuardianDOBErrorText = "Please select Guardian DOB";

            }
            else
            {
                // The summary is built from the same fields the request uses, except the relation.
                // The summary shows the relation text, and the request sends the code.
                var accpt3 = await UserDialogs.Instance.ConfirmAsync
                       ("Social Security Scheme \n " +
                       "PMJJBY\n\n" +
                       "Debit Account Number: " + DebitAccountNumber + "\n" +
                           "Pension Amount:" + Amount + "\n" +
                           "Nominee Name: " + NomineeName + "\n" +
                           "Relation: " + NomineeRel + "\n" +
                           "Address: " + NomineeAdd1 + "\n" +
                           "Nominee Minor: " + MinorFlag + "\n" +

                            "Would you like to Add this Scheme?", "Confirmation", "Yes", "No");
                // Choosing No leaves the form as it is and sends nothing, so the user can edit and
                // tap again.
                if (accpt3 == true)
                {
                    try
                    {
                        // The loader appears only after confirmation, so it is not on screen while
                        // the confirm dialog waits for an answer.
                        UserDialogs.Instance.ShowLoading("Processing ..");

                        string Customerid = AppState.Current.LoginResponse.CustomerNumber;
                        RestClient restClient = new RestClient();
                        // ADD request built from the form. The nominee DOB has each slash turned
                        // into a dash, and so does the guardian DOB unless it is empty. The holder
                        // fields are always sent as empty strings and Frequency is fixed to H.
                        FSwitchSocialServiceInqRequest PayeeListRequest = new FSwitchSocialServiceInqRequest()
                        {
                            RequestType = "PMJBY",
                            Key = "ADD",
                            CustId = Customerid,
                            AcctNo = DebitAccountNumber,
                            NomName=NomineeName,
                            NomType=PMJBYNomineeRelcode,
                            NomAdd1=NomineeAdd1,
                            NomAdd2=NomineeAdd2,
                            NomDOB=NomineeAge.Replace("/","-"),
                            NomMinorFlag=MinorFlag,
                            GuardianName=Guardian,
                            GuardianDOM= string.IsNullOrEmpty(GuardianDOB) ? "" : GuardianDOB.Replace("/", "-"),
                            GuardianRelName=PMJBYGuardianRelcode,

                            Frequency="H",
                            HLDRNOMINEENAME="",
                            HLDRNOMINEERELATION="",
                            HLDRNOMINEEDOB="",
                            HLDGUARDIANNAME="",
                            HLDRISMARRIED="",
                            HLDRSPOUSENAME=""

                        };
                        FResponse Response = null;
                        // The result is handled as in the inquiries: Code 0 shows the server text
                        // as a success, any other code shows it as an error. The form fields are
                        // not cleared in either case.
                        Response = await restClient.Invoke<FSwitchSocialServiceInqRequest, FResponse>(PayeeListRequest, OblaVo.Globals.HeaderGlobal.Headers,"N");

                        if (Response == null)
                        {
                            if (Response.Error.Message != null)
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                            }
                        }
                        else
                        {
                            if (Response.Error != null)
                            {
                                if (Response.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup(Response.Error.Message, 1));
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (Response.Error.Message != null)
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                        // Covers failures from the call or the popups after the user confirmed.
                        // The validation and confirmation steps above sit outside this try.
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
            }
        }

        /// <summary>
        /// PMSBY version of OnClickPMJJY. It runs the same order of checks on the PMSBY fields,
        /// uses NomineeDOB as the required date and lets PMSBYMinorFlag decide whether guardian
        /// checks run.
        /// </summary>
        private async void OnClickPMSBY(object obj)
        {
            if (string.IsNullOrEmpty(DebitAccountNumber))
            {
                // Shared account check, so the same error flag and text serve both forms.
                Accounterror = false;
                Accounterror = true;
                AccounterrorText = "Please Select Account Number";
            }
           
            else if (string.IsNullOrEmpty(PMSBYNomineeName))
            {
                PMSBYNomHasError = false;
                PMSBYNomHasError = true;
                PMSByNomineeNameErrTxt = "Please enter Nominee Name";


            }
            else if (string.IsNullOrEmpty(PMSBYNomineeRel))
            {
                // Checks the relation text in PMSBYNomineeRel; the request sends
                // PMSBYNomineeRelcode instead.
                PMSBYNomineeRelHaasError = false;
                PMSBYNomineeRelHaasError = true;
                PMSBYNomineeRelErrTxt = "Please select Nominee Relation";

            }
            else if (string.IsNullOrEmpty(NomineeDOB))
            {
                // Required here; NomineeAge plays this part in the PMJJY form.
                NomineeDOBHasErro = false;
                NomineeDOBHasErro = true;
                NomineeDOBerrtxt = "Please select Nominee Date of Birth";

            }
            else if (string.IsNullOrEmpty(PMSBYNomineeadd1))
            {
                PMSBYNomineeadd1haserr = false;
                PMSBYNomineeadd1haserr = true;
                PMSBYNomineeadd1ErroTxt = "Please enter Nominee Address1";

            }
            else if (string.IsNullOrEmpty(PMSBYNomineeadd2))
            {
                // Both address lines are required; only the first shows in the summary, but both
                // are sent.
                PMSBYNomineeadd2HasError = false;
                PMSBYNomineeadd2HasError = true;
                PMSBYNomineeadd2ErrTxt = "Please enter Nominee Address2";

            }
            else if (string.IsNullOrEmpty(PMSBYGuardName) && PMSBYMinorFlag == "Y")
            {
                // Skipped unless PMSBYMinorFlag is Y. MinorFlag from the PMJJY form has no effect
                // here.
                PMSBYGuardNameHasErr = false;
                PMSBYGuardNameHasErr = true;
                PMSBYGuardNameErrTxt = "Please enter Guardian Name";

            }
            else if (string.IsNullOrEmpty(PMSBYGuardRel) && PMSBYMinorFlag == "Y")
            {
                PMSBYGuardRelHasError = false;
                PMSBYGuardRelHasError = true;
                PMSBYGuardRelErrTxt = "Please select Guardian Relationship with Nominee";

            }
            else if (string.IsNullOrEmpty(PMSBYGuardianDOB) && PMSBYMinorFlag == "Y")
            {
                // The last check before confirmation, applied only for a minor nominee.
                PMSBYGuardianDOBHasError = false;
                PMSBYGuardianDOBHasError = true;
                PMSBYGuardianDOBErrorText = "Please select Guardian DOB";

            }
            else
            {
                // The summary shows PMSBYAmt as the deposit amount, and it shows the relation text
                // rather than PMSBYNomineeRelcode.
                var accpt3 = await UserDialogs.Instance.ConfirmAsync
                       ("Social Security Scheme \n " +
                       "PMSBY\n\n" +
                       "Debit Account Number: " + DebitAccountNumber + "\n" +
                           "Deposit Amount:" + PMSBYAmt + "\n" +
                           "Nominee Name: " + PMSBYNomineeName + "\n" +
                           "Relation: " + PMSBYNomineeRel + "\n" +
                           "Address: " + PMSBYNomineeadd1 + "\n" +
                           "Nominee Minor: " + PMSBYMinorFlag + "\n" +
                            "Would you like to Add this Scheme?", "Confirmation", "Yes", "No");
                if (accpt3 == true)
                {
                    try
                    {
                        // Shown only after the user confirmed, as in the PMJJY flow.
                        UserDialogs.Instance.ShowLoading("Processing ..");

                        string Customerid = AppState.Current.LoginResponse.CustomerNumber;
                        RestClient restClient = new RestClient();
                        // Same layout as the PMJJY ADD request, with RequestType PMSBY and the
                        // PMSBY fields. For example, a guardian DOB of 01/01/1980 is sent as
                        // 01-01-1980, and an empty one is sent as an empty string.
                        FSwitchSocialServiceInqRequest PayeeListRequest = new FSwitchSocialServiceInqRequest()
                        {
                            RequestType = "PMSBY",
                            Key = "ADD",
                            CustId = Customerid,
                            AcctNo = DebitAccountNumber,
                            NomName=PMSBYNomineeName,

                            NomType=PMSBYNomineeRelcode,
                            
                            NomAdd1=PMSBYNomineeadd1,
                            NomAdd2=PMSBYNomineeadd2,
                            NomDOB=NomineeDOB.Replace("/","-"),
                            NomMinorFlag=PMSBYMinorFlag,
                            GuardianName=PMSBYGuardName,
                            GuardianDOM= string.IsNullOrEmpty(PMSBYGuardianDOB) ? "" : PMSBYGuardianDOB.Replace("/","-"),
                            GuardianRelName=PMSBYGuardianRelcode,

                            Frequency="H",
                            HLDRNOMINEENAME="",
                            HLDRNOMINEERELATION="",
                            HLDRNOMINEEDOB="",
                            HLDGUARDIANNAME="",
                            HLDRISMARRIED="",
                            HLDRSPOUSENAME=""
                            

                        };
                        FResponse Response = null;
                        Response = await restClient.Invoke<FSwitchSocialServiceInqRequest, FResponse>(PayeeListRequest, OblaVo.Globals.HeaderGlobal.Headers,"N");

                        if (Response == null)
                        {
                            if (Response.Error.Message != null)
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                            }
                        }
                        else
                        {
                            if (Response.Error != null)
                            {
                                // Code 0 means the server accepted the request, and its message is
                                // shown as a success; any other code shows the message as an
                                // error.
                                if (Response.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup(Response.Error.Message, 1));
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (Response.Error.Message != null)
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {

                        // Covers only the steps after confirmation. A failure here leaves the
                        // entered data in place for another attempt.
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
            }
        }
        /// <summary>
        /// Entry step for PMJJY. It inquires with RequestType PMJBY for the first login account,
        /// shows the server text as a success when Code is 0, and otherwise opens PMJJBYAdd for a
        /// new enrolment.
        /// </summary>
        private async void OnClickPMJJYCommand(object obj)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Processing ..");

                string Customerid = AppState.Current.LoginResponse.CustomerNumber;
                RestClient restClient = new RestClient();
                // Uses AccountDetailslst[0], not DebitAccountNumber, because the user has not
                // chosen an account yet at this step.
                FSwitchSocialServiceInqRequest PayeeListRequest = new FSwitchSocialServiceInqRequest()
                {
                    RequestType = "PMJBY",

                    Key = "INQUIRE",
                    CustId = Customerid,
                    AcctNo=AppState.Current.LoginResponse.AccountDetailslst[0].PrdAcctId15Digit
                  
                };
                FResponse Response = null;
                Response = await restClient.Invoke<FSwitchSocialServiceInqRequest, FResponse>(PayeeListRequest, OblaVo.Globals.HeaderGlobal.Headers,"N");

                if (Response == null)
                {
                    if (Response.Error.Message != null)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                else
                {
                    if (Response.Error != null)
                    {
                        // Code 0 ends the flow with a success popup, so the enrolment page is not
                        // opened.
                        if (Response.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(Response.Error.Message, 1));
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();

                            // A non-zero code opens the enrolment page instead of an error popup,
                            // and the server message is not shown on this path. The loader is
                            // hidden first so it does not cover the new page.
                            await NavigationService.PushAsync(new PMJJBYAdd());
                          
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (Response.Error.Message != null)
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
        }

        /// <summary>
        /// Entry step for PMSBY. It runs the same inquiry as OnClickPMBSYViewCommand, but a
        /// non-zero code opens the PMSBY page instead of showing an error.
        /// </summary>
        private async void OnClickPMBSYPageCommand(object obj)
        {
            try
            {
                UserDialogs.Instance.ShowLoading("Processing ..");

                string Customerid = AppState.Current.LoginResponse.CustomerNumber;
                RestClient restClient = new RestClient();
                // AccountDetailslst[0] ties the inquiry to the first account of the login,
                // whatever DebitAccountNumber holds.
                FSwitchSocialServiceInqRequest PayeeListRequest = new FSwitchSocialServiceInqRequest()
                {
                    RequestType = "PMSBY",

                     Key = "INQUIRE",
                    CustId = Customerid,
                    AcctNo=AppState.Current.LoginResponse.AccountDetailslst[0].PrdAcctId15Digit
                  
                };
                FResponse Response = null;
                Response = await restClient.Invoke<FSwitchSocialServiceInqRequest, FResponse>(PayeeListRequest, OblaVo.Globals.HeaderGlobal.Headers,"N");

                if (Response == null)
                {
                    if (Response.Error.Message != null)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                    }
                }
                else
                {
                    if (Response.Error != null)
                    {
                        
                        // Code 0 stops here with a success popup holding the server text, so the
                        // PMSBY page is not opened.
                        if (Response.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup(Response.Error.Message, 1));
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();

                            // Opened only after the loader is hidden, and without showing the
                            // server message.
                            await NavigationService.PushAsync(new PMSBY());
                           
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        if (Response.Error.Message != null)
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(Response.Error.Message, 1));
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
                        }
                    }
                }
            }
            catch (Exception ex)
            {

                // Also reached when the login response is missing or AccountDetailslst is empty,
                // since both are read inside the try before the call.
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1));
            }
        }
    }
}
