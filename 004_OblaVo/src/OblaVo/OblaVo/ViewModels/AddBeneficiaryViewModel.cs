/*
 * Drives adding a payee for one of four modes, chosen by the constructor's mode string: "INTRA",
 * "INTER", "IMPS- mobile number" and "NEFT/RTGS". The OTPGeneration command checks that mode's
 * inputs. For INTRA and INTER it first submits the payee in a ManagePayee ADD request; it then
 * asks the server for an OTP, sets OTPStack to "True" and starts a 100-second resend countdown.
 * The AddBeneficiary command checks the entered OTP and sends it for validation. Only when that
 * returns error code 0 does it send the ManagePayee ADD request that completes the add. Three
 * public lookup methods fill the bank name, holder name or beneficiary name and set the static
 * flags that the generation step later demands. Every server call shows a loading indicator and
 * reports through popups or alerts, and a nonzero error code ends the current step.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.Crypto;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Popup;
using PrineRo.Views;
using OblaVo.Globals;
using OblaVo.Popup;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// Holds, for each mode, its input strings, a HasError flag and message for each input, and the
    /// OTP and countdown state. One instance serves a single mode for its whole life, because
    /// payeemode is assigned only in the constructor.
    /// </summary>
    class AddBeneficiaryViewModel : BaseViewModel
    {
        /// <summary>
        /// Two separately named reply fields. fResponse receives every reply awaited in this class
        /// except the two INTRA and INTER first-step ADD replies, which go into locals. The mobile,
        /// INTER and NEFT/RTGS branches of OnClickAddBeneficiary copy their ADD reply into
        /// fresponse and read it from there.
        /// </summary>
        FResponse fresponse;
        FResponse fResponse;
        /// <summary>
        /// Last ResponseStatus parsed from a reply body. The add branches test its resultCode and
        /// show its Message; the OTP request paths also overwrite it on success.
        /// </summary>
        ResponseStatus response;
        /// <summary>
        /// Parsed reply of IFSCUnfocessed. Its BankName is copied to the BankName property, and its
        /// Status.Message is shown when that name comes back empty.
        /// </summary>
        FSwitchIFSCCodeValidationResponse ifscresponse;
        /// <summary>
        /// Static, so every instance shares it. It is set true when IFSCUnfocessed or
        /// BenNameValidateByAccno gets error code 0, and the INTER branch of onclickOTPGeneration
        /// refuses to go on while it is false. This class only ever assigns true, so after one
        /// successful lookup it stays true for later codes and later instances unless code
        /// elsewhere clears it.
        /// </summary>
        public static bool ifscvalidate;
        /// <summary>
        /// Parsed reply of AccNumberUnFocused, whose AccountHolderName becomes accholname.
        /// </summary>
        CbsValidateIntraResponse accresponse;
        /// <summary>
        /// Holder name produced by AccNumberUnFocused. Every failure path there resets it to an
        /// empty string, so a caller never gets back the name from an earlier lookup after a failed
        /// one.
        /// </summary>
        public string accholname;
        /// <summary>
        /// Static flag set true by AccNumberUnFocused on error code 0. The INTRA branch of
        /// onclickOTPGeneration stops with an account error while it is false. As with
        /// ifscvalidate, this class only assigns true, and the flag is not tied to the number now
        /// entered.
        /// </summary>
        public static bool accvalidate;
        public static string ifscentered;
        /// <summary>
        /// Static name sent as variable1 by onClickResendOTP. The INTRA, INTER and mobile OTP
        /// requests store the name they send here. The NEFT/RTGS request does not, so a resend in
        /// that mode carries whatever name was stored last, or null if none was.
        /// </summary>
        public static string BeneName;
        string rnsbbenename;
        string rnsbaccountno;
        string _bankName;
        string _ifsc;
        string rnsbconfirmaccountno;
        string impsmobilebenename;
        string impsmobilebeno;
        string impsmobilemmid;
        string impsaccbenefname;
        string impsaccbenefnickname;
        string impsaccaccountno;
        string impsconfirmaccaccountno;
        string impsaccifsccode;
        string neftbenefname;
        string neftaccountnumber;
        string neftifsccode;
        string nefttpin;
        bool _rnsbbennamehaserror;
        bool _rnsbacchaserror;
        bool _intraifschaserror;
        bool _intraifschaserrortext;
        bool _rnsbconfirmacchaserror;
        bool _impsmobilebennamehaserror;
        bool _impsmobilehaserror;
        bool _impsmobilemmidhaserror;
        bool _impsaccbennamehaserror;
        bool _impsaccnumhaserror;
        bool _impsconfirmaccnumhaserror;
        bool _impsaccisfchaserror;
        bool _neftbennamehaserror;
        bool _neftacchaserror;
        bool _neftisfchaserror;
        bool _nefttpinhaserror;
        bool _impsaccbennicknamehaserror;
        bool _neftaccbennicknamehaserror;
        bool _otperror;
        bool btnEnable;
        string _otp;
        bool _within;
        bool _cardstatusvisible;
        string _TpinIntra;
        string _TpinIntraErrorText;
        bool _TpinIntraHasError;
        string _TpinInter;
        string _TpinInterErrorText;
        bool _TpinInterHasError;
        /// <summary>
        /// Mode string from the constructor. Both commands compare it exactly, case and spacing
        /// included, against "INTRA", "IMPS- mobile number", "INTER" and "NEFT/RTGS". With any
        /// other value neither command sends a request: onclickOTPGeneration only sets
        /// AppState.Otppage, and OnClickAddBeneficiary only checks the OTP and stamps
        /// AppState.setOlderDate.
        /// </summary>
        string payeemode;
        /// <summary>
        /// Input properties for the four modes. Each setter goes through SetProperty, and the
        /// success branches of OnClickAddBeneficiary set several of them back to empty strings
        /// after a payee is added.
        /// </summary>
        public string OBRELIXBeneficiaryName
        {
            get => rnsbbenename;
            set => SetProperty(ref rnsbbenename, value);
        }
        public string OBRELIXAccountNumber
        {
            get => rnsbaccountno;
            set => SetProperty(ref rnsbaccountno, value);
        }
        /// <summary>
        /// Set by IFSCUnfocessed from the lookup reply, and set to an empty string on each of its
        /// failure paths.
        /// </summary>
        public string BankName
        {
            get => _bankName;
            set => SetProperty(ref _bankName, value);
        }
        /// <summary>
        /// Sent as ifscCode only by the final INTRA add request. Nothing in this class assigns it,
        /// so it holds whatever the bound view put there, or null.
        /// </summary>
        public string IFSC
        {
            get => _ifsc;
            set => SetProperty(ref _ifsc, value);
        }
        public string OBRELIXConfirmAccountNumber
        {
            get => rnsbconfirmaccountno;
            set => SetProperty(ref rnsbconfirmaccountno, value);
        }
        public string IMPSMobileBeneficiaryName
        {
            get => impsmobilebenename;
            set => SetProperty(ref impsmobilebenename, value);

        }
        public string IMPSMobileNo
        {
            get => impsmobilebeno;
            set => SetProperty(ref impsmobilebeno, value);
        }
        public string IMPSMobileMMID
        {
            get => impsmobilemmid;
            set => SetProperty(ref impsmobilemmid, value);
        }
        public string IMPSAccBeneficiaryName
        {
            get => impsaccbenefname;
            set => SetProperty(ref impsaccbenefname, value);
        }
        public string IMPSAccBeneNickName
        {
            get => impsaccbenefnickname;
            set => SetProperty(ref impsaccbenefnickname, value);
        }
        public string IMPSAccAccountNumber
        {
            get => impsaccaccountno;
            set => SetProperty(ref impsaccaccountno, value);
        }
        public string IMPSConfirmAccAccountNumber
        {
            get => impsconfirmaccaccountno;
            set => SetProperty(ref impsconfirmaccaccountno, value);
        }
        public string IMPSAccIFSCCode
        {
            get => impsaccifsccode;
            set => SetProperty(ref impsaccifsccode, value);
        }
        public string NEFTBeneficiaryName
        {
            get => neftbenefname;
            set => SetProperty(ref neftbenefname, value);
        }
        public string NEFTAccountNumber
        {
            get => neftaccountnumber;
            set => SetProperty(ref neftaccountnumber, value);
        }
        public string NEFTIFSCCode
        {
            get => neftifsccode;
            set => SetProperty(ref neftifsccode, value);
        }
        public string NEFTTPIN
        {
            get => nefttpin;
            set => SetProperty(ref nefttpin, value);
        }
        /// <summary>
        /// Error flag for each input. Every validation failure writes false and then true, so a
        /// SetProperty that notifies only on change still raises a notification when the flag was
        /// already true from an earlier failed attempt. This class never sets them back to false on
        /// its own.
        /// </summary>
        public bool OBRELIXBenNameHasError
        {
            get => _rnsbbennamehaserror;
            set => SetProperty(ref _rnsbbennamehaserror, value);
        }
        public bool RNSAccHasError
        {
            get => _rnsbacchaserror;
            set => SetProperty(ref _rnsbacchaserror, value);
        }
        public bool INTRAIFSCHasError
        {
            get => _intraifschaserror;
            set => SetProperty(ref _intraifschaserror, value);
        }
        public bool INTRAIFSCHasErrorText
        {
            get => _intraifschaserrortext;
            set => SetProperty(ref _intraifschaserrortext, value);
        }
        public bool RNSConfirmAccHasError
        {
            get => _rnsbconfirmacchaserror;
            set => SetProperty(ref _rnsbconfirmacchaserror, value);
        }
        public bool IMPSMobileBenNameHasError
        {
            get => _impsmobilebennamehaserror;
            set => SetProperty(ref _impsmobilebennamehaserror, value);
        }
        public bool IMPSMobileHasError
        {
            get => _impsmobilehaserror;
            set => SetProperty(ref _impsmobilehaserror, value);
        }
        public bool IMPSMobileMMIDHasError
        {
            get => _impsmobilemmidhaserror;
            set => SetProperty(ref _impsmobilemmidhaserror, value);
        }
        public bool IMPSAccBenNameHasError
        {
            get => _impsaccbennamehaserror;
            set => SetProperty(ref _impsaccbennamehaserror, value);
        }
        public bool IMPSAccNumHasError
        {
            get => _impsaccnumhaserror;
            set => SetProperty(ref _impsaccnumhaserror, value);
        }
        public bool IMPSConfirmAccNumHasError
        {
            get => _impsconfirmaccnumhaserror;
            set => SetProperty(ref _impsconfirmaccnumhaserror, value);
        }
        public bool IMPSAccIFSCHasError
        {
            get => _impsaccisfchaserror;
            set => SetProperty(ref _impsaccisfchaserror, value);
        }
        public bool NEFTBenNameHasError
        {
            get => _neftbennamehaserror;
            set => SetProperty(ref _neftbennamehaserror, value);
        }
        public bool NEFTAccNoHasError
        {
            get => _neftacchaserror;
            set => SetProperty(ref _neftacchaserror, value);
        }
        public bool NEFTIFSCHasError
        {
            get => _neftisfchaserror;
            set => SetProperty(ref _neftisfchaserror, value);
        }
        public bool NEFTTPINHasError
        {
            get => _nefttpinhaserror;
            set => SetProperty(ref _nefttpinhaserror, value);
        }
        /// <summary>
        /// Messages paired with the flags above. The backing fields start as empty strings, and
        /// each failed check writes its message right after raising the matching flag, so the
        /// message can change while the flag stays true.
        /// </summary>
        public string OBRELIXBenNameHasErrorText
        {
            get => _rnsbbennamehaserrortext;
            set => SetProperty(ref _rnsbbennamehaserrortext, value);
        }
        public string RNSAccHasErrorText
        {
            get => _rnsacchaserrortext;
            set => SetProperty(ref _rnsacchaserrortext, value);
        }
        public string RNSConfirmAccHasErrorText
        {
            get => _rnsconfirmacchaserrortext;
            set => SetProperty(ref _rnsconfirmacchaserrortext, value);
        }
        public string IMPSMobileBenNameHasErrorText
        {
            get => _impsmobilebennamehaserrortext;
            set => SetProperty(ref _impsmobilebennamehaserrortext, value);
        }
        public string IMPSMobileHasErrortext
        {
            get => _impsmobilehaserrortext;
            set => SetProperty(ref _impsmobilehaserrortext, value);
        }
        public string IMPSMobileMMIDHasErrorText
        {
            get => _impsmobilemmidhaserrortext;
            set => SetProperty(ref _impsmobilemmidhaserrortext, value);
        }
        public string IMPSAccBenNameHasErrorText
        {
            get => _impsaccbennamehaserrortext;
            set => SetProperty(ref _impsaccbennamehaserrortext, value);
        }
        public string IMPSAccBenNickNameHasErrorText
        {
            get => _impsaccbennicknamehaserrortext;
            set => SetProperty(ref _impsaccbennicknamehaserrortext, value);
        }
        public bool IMPSAccBenNickNameHasError
        {
            get => _impsaccbennicknamehaserror;
            set => SetProperty(ref _impsaccbennicknamehaserror, value);
        }
        public string IMPSAccNumHasErrorText
        {
            get => _impsaccnumhaserrortext;
            set => SetProperty(ref _impsaccnumhaserrortext, value);
        }
        public string IMPSConfirmAccNumHasErrorText
        {
            get => _impsconfirmaccnumhaserrortext;
            set => SetProperty(ref _impsconfirmaccnumhaserrortext, value);
        }
        public string NEFTAccBenNickNameHasErrorText
        {
            get => _neftaccbennicknamehaserrortext;
            set => SetProperty(ref _neftaccbennicknamehaserrortext, value);
        }
        public bool NEFTAccBenNickNameHasError
        {
            get => _neftaccbennicknamehaserror;
            set => SetProperty(ref _neftaccbennicknamehaserror, value);
        }
        public string IMPSAccIFSCHasErrorText
        {
            get => _impsaccifschaserrortext;
            set => SetProperty(ref _impsaccifschaserrortext, value);
        }
        public string NEFTBenNameHasErrorText
        {
            get => _neftbennamehaserrortext;
            set => SetProperty(ref _neftbennamehaserrortext, value);
        }
        public string NEFTAccNoHasErrorText
        {
            get => _neftaccNohaserrortext;
            set => SetProperty(ref _neftaccNohaserrortext, value);
        }
        public string NEFTIFSCHasErrorText
        {
            get => _neftifschaserrortext;
            set => SetProperty(ref _neftifschaserrortext, value);
        }
        public string NEFTTPINHasErrorText
        {
            get => _nefttpinhaserrortext;
            set => SetProperty(ref _nefttpinhaserrortext, value);
        }
        /// <summary>
        /// Its field initializer says true, but the constructor sets it false. Every OTP request
        /// failure sets it back to true, and so do the mobile and NEFT/RTGS OTP successes; the
        /// INTRA and INTER successes set BtnEnable instead.
        /// </summary>
        public bool OTPSubmitButtonEnable
        {
            get => _otpsubmitbuttonenable;
            set => SetProperty(ref _otpsubmitbuttonenable, value);
        }
        /// <summary>
        /// Raised by OnClickAddBeneficiary with the same false-then-true pair used for the input
        /// flags, whenever the OTP fails its local checks.
        /// </summary>
        public bool OtpError
        {
            get => _otperror;
            set => SetProperty(ref _otperror, value);
        }
        /// <summary>
        /// Set true when an OTP is issued, forced false on each tick of OnTimeEvent, and set true
        /// again when that countdown reaches zero.
        /// </summary>
        public bool BtnEnable
        {
            get => btnEnable;
            set => SetProperty(ref btnEnable, value);
        }
        /// <summary>
        /// Kept as the string "True" or "False" rather than a bool. It starts as "False", becomes
        /// "True" once an OTP is issued or resent, and returns to "False" only after a successful
        /// INTRA or INTER add.
        /// </summary>
        public string OTPStack
        {
            get => _otpdiv;
            set => SetProperty(ref _otpdiv, value);
        }
        /// <summary>
        /// Separate from OTPErrorText below. The OTP checks in OnClickAddBeneficiary write
        /// OTPErrorText, and nothing in this class writes this one.
        /// </summary>
        public string OtpErrorText
        {
            get => _otperrortext;
            set => SetProperty(ref _otperrortext, value);
        }
        public string OTP
        {
            get => _otp;
            set => SetProperty(ref _otp, value);
        }
        /// <summary>
        /// Text for the resend control: "Resend OTP" at rest, and "Resend OTP in N Sec." while
        /// OnTimeEvent counts down from 99 to 1.
        /// </summary>
        public string Seconds
        {
            get => seconds;
            set => SetProperty(ref seconds, value);
        }
        /// <summary>
        /// Starts true and is set false whenever an OTP is issued or resent. Only the INTRA add
        /// success sets it true again.
        /// </summary>
        public bool WithinBeneficiary
        {
            get => _within;
            set => SetProperty(ref _within, value);
        }
        /// <summary>
        /// Backed by the field _cardstatusvisible. Only the INTER add success writes it, and it
        /// sets it true.
        /// </summary>
        public bool interBeneficiary
        {
            get => _cardstatusvisible;
            set => SetProperty(ref _cardstatusvisible, value);
        }

        public string OTPErrorText
        {
            get => oTPErrorText;
            set => SetProperty(ref oTPErrorText, value);
        }
        /// <summary>
        /// TpinIntra is used by INTRA, and TpinInter by INTER and the mobile mode. NEFT/RTGS uses
        /// NEFTTPIN instead. Each value is passed through CryptoHelpers.GeneratePasswordHash before
        /// it is put into a request, and only its emptiness is checked locally.
        /// </summary>
        public string TpinIntra
        {
            get => _TpinIntra;
            set => SetProperty(ref _TpinIntra, value);
        }
        public string TpinIntraErrorText
        {
            get => _TpinIntraErrorText;
            set => SetProperty(ref _TpinIntraErrorText, value);
        }
        public bool TpinIntraHasError
        {
            get => _TpinIntraHasError;
            set => SetProperty(ref _TpinIntraHasError, value);
        }
        public string TpinInter
        {
            get => _TpinInter;
            set => SetProperty(ref _TpinInter, value);
        }
        public string TpinInterErrorText
        {
            get => _TpinInterErrorText;
            set => SetProperty(ref _TpinInterErrorText, value);
        }
        public bool TpinInterHasError
        {
            get => _TpinInterHasError;
            set => SetProperty(ref _TpinInterHasError, value);
        }
        /// <summary>
        /// Get-only commands created in the constructor. OTPGeneration runs onclickOTPGeneration,
        /// AddBeneficiary runs OnClickAddBeneficiary and ResendOTP runs onClickResendOTP.
        /// </summary>
        public Command AddBeneficiary { get; }
        public Command OTPGeneration { get; }
        public Command ResendOTP { get; }
        string _rnsbbennamehaserrortext = "";
        string _rnsacchaserrortext = "";
        string _rnsconfirmacchaserrortext = "";
        string _impsmobilebennamehaserrortext = "";
        string _impsmobilehaserrortext = "";
        string _impsmobilemmidhaserrortext = "";
        string _impsaccbennamehaserrortext = "";
        string _impsaccbennicknamehaserrortext = "";
        string _impsaccnumhaserrortext = "";
        string _impsconfirmaccnumhaserrortext = "";
        string _neftaccbennicknamehaserrortext = "";
        string _impsaccifschaserrortext = "";
        string _neftbennamehaserrortext = "";
        string _neftaccNohaserrortext = "";
        string _neftifschaserrortext = "";
        string _nefttpinhaserrortext = "";
        bool _otpsubmitbuttonenable = true;
        /// <summary>
        /// Starts as "False", matching the value the constructor writes through OTPStack.
        /// </summary>
        string _otpdiv = "False";
        string _otperrortext = "";
        /// <summary>
        /// Starts as the idle text that OnTimeEvent restores when its countdown reaches zero.
        /// </summary>
        string seconds = "Resend OTP";
        string oTPErrorText = "";
        /// <summary>
        /// The customer's own account numbers, copied from the login response when the model is
        /// built. The INTRA branch refuses any entered number found here. Contains compares exact
        /// strings, so only an entry equal character for character to a stored PrdAcctId15Digit is
        /// caught.
        /// </summary>
        List<string> AccountNumber = new List<string>();
        /// <summary>
        /// Requires AppState.Current.LoginResponse and its AccountDetailslst to be present, because
        /// both are read here. It sets the starting state (OTPStack "False", WithinBeneficiary
        /// true, OTPSubmitButtonEnable false) and then copies the own-account list. The list is
        /// copied once, so accounts added to the login response later are not seen by this
        /// instance.
        /// </summary>
        public AddBeneficiaryViewModel(string mode)
        {
            payeemode = mode;
            OTPStack = "False";
            WithinBeneficiary = true;
            AddBeneficiary = new Command(OnClickAddBeneficiary);
            OTPSubmitButtonEnable = false;
            ResendOTP = new Command(onClickResendOTP);
            OTPGeneration = new Command(onclickOTPGeneration);
            // Copies every entry's PrdAcctId15Digit in list order, duplicates included; the list
            // is read only through Contains.
            for (int i = 0; i < AppState.Current.LoginResponse.AccountDetailslst.Count; i++)
            {
                AccountNumber.Add(AppState.Current.LoginResponse.AccountDetailslst[i].PrdAcctId15Digit);
            }
        }
        /// <summary>
        /// Each mode's checks form a chain of early returns, so one tap reports only the first
        /// failing input. For INTRA and INTER the payee goes to the server in a ManagePayee ADD
        /// request without an OTP, and the OTP is requested only after that returns error code 0.
        /// For the mobile and NEFT/RTGS modes the OTP is requested as soon as the inputs pass.
        /// Anything escaping a branch's own handlers reaches the outer catch, which hides the
        /// loader and shows the generic error popup.
        /// </summary>
        async void onclickOTPGeneration(object obj)
        {
            // Set before any check, so the shared flag is true even when a check fails or the mode
            // matches no branch.
            AppState.Otppage = true;
            try
            {
                if (payeemode == "INTRA")
                {
                    if (string.IsNullOrEmpty(OBRELIXBeneficiaryName))
                    {
                        OBRELIXBenNameHasError = false;
                        OBRELIXBenNameHasError = true;
                        OBRELIXBenNameHasErrorText = "Please enter the beneficiary name";
                        return;
                    }
                    // Length counts every character, spaces included: "Ab " has length 3 and
                    // passes here.
                    if (OBRELIXBeneficiaryName.Length < 3)
                    {
                        OBRELIXBenNameHasError = false;
                        OBRELIXBenNameHasError = true;
                        OBRELIXBenNameHasErrorText = "Beneficiary name cannot be less than 3 char.";
                        return;
                    }
                    // The first pattern allows only letters, digits, underscore and space; the
                    // second catches names made only of underscores and spaces. "Abc 12" passes
                    // both. "A.bc" fails the first. "_ _" passes the first but matches the second,
                    // so it gets the same message.
                    if (!Regex.IsMatch(OBRELIXBeneficiaryName, "^[a-zA-Z0-9_ ]*$") || Regex.IsMatch(OBRELIXBeneficiaryName, "^[_\\ ]*$"))
                    {
                        OBRELIXBenNameHasError = false;
                        OBRELIXBenNameHasError = true;
                        OBRELIXBenNameHasErrorText = "Enter Valid payee name";
                        return;
                    }
                    if (string.IsNullOrEmpty(OBRELIXAccountNumber))
                    {
                        RNSAccHasError = false;
                        RNSAccHasError = true;
                        RNSAccHasErrorText = "Please enter the account number";
                        return;
                    }
                    // Characters are checked before length, so "1234-567" is reported as invalid
                    // rather than as too short.
                    if (!Regex.IsMatch(OBRELIXAccountNumber, "^[a-zA-Z0-9]+$"))
                    {
                        RNSAccHasError = false;
                        RNSAccHasError = true;
                        RNSAccHasErrorText = " Please enter Valid account number";
                        return;
                    }
                    if (OBRELIXAccountNumber.Length < 8)
                    {
                        RNSAccHasError = false;
                        RNSAccHasError = true;
                        RNSAccHasErrorText = "Account number cannot be less than 8 digits";
                        return;
                    }
                    // The pattern is anchored only at the end and needs fifteen class characters
                    // there, so after the alphanumeric check it needs at least 15 characters. A
                    // 10-character number passes the 8-character check but fails here. A
                    // 16-character number still matches on its last 15, so it reaches the over-15
                    // check below. That leaves exactly 15 characters as the only length accepted.
                    if (!Regex.IsMatch(OBRELIXAccountNumber, "[A-z|a-z|0-9]{15}$"))
                    {
                        RNSAccHasError = false;
                        RNSAccHasError = true;
                        RNSAccHasErrorText = "Please enter valid account number";
                        return;
                    }
                    if (OBRELIXAccountNumber.Length > 15)
                    {
                        RNSAccHasError = false;
                        RNSAccHasError = true;
                        RNSAccHasErrorText = "Account number cannot be more than 15 digits";
                        return;
                    }
                    if (string.IsNullOrEmpty(OBRELIXConfirmAccountNumber))
                    {
                        RNSConfirmAccHasError = false;
                        RNSConfirmAccHasError = true;
                        RNSConfirmAccHasErrorText = "Please enter confirm account number";
                        return;
                    }
                    // Plain string inequality is ordinal, so entries that differ only in letter
                    // case or in a trailing space count as a mismatch.
                    if (OBRELIXAccountNumber != OBRELIXConfirmAccountNumber)
                    {
                        RNSConfirmAccHasError = false;
                        RNSConfirmAccHasError = true;
                        RNSConfirmAccHasErrorText = "Account number does not match the above account number";
                        return;
                    }
                    if (string.IsNullOrEmpty(TpinIntra))
                    {
                        TpinIntraHasError = false;
                        TpinIntraHasError = true;
                        TpinIntraErrorText = "Please enter Tpin";
                        return;
                    }
                    // Runs after every field check, and is reported as an alert rather than as a
                    // field error. The user's own numbers come from the list filled in the
                    // constructor.
                    if (AccountNumber.Contains(OBRELIXAccountNumber))
                    {
                        await AlertService.ShowDisplayAlert("Info", "You cannot add your account number in the Beneficiary list", "Ok", " ");
                        return;
                    }
                    // The flag only records that some AccNumberUnFocused lookup succeeded; nothing
                    // here compares it with the number now entered.
                    if (accvalidate == false)
                    {
                        RNSAccHasError = false;
                        RNSAccHasError = true;
                        RNSAccHasErrorText = "Please enter valid account number";
                        return;
                    }
                    try
                    {
                        var restClient = new RestClient();

                        // Only the hash of the TPIN goes into the request. The final INTRA add
                        // request in OnClickAddBeneficiary hashes TpinIntra again, so the field
                        // must still hold the same value when the OTP is submitted.
                        string hashpwd = CryptoHelpers.GeneratePasswordHash(TpinIntra.ToString());
                        // The first INTRA ADD request carries no otp and no ifscCode. The account
                        // type is the fixed "11", and the mobile and MMID fields are "NA".
                        var requestSelf = new FSwitchManagePayeeRequest
                        {
                            requestType = "ADD",
                            mobileNumber = HeaderGlobal.Headers.MobileNo,
                            customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                            payeeType = "MBINTRA",
                            payeeSubType = "A2A",
                            payeeName = OBRELIXBeneficiaryName,
                            payeeMobileNumber = "NA",
                            payeeMmid = "NA",
                            accountNumber = OBRELIXAccountNumber,
                            accountType = "11",
                            TPin = hashpwd
                        };

                        UserDialogs.Instance.ShowLoading("", null);
                        // The reply lands in the shared fResponse field and is replaced by the OTP
                        // request's reply a few steps later.
                        fResponse = await restClient.Invoke<FSwitchManagePayeeRequest, FResponse>(requestSelf, HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    // The ADD reply's message is shown for two seconds and then
                                    // popped before the OTP is requested. The loader from the ADD
                                    // call is not hidden first; the OTP request shows it again.
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup(fResponse.Error.Message, 0), true);
                                    await Task.Delay(2000);
                                    await PopupNavigation.Instance.PopAsync();
                                    try
                                    {

                                            // Stored before the request, so that onClickResendOTP
                                            // sends the same variable1 as this first OTP request.
                                            BeneName = "";
                                            BeneName = OBRELIXBeneficiaryName;
                                        var request = new FSwitchOTPGenerationRequest
                                        {
                                            RequestType = "ADDBENEFICIARY",
                                        variable1 = OBRELIXBeneficiaryName
                                        };

                                        UserDialogs.Instance.ShowLoading("", null);
                                        fResponse = await restClient.Invoke<FSwitchOTPGenerationRequest, FResponse>
                                                (request, HeaderGlobal.Headers, "N");
                                        if (fResponse != null)
                                        {
                                            if (fResponse.Error != null)
                                            {
                                                // On success the loader is hidden and OTPStack and
                                                // BtnEnable turn on. OnTimeEvent then starts without
                                                // being awaited, so this handler finishes while the
                                                // countdown keeps running.
                                                if (fResponse.Error.Code == 0)
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                                    OTPStack = "True";
                                                    BtnEnable = true;
                                                    WithinBeneficiary = false;
                                                    OnTimeEvent();
                                                }
                                                else
                                                {
                                                    // When the OTP request fails, OTPStack is left as it
                                                    // was, and nothing here undoes the ADD call that
                                                    // already succeeded.
                                                    UserDialogs.Instance.HideLoading();
                                                    OTPSubmitButtonEnable = true;
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                OTPSubmitButtonEnable = true;
                                                if (fResponse.Error.Message == "")
                                                {
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                                }
                                                else
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            OTPSubmitButtonEnable = true;
                                            if (fResponse.Error.Message == "")
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                            }
                                            else
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                        }
                                    }
                                    catch (RestClientException)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                    catch (Exception)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                }
                                else
                                {
                                    // A nonzero code from the ADD call stops the attempt with the
                                    // server's message in an InfoPopup, and no OTP is requested.
                                    // The OTP field is still cleared.
                                    UserDialogs.Instance.HideLoading();
                                    OTP = "";
                                    await PopupNavigation.Instance.PushAsync(new InfoPopup(fResponse.Error.Message, 1), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTP = "";
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTP = "";
                            await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                        }

                    }
                    catch (RestClientException)
                    {
                        // Any exception from building or sending the INTRA requests ends up here.
                        // RestClientException and other exceptions are handled the same way.
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else if (payeemode == "IMPS- mobile number")
                {
                    if (string.IsNullOrEmpty(IMPSMobileBeneficiaryName))
                    {
                        IMPSMobileBenNameHasError = false;
                        IMPSMobileBenNameHasError = true;
                        IMPSMobileBenNameHasErrorText = "Please enter the beneficiary name";
                        return;
                    }
                    // Unlike the INTRA name, digits are not allowed here, so "Abc 12" fails. A
                    // name of spaces only, such as "   ", still passes, and there is no minimum
                    // length beyond being non-empty.
                    if (!Regex.IsMatch(IMPSMobileBeneficiaryName, "^[a-zA-Z_ ]*$"))
                    {
                        IMPSMobileBenNameHasError = false;
                        IMPSMobileBenNameHasError = true;
                        IMPSMobileBenNameHasErrorText = "Enter Valid payee name";
                        return;
                    }
                    if (string.IsNullOrEmpty(IMPSMobileNo))
                    {
                        IMPSMobileHasError = false;
                        IMPSMobileHasError = true;
                        IMPSMobileHasErrortext = "Please enter the mobile number";
                        return;
                    }
                    // Only a minimum of 10 characters is enforced, with no upper limit or
                    // digit-only rule here. "98765.4321" has length 10 and is caught by the dot
                    // check next, and "0987654321" by the leading-zero check after it.
                    if (IMPSMobileNo.Length < 10)
                    {
                        IMPSMobileHasError = false;
                        IMPSMobileHasError = true;
                        IMPSMobileHasErrortext = "Please enter valid mobile number";
                        return;
                    }
                    if (IMPSMobileNo.Contains("."))
                    {
                        IMPSMobileHasError = false;
                        IMPSMobileHasError = true;
                        IMPSMobileHasErrortext = " Please enter valid mobile number";
                        return;
                    }
                    if (IMPSMobileNo.StartsWith("0"))
                    {
                        IMPSMobileHasError = false;
                        IMPSMobileHasError = true;
                        IMPSMobileHasErrortext = " Please enter valid mobile number";
                        return;
                    }
                    if (string.IsNullOrEmpty(IMPSMobileMMID))
                    {
                        IMPSMobileMMIDHasError = false;
                        IMPSMobileMMIDHasError = true;
                        IMPSMobileMMIDHasErrorText = "Please enter the MMID";
                        return;
                    }
                    // Only a leading dot and a length under 7 are rejected. "1234567" passes, and
                    // so does "12.4567", because a dot anywhere else is not tested.
                    if (IMPSMobileMMID.StartsWith("."))
                    {
                        IMPSMobileMMIDHasError = false;
                        IMPSMobileMMIDHasError = true;
                        IMPSMobileMMIDHasErrorText = "Please enter valid MMID";
                        return;
                    }
                    if (IMPSMobileMMID.Length < 7)
                    {
                        IMPSMobileMMIDHasError = false;
                        IMPSMobileMMIDHasError = true;
                        IMPSMobileMMIDHasErrorText = "MMID cannot be less than 7 digits";
                        return;
                    }
                    // The mobile mode shares TpinInter with the INTER mode, so a value typed in
                    // one stays in place for the other.
                    if (string.IsNullOrEmpty(TpinInter))
                    {
                        TpinInterHasError = false;
                        TpinInterHasError = true;
                        TpinInterErrorText = "Please enter Tpin";
                        return;
                    }
                    // No payee is submitted before the OTP in this mode. The ADD request with
                    // payeeSubType "P2P" is sent only after the OTP is accepted in
                    // OnClickAddBeneficiary.
                    try
                    {
                        BeneName = "";
                        BeneName = IMPSMobileBeneficiaryName;
                        var request = new FSwitchOTPGenerationRequest
                        {
                            RequestType = "ADDBENEFICIARY",
                            variable1 = IMPSMobileBeneficiaryName
                        };
                        var restClient = new RestClient();

                        UserDialogs.Instance.ShowLoading("", null);
                        fResponse = await restClient.Invoke<FSwitchOTPGenerationRequest, FResponse>
                                (request, HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                    OTPStack = "True";
                                    // Here the success path enables OTPSubmitButtonEnable, while
                                    // the INTRA and INTER successes enable BtnEnable.
                                    OTPSubmitButtonEnable = true;
                                    WithinBeneficiary = false;
                                    OnTimeEvent();
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTPSubmitButtonEnable = true;
                                if (fResponse.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                                else
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTPSubmitButtonEnable = true;
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    catch (RestClientException)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else if (payeemode == "INTER")
                {
                    // The beneficiary name gets no format check in this method. A filled
                    // beneficiary name only switches off the nick-name rules that test it. With
                    // both fields empty this check fails; with nick "Ab" and no name, the length
                    // check below fails.
                    if (string.IsNullOrEmpty(IMPSAccBeneNickName) && string.IsNullOrEmpty(IMPSAccBeneficiaryName))
                    {
                        IMPSAccBenNickNameHasError = false;
                        IMPSAccBenNickNameHasError = true;
                        IMPSAccBenNickNameHasErrorText = "Please enter the beneficiary nick name";
                        return;
                    }
                    if (!string.IsNullOrEmpty(IMPSAccBeneNickName) && IMPSAccBeneNickName.Length < 3 && string.IsNullOrEmpty(IMPSAccBeneficiaryName))
                    {
                        IMPSAccBenNickNameHasError = false;
                        IMPSAccBenNickNameHasError = true;
                        IMPSAccBenNickNameHasErrorText = "Beneficiary nick name cannot be less than 3 char.";
                        return;
                    }
                    // && binds tighter than ||, so this reads: nick not empty and (nick has a
                    // disallowed character, or nick is only underscores and spaces while the name
                    // is empty). So "a.b" is rejected even when a beneficiary name is present,
                    // while "__" is rejected only when the name is empty.
                    if (!string.IsNullOrEmpty(IMPSAccBeneNickName) && (!Regex.IsMatch(IMPSAccBeneNickName, "^[a-zA-Z0-9_ ]*$") || Regex.IsMatch(IMPSAccBeneNickName, "^[_\\ ]*$") && string.IsNullOrEmpty(IMPSAccBeneficiaryName)))
                    {
                        IMPSAccBenNickNameHasError = false;
                        IMPSAccBenNickNameHasError = true;
                        IMPSAccBenNickNameHasErrorText = "Enter valid payee nick name";
                        return;
                    }
                    if (string.IsNullOrEmpty(IMPSAccAccountNumber))
                    {
                        IMPSAccNumHasError = false;
                        IMPSAccNumHasError = true;
                        IMPSAccNumHasErrorText = "Please enter the account number";
                        return;
                    }
                    if (!Regex.IsMatch(IMPSAccAccountNumber, "^[a-zA-Z0-9]+$"))
                    {
                        IMPSAccNumHasError = false;
                        IMPSAccNumHasError = true;
                        IMPSAccNumHasErrorText = " Please enter valid account number";
                        return;
                    }
                    // Together with the next check, accepted numbers are 8 to 20 letters or
                    // digits: a 7-character number fails here and a 21-character one fails below.
                    if (IMPSAccAccountNumber.Length < 8)
                    {
                        IMPSAccNumHasError = false;
                        IMPSAccNumHasError = true;
                        IMPSAccNumHasErrorText = " Account number cannot be less than 8 digits";
                        return;
                    }
                    if (IMPSAccAccountNumber.Length > 20)
                    {
                        IMPSAccNumHasError = false;
                        IMPSAccNumHasError = true;
                        IMPSAccNumHasErrorText = " Account number should be upto 20 digits";
                        return;
                    }
                    if (!Regex.IsMatch(IMPSAccAccountNumber, "[A-z|a-z|0-9]{1,20}$"))
                    {
                        IMPSAccNumHasError = false;
                        IMPSAccNumHasError = true;
                        IMPSAccNumHasErrorText = "Please enter valid account number";
                        return;
                    }
                    if (string.IsNullOrEmpty(IMPSConfirmAccAccountNumber))
                    {
                        IMPSConfirmAccNumHasError = false;
                        IMPSConfirmAccNumHasError = true;
                        IMPSConfirmAccNumHasErrorText = "Please enter confirm beneficiary account number";
                        return;
                    }
                    if (IMPSAccAccountNumber != IMPSConfirmAccAccountNumber)
                    {
                        IMPSConfirmAccNumHasError = false;
                        IMPSConfirmAccNumHasError = true;
                        IMPSConfirmAccNumHasErrorText = "Account number does not match the above account number";
                        return;
                    }
                    if (string.IsNullOrEmpty(IMPSAccIFSCCode))
                    {
                        IMPSAccIFSCHasError = false;
                        IMPSAccIFSCHasError = true;
                        IMPSAccIFSCHasErrorText = "Please enter the IFSC code";
                        return;
                    }
                    // StartsWith is case-sensitive and runs before the format check, so only the
                    // uppercase form of this prefix is sent to the within-bank message.
                    if (IMPSAccIFSCCode.StartsWith("UBIN0CG"))
                    {
                        IMPSAccIFSCHasError = false;
                        IMPSAccIFSCHasError = true;
                        IMPSAccIFSCHasErrorText = "Use within Bank Beneficiary to add GARNENO accounts";
                        return;
                    }
                    // This flag check runs before the format check. A malformed code therefore
                    // gets the same message from here whenever the flag is still false. The flag
                    // comes from IFSCUnfocessed or BenNameValidateByAccno, not from the code typed
                    // here.
                    if (ifscvalidate == false)
                    {
                        IMPSAccIFSCHasError = false;
                        IMPSAccIFSCHasError = true;
                        IMPSAccIFSCHasErrorText = " Please enter valid IFSC code";
                        return;
                    }
                    // Needs, at the end of the string, four letters, the digit 0 and six letters
                    // or digits: "ABCD0123456" matches, "ABCD1123456" does not. Only the end is
                    // anchored, so extra characters in front are not rejected by this pattern.
                    if (!Regex.IsMatch(IMPSAccIFSCCode, "[A-Z|a-z]{4}([0])[[A-Z|a-z|0-9]{6}$"))
                    {
                        IMPSAccIFSCHasError = false;
                        IMPSAccIFSCHasError = true;
                        IMPSAccIFSCHasErrorText = " Please enter valid IFSC code";
                        return;
                    }
                    if (string.IsNullOrEmpty(TpinInter))
                    {
                        TpinInterHasError = false;
                        TpinInterHasError = true;
                        TpinInterErrorText = "Please enter Tpin";
                        return;
                    }
                    try
                    {
                        // An empty beneficiary name is replaced by the nick name through the bound
                        // property. From here on the ADD request, BeneName and the final add
                        // request all carry the nick name.
                        if (string.IsNullOrEmpty(IMPSAccBeneficiaryName))
                        {
                            IMPSAccBeneficiaryName = IMPSAccBeneNickName;
                        }

                        var restClient = new RestClient();

                        string hashpwd = CryptoHelpers.GeneratePasswordHash(TpinInter.ToString());
                        // Unlike INTRA, this first ADD request includes ifscCode and uses
                        // payeeType "MBINTER" with subtype "P2A". The TPIN is hashed the same way.
                        var requestSelf = new FSwitchManagePayeeRequest
                        {
                            requestType = "ADD",
                            mobileNumber = HeaderGlobal.Headers.MobileNo,
                            customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                            payeeType = "MBINTER",
                            payeeSubType = "P2A",
                            payeeName = IMPSAccBeneficiaryName,
                            payeeMobileNumber = "NA",
                            payeeMmid = "NA",
                            accountNumber = IMPSAccAccountNumber,
                            ifscCode = IMPSAccIFSCCode,
                            accountType = "11",
                            TPin = hashpwd
                        };

                        UserDialogs.Instance.ShowLoading("", null);
                        // Kept in a local instead of fResponse, so the OTP request below can use
                        // the shared field without losing the ADD result before it is checked.
                        FResponse ss = await restClient.Invoke<FSwitchManagePayeeRequest, FResponse>(requestSelf, HeaderGlobal.Headers, "N");
                        if (ss != null)
                        {
                            if (ss.Error != null)
                            {
                                if (ss.Error.Code == 0)
                                {
                                    // As in the INTRA branch, the ADD message is shown for two
                                    // seconds and popped before the OTP is requested.
                                    await PopupNavigation.Instance.PushAsync(new SuccessPopup(ss.Error.Message, 0), true);
                                    await Task.Delay(2000);
                                    await PopupNavigation.Instance.PopAsync();

                                    try
                                    {
                                        BeneName = "";
                                        BeneName = IMPSAccBeneficiaryName;
                                        var request = new FSwitchOTPGenerationRequest
                                        {
                                            RequestType = "ADDBENEFICIARY",
                                            variable1 = IMPSAccBeneficiaryName
                                        };

                                        UserDialogs.Instance.ShowLoading("", null);
                                        fResponse = await restClient.Invoke<FSwitchOTPGenerationRequest, FResponse>
                                                (request, HeaderGlobal.Headers, "N");
                                        if (fResponse != null)
                                        {
                                            if (fResponse.Error != null)
                                            {
                                                if (fResponse.Error.Code == 0)
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                                    OTPStack = "True";
                                                    BtnEnable = true;
                                                    WithinBeneficiary = false;
                                                    OnTimeEvent();
                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    OTPSubmitButtonEnable = true;
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                OTPSubmitButtonEnable = true;
                                                if (fResponse.Error.Message == "")
                                                {
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                                }
                                                else
                                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            OTPSubmitButtonEnable = true;
                                            if (fResponse.Error.Message == "")
                                            {
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                            }
                                            else
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                        }
                                    }
                                    catch (RestClientException)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                    catch (Exception)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTPSubmitButtonEnable = true;
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                }
                                else
                                {
                                    // A nonzero ADD code ends the attempt with the server's
                                    // message; no OTP is requested and the OTP field is cleared.
                                    UserDialogs.Instance.HideLoading();
                                    OTP = "";
                                    await PopupNavigation.Instance.PushAsync(new InfoPopup(ss.Error.Message, 1), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTP = "";
                                await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTP = "";
                            await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                    }
                    catch (RestClientException)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else if (payeemode == "NEFT/RTGS")
                {
                    // The four NEFT/RTGS inputs are only checked for emptiness. No format, length,
                    // own-account or lookup-flag rule applies in this mode.
                    if (string.IsNullOrEmpty(NEFTBeneficiaryName))
                    {
                        NEFTBenNameHasError = false;
                        NEFTBenNameHasError = true;
                        NEFTBenNameHasErrorText = "Please enter the beneficiary name";
                        return;
                    }
                    if (string.IsNullOrEmpty(NEFTAccountNumber))
                    {
                        NEFTAccNoHasError = false;
                        NEFTAccNoHasError = true;
                        NEFTAccNoHasErrorText = "Please enter the account number";
                        return;
                    }
                    if (string.IsNullOrEmpty(NEFTIFSCCode))
                    {
                        NEFTIFSCHasError = false;
                        NEFTIFSCHasError = true;
                        NEFTIFSCHasErrorText = "Please enter the IFSC Code";
                        return;
                    }
                    if (string.IsNullOrEmpty(NEFTTPIN))
                    {
                        NEFTTPINHasError = false;
                        NEFTTPINHasError = true;
                        NEFTTPINHasErrorText = "Please enter the TPIN";
                        return;
                    }
                    try
                    {
                        // The request carries no variable1, and BeneName is left unchanged, unlike
                        // the other modes.
                        var request = new FSwitchOTPGenerationRequest
                        {
                            RequestType = "ADDBENEFICIARY",
                        };
                        var restClient = new RestClient();

                        UserDialogs.Instance.ShowLoading("", null);
                        fResponse = await restClient.Invoke<FSwitchOTPGenerationRequest, FResponse>
                                (request, HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                                    // Success sets the same OTP state as the mobile mode: OTPStack
                                    // "True", OTPSubmitButtonEnable true, WithinBeneficiary false,
                                    // then an unawaited countdown.
                                    OTPStack = "True";
                                    OTPSubmitButtonEnable = true;
                                    WithinBeneficiary = false;
                                    OnTimeEvent();
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTPSubmitButtonEnable = true;
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTPSubmitButtonEnable = true;
                                if (fResponse.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                                else
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTPSubmitButtonEnable = true;
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    catch (RestClientException)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }
        /// <summary>
        /// Looks up an IFSC code with the server and returns the bank name, also writing it to
        /// BankName; every failure path returns an empty string. On error code 0 it sets the static
        /// ifscvalidate before looking at the name, so the flag turns true even when the reply has
        /// no bank name; that case shows the reply's Status.Message and returns the empty or null
        /// name. Every path hides the loading indicator, even though this method never shows one.
        /// </summary>
        public async Task<string> IFSCUnfocessed(string ifsc)
        {
            try
            {

                try
                {
                    var restClient = new RestClient();
                    var requestself = new FSwitchIFSCCodeValidationRequest
                    {
                        IfscCode = ifsc
                    };
                    fResponse = null;
                    fResponse = await restClient.Invoke<FSwitchIFSCCodeValidationRequest, FResponse>(requestself, HeaderGlobal.Headers, "N");
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                ifscresponse = JsonConvert.DeserializeObject<FSwitchIFSCCodeValidationResponse>(fResponse.Body);
                                ifscvalidate = true;
                                UserDialogs.Instance.HideLoading();
                                BankName = ifscresponse.BankName;
                                if (!string.IsNullOrEmpty(BankName))
                                {

                                    return BankName;
                                }
                                else
                                {

                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(ifscresponse.Status.Message, 0), true);
                                    return BankName;
                                }


                            }
                            else
                            {
                                // A nonzero code clears BankName, so a bank name from an earlier
                                // lookup does not stay on screen next to a rejected code.
                                BankName = "";
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                return BankName;
                            }
                        }
                        else
                        {
                            BankName = "";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            return BankName;
                        }
                    }
                    else
                    {
                        BankName = "";
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        return BankName;
                    }
                }
                catch (Exception ex)
                {
                    // The outer catch repeats this fallback and is reached only if the code inside
                    // this inner handler throws.
                    BankName = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    return BankName;
                }
            }
            catch (Exception ex)
            {
                BankName = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                return BankName;
            }
        }
        /// <summary>
        /// Asks the server for the registered name behind an account number and IFSC. It sends the
        /// logged-in customer's name as remitter, with sub-product "IMPS" and channel "MB". Success
        /// also sets the static ifscvalidate, so a name lookup counts as IFSC validation for the
        /// INTER checks in onclickOTPGeneration. Returns the cleaned name, or an empty string on
        /// every other path.
        /// </summary>
        public async Task<string> BenNameValidateByAccno(string accnumber, string ifsc)
        {
            string BeneficiaryName = "";
            try
            {
                try
                {
                    var restClient = new RestClient();
                    var requestself = new FSwitchBeneficiaryLookupRequestNpci
                    {
                        RemitterName = AppState.Current.LoginResponse.CustomerName,
                        BenefAccountNo = accnumber,
                        BenefIfsc = ifsc,
                        SubProductType = "IMPS",
                        ChannelId = "MB"
                    };
                    fResponse = null;
                    fResponse = await restClient.Invoke<FSwitchBeneficiaryLookupRequestNpci, FResponse>(requestself, HeaderGlobal.Headers, "N");
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                // This local shadows the ifscresponse field, so the field keeps
                                // the last IFSCUnfocessed result.
                                var ifscresponse = JsonConvert.DeserializeObject<FSwitchBeneficiaryLookupResponseNpci>(fResponse.Body);
                                ifscvalidate = true;
                                UserDialogs.Instance.HideLoading();
                                // Each run of characters other than letters, digits and underscore
                                // becomes one space: "AB.,CD" becomes "AB CD". Runs at the start
                                // or end become a single space that is not trimmed, so "-AB"
                                // returns " AB". A null beneName makes Regex.Replace throw, which
                                // the catch below turns into the generic popup and an empty
                                // result.
                                BeneficiaryName = Regex.Replace(ifscresponse.beneName, "[^a-zA-Z0-9_]+", " ");
                                if (!string.IsNullOrEmpty(BeneficiaryName))
                                {
                                    return BeneficiaryName;
                                }
                                else
                                {
                                    BeneficiaryName = "";
                                    return BeneficiaryName;
                                }
                            }
                            else
                            {
                                BeneficiaryName = "";
                                UserDialogs.Instance.HideLoading();
                                // When the message is empty, the numeric code is shown instead; a
                                // code of 5 would show "5".
                                if (fResponse.Error.Message != "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                    return BeneficiaryName;
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Code.ToString(), 0), true);
                                    return BeneficiaryName;
                                }
                            }
                        }
                        else
                        {
                            BeneficiaryName = "";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                            return BeneficiaryName;
                        }
                    }
                    else
                    {
                        BeneficiaryName = "";
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        return BeneficiaryName;
                    }
                }
                catch (Exception ex)
                {
                    BeneficiaryName = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    return BeneficiaryName;
                }
            }
            catch (Exception ex)
            {
                BeneficiaryName = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                return BeneficiaryName;
            }
        }
        /// <summary>
        /// Checks an account number with the server and returns its holder name. On error code 0 it
        /// sets the static accvalidate before looking at the name. Every failure path sets
        /// accholname to an empty string, shows a popup and returns that empty string.
        /// </summary>
        public async Task<string> AccNumberUnFocused(string acno)
        {
            try
            {

                try
                {
                    var restClient = new RestClient();
                    var requestself = new FSwitchValidateIntraAccountRequest
                    {
                        AccountNumber = acno
                    };
                    fResponse = null;
                    fResponse = await restClient.Invoke<FSwitchValidateIntraAccountRequest, FResponse>(requestself, HeaderGlobal.Headers, "N");
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            if (fResponse.Error.Code == 0)
                            {
                                accresponse = JsonConvert.DeserializeObject<CbsValidateIntraResponse>(fResponse.Body);
                                accvalidate = true;
                                UserDialogs.Instance.HideLoading();
                                accholname = accresponse.AccountHolderName;
                                if (!string.IsNullOrEmpty(accholname))
                                {

                                    return accholname;
                                }
                                else
                                {
                                    // When the reply has no holder name, a fixed literal is stored
                                    // and returned. The caller therefore gets a non-empty value,
                                    // unlike the failure paths, which all return an empty string.
                                    accholname = "UBIN0CG0001";
                                    return accholname;
                                }
                            }
                            else
                            {
                                accholname = "";
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                return accholname;
                            }
                        }
                        else
                        {
                            accholname = "";
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            return accholname;
                        }
                    }
                    else
                    {
                        accholname = "";
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        return accholname;
                    }
                }
                catch (Exception ex)
                {
                    accholname = "";
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    return accholname;
                }
            }
            catch (Exception ex)
            {
                accholname = "";
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                return accholname;
            }
        }
        /// <summary>
        /// Counts down about 100 seconds: the loop makes 100 passes, and each waits one second
        /// before updating. delay takes i's value before the decrement, so the passes show 99, 98
        /// ... 1. The last pass gets 0, which restores "Resend OTP" and sets BtnEnable true. It is
        /// async void and started without await, so each call runs its own loop and callers cannot
        /// wait for it or see its exceptions.
        /// </summary>
        async void OnTimeEvent()
        {
            int i = 99;
            for (int one = 0; one <= 99; ++one)
            {
                await Task.Delay(1000);
                int delay = i--;
                Seconds = "Resend OTP in " + delay.ToString() + " Sec.";
                // Forced false on every pass, so after the first second the control stays disabled
                // until the zero pass turns it back on. Callers set BtnEnable true just before
                // starting, so it is enabled for that first second.
                BtnEnable = false;
                if (delay == 0)
                {
                    Seconds = "Resend OTP";
                    BtnEnable = true;
                }
            }
        }
        /// <summary>
        /// Second step of adding a payee. It checks the OTP text, then sends an OTP validation
        /// request for the current mode, and only on error code 0 sends a ManagePayee ADD request
        /// with the hashed TPIN. The INTRA and INTER add requests include the otp field; the mobile
        /// and NEFT/RTGS requests do not. A resultCode of 0 in the parsed body counts as success:
        /// it sets static flags on TransferPage and TransferPageViewModel, shows a SuccessPopup and
        /// clears that mode's main inputs.
        /// </summary>
        async void OnClickAddBeneficiary(object obj)
        {
            try
            {
                // Locally, the OTP is only checked for being empty or blank and for having at
                // least six characters. "12345" fails, while "1234567" and "12 456" pass and are
                // left to the server.
                if (string.IsNullOrEmpty(OTP) || string.IsNullOrWhiteSpace(OTP))
                {
                    OtpError = false;
                    OtpError = true;
                    OTPErrorText = "Please enter valid OTP";
                    return;
                }
                if (OTP == "")
                {
                    OtpError = false;
                    OtpError = true;
                    OTPErrorText = "Please enter valid OTP";
                    return;
                }
                if (OTP.Length < 6)
                {
                    OtpError = false;
                    OtpError = true;
                    OTPErrorText = "Please enter valid OTP";
                    return;
                }

                // Stamped after the OTP passes the local checks and before any request, so it is
                // updated even when the server later rejects the OTP.
                AppState.setOlderDate = DateTime.Now;
                if (payeemode == "INTRA")
                {
                    try
                    {
                        // OTP validation carries only the request type and the OTP; the payee
                        // details follow in a separate request once it succeeds.
                        var OTPrequest = new FSwitchOTPValidationRequest
                        {
                            RequestType = "ADDBENEFICIARY",
                            OneTimePass = OTP,
                        };
                        var restClient = new RestClient();
                        UserDialogs.Instance.ShowLoading("", null);
                        fResponse = await restClient.Invoke<FSwitchOTPValidationRequest, FResponse>(OTPrequest, HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    try
                                    {
                                        // TpinIntra is hashed again here and not checked again, so
                                        // it must still be the value entered before the OTP was
                                        // requested.
                                        string hashpwd = CryptoHelpers.GeneratePasswordHash(TpinIntra.ToString());
                                        // The same fields as the first INTRA ADD request, plus
                                        // ifscCode from the IFSC property and the entered otp.
                                        var requestSelf = new FSwitchManagePayeeRequest
                                        {
                                            requestType = "ADD",
                                            mobileNumber = HeaderGlobal.Headers.MobileNo,
                                            customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                                            payeeType = "MBINTRA",
                                            payeeSubType = "A2A",
                                            payeeName = OBRELIXBeneficiaryName,
                                            payeeMobileNumber = "NA",
                                            payeeMmid = "NA",
                                            accountNumber = OBRELIXAccountNumber,
                                            ifscCode = IFSC,
                                            accountType = "11",
                                            TPin = hashpwd,
                                            otp = OTP
                                        };

                                        UserDialogs.Instance.ShowLoading("", null);
                                        FResponse ss = await restClient.Invoke<FSwitchManagePayeeRequest, FResponse>(requestSelf, HeaderGlobal.Headers, "N");
                                        if (ss != null)
                                        {
                                            if (ss.Error != null)
                                            {
                                                // An empty server message is replaced with the
                                                // generic text, so both alert paths below always get
                                                // non-empty text.
                                                ss.Error.Message = (ss.Error.Message == "" || string.IsNullOrEmpty(ss.Error.Message)) ? AppState.Something_Went_Wrong : ss.Error.Message;
                                                if (ss.Error.Code == 0)
                                                {
                                                    response = JsonConvert.DeserializeObject<ResponseStatus>(ss.Body);
                                                    // Error code 0 only means the request went through;
                                                    // the body's resultCode must also be 0 for the add
                                                    // to count. Otherwise the body's Message, or the
                                                    // generic text when it is empty, is shown and the
                                                    // OTP is cleared for another try.
                                                    if (response.resultCode == 0)
                                                    {
                                                        OTPStack = "False";
                                                        WithinBeneficiary = true;
                                                        UserDialogs.Instance.HideLoading();
                                                        // These static flags are set only when an add
                                                        // succeeds, and the same three assignments appear in
                                                        // all four modes.
                                                        TransferPage.Back = false;
                                                        TransferPage.firstappearance = false;
                                                        TransferPageViewModel.bindlistclose = true;
                                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup(response.Message,2), true);
                                                        // Only the name and account number are cleared; the
                                                        // confirmation number and TPIN keep their values.
                                                        OBRELIXBeneficiaryName = "";
                                                        OBRELIXAccountNumber = "";
                                                    }
                                                    else
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        OTP = "";
                                                        await AlertService.ShowErrorAlert(string.IsNullOrEmpty(response.Message) ? AppState.Something_Went_Wrong : response.Message);
                                                    }
                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    OTP = "";
                                                    await AlertService.ShowErrorAlert(ss.Error.Message);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                OTP = "";
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            OTP = "";
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                        }
                                    }
                                    catch (RestClientException)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTP = "";
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                    catch (Exception)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTP = "";
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                    }
                                }
                                else
                                {
                                    // A rejected OTP clears the OTP field, shows the server's
                                    // message and never sends the payee request.
                                    UserDialogs.Instance.HideLoading();
                                    OTP = "";
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTP = "";
                                if (fResponse.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                                else
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTP = "";
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    catch (RestClientException)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else if (payeemode == "IMPS- mobile number")
                {
                    try
                    {
                        var OTPrequest = new FSwitchOTPValidationRequest
                        {
                            RequestType = "ADDBENEFICIARY",
                            OneTimePass = OTP,
                        };
                        var restClient = new RestClient();
                        UserDialogs.Instance.ShowLoading("", null);
                        fResponse = await restClient.Invoke<FSwitchOTPValidationRequest, FResponse>(OTPrequest, HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    try
                                    {
                                        // The payee is identified by mobile number and MMID, with
                                        // account number and IFSC set to "NA". The TPIN hash is
                                        // computed inline and no otp field is sent.
                                        var requestSelf = new FSwitchManagePayeeRequest
                                        {
                                            requestType = "ADD",
                                            mobileNumber = HeaderGlobal.Headers.MobileNo,
                                            customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                                            payeeType = "MBINTER",
                                            payeeSubType = "P2P",
                                            payeeName = IMPSMobileBeneficiaryName,
                                            payeeMobileNumber = IMPSMobileNo,
                                            payeeMmid = IMPSMobileMMID,
                                            accountNumber = "NA",
                                            ifscCode = "NA",
                                            accountType = "11",
                                            TPin = CryptoHelpers.GeneratePasswordHash(TpinInter.ToString())
                                        };

                                        UserDialogs.Instance.ShowLoading("", null);
                                        fResponse = await restClient.Invoke<FSwitchManagePayeeRequest, FResponse>(requestSelf, HeaderGlobal.Headers, "N");
                                        // The ADD reply is copied into fresponse, and all the
                                        // checks below read that field.
                                        fresponse = fResponse;
                                        if (fresponse != null)
                                        {
                                            if (fresponse.Error != null)
                                            {
                                                fresponse.Error.Message = (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message)) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                                                if (fresponse.Error.Code == 0)
                                                {
                                                    // Unlike INTRA and INTER, a successful add here
                                                    // leaves OTPStack and the panel flags as they are,
                                                    // and the failure paths in this branch keep the OTP
                                                    // text.
                                                    response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                                                    if (response.resultCode == 0)
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        TransferPage.Back = false;
                                                        TransferPage.firstappearance = false;
                                                        TransferPageViewModel.bindlistclose = true;
                                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup(response.Message,2), true);
                                                        IMPSMobileBeneficiaryName = "";
                                                        IMPSMobileNo = "";
                                                        IMPSMobileMMID = "";
                                                    }
                                                    else
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        await AlertService.ShowErrorAlert(string.IsNullOrEmpty(response.Message) ? AppState.Something_Went_Wrong : response.Message);
                                                    }
                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                        }
                                    }
                                    catch (RestClientException)
                                    {
                                        UserDialogs.Instance.HideLoading();

                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                    }
                                    catch (Exception)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (fResponse.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                                else
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    catch (RestClientException)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else if (payeemode == "INTER")
                {
                    try
                    {
                        var OTPrequest = new FSwitchOTPValidationRequest
                        {
                            RequestType = "ADDBENEFICIARY",
                            OneTimePass = OTP,
                        };
                        var restClient = new RestClient();
                        UserDialogs.Instance.ShowLoading("", null);
                        fResponse = await restClient.Invoke<FSwitchOTPValidationRequest, FResponse>(OTPrequest, HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    try
                                    {
                                        // Hashes TpinInter, the same field whose hash went into
                                        // the first INTER ADD request.
                                        string hashpwd = CryptoHelpers.GeneratePasswordHash(TpinInter.ToString());
                                        // payeeName uses IMPSAccBeneficiaryName, which may already
                                        // hold the nick name copied in during the OTP request
                                        // step.
                                        var requestSelf = new FSwitchManagePayeeRequest
                                        {
                                            requestType = "ADD",
                                            mobileNumber = HeaderGlobal.Headers.MobileNo,
                                            customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                                            payeeType = "MBINTER",
                                            payeeSubType = "P2A",
                                            payeeName = IMPSAccBeneficiaryName,
                                            payeeMobileNumber = "NA",
                                            payeeMmid = "NA",
                                            accountNumber = IMPSAccAccountNumber,
                                            ifscCode = IMPSAccIFSCCode,
                                            accountType = "11",
                                            TPin = hashpwd,
                                            otp = OTP
                                        };

                                        UserDialogs.Instance.ShowLoading("", null);
                                        fResponse = await restClient.Invoke<FSwitchManagePayeeRequest, FResponse>(requestSelf, HeaderGlobal.Headers, "N");
                                        fresponse = fResponse;
                                        if (fresponse != null)
                                        {
                                            if (fresponse.Error != null)
                                            {
                                                fresponse.Error.Message = (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message)) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                                                if (fresponse.Error.Code == 0)
                                                {
                                                    response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                                                    if (response.resultCode == 0)
                                                    {
                                                        // Success returns OTPStack to "False" and sets
                                                        // interBeneficiary rather than WithinBeneficiary, so
                                                        // WithinBeneficiary stays false from the OTP request
                                                        // step.
                                                        OTPStack = "False";
                                                        interBeneficiary = true;
                                                        UserDialogs.Instance.HideLoading();
                                                        TransferPage.Back = false;
                                                        TransferPage.firstappearance = false;
                                                        TransferPageViewModel.bindlistclose = true;
                                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup(response.Message,2), true);
                                                        // The nick name, the confirmation number and
                                                        // TpinInter are not cleared.
                                                        IMPSAccBeneficiaryName = "";
                                                        IMPSAccAccountNumber = "";
                                                        IMPSAccIFSCCode = "";
                                                    }
                                                    else
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        OTP = "";
                                                        await AlertService.ShowErrorAlert(string.IsNullOrEmpty(response.Message) ? AppState.Something_Went_Wrong : response.Message);
                                                    }
                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    OTP = "";
                                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                OTP = "";
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            OTP = "";
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                        }
                                    }
                                    catch (RestClientException)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTP = "";
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                    }
                                    catch (Exception)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        OTP = "";
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    OTP = "";
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                OTP = "";
                                if (fResponse.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                                else
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            OTP = "";
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    catch (RestClientException)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                        OTP = "";
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else if (payeemode == "NEFT/RTGS")
                {
                    
                    try
                    {
                        var OTPrequest = new FSwitchOTPValidationRequest
                        {
                            RequestType = "ADDBENEFICIARY",
                            OneTimePass = OTP,
                        };
                        var restClient = new RestClient();
                        UserDialogs.Instance.ShowLoading("", null);
                        fResponse = await restClient.Invoke<FSwitchOTPValidationRequest, FResponse>(OTPrequest, HeaderGlobal.Headers, "N");
                        if (fResponse != null)
                        {
                            if (fResponse.Error != null)
                            {
                                if (fResponse.Error.Code == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    try
                                    {
                                        // Uses NEFTTPIN, not the INTRA or INTER TPIN, and it is
                                        // hashed only at this point because the NEFT/RTGS flow
                                        // sends no earlier ADD request.
                                        string hashpwd = CryptoHelpers.GeneratePasswordHash(NEFTTPIN.ToString());
                                        // payeeType is "MBINTRA" with subtype "NEFTRTGS" and
                                        // account type "NA", and no otp field is sent.
                                        var requestSelf = new FSwitchManagePayeeRequest
                                        {
                                            requestType = "ADD",
                                            mobileNumber = HeaderGlobal.Headers.MobileNo,
                                            customerNumber = AppState.Current.LoginResponse.CustomerNumber,
                                            payeeType = "MBINTRA",
                                            payeeSubType = "NEFTRTGS",
                                            payeeName = NEFTBeneficiaryName,
                                            payeeMobileNumber = "NA",
                                            payeeMmid = "NA",
                                            accountNumber = NEFTAccountNumber,
                                            ifscCode = NEFTIFSCCode,
                                            accountType = "NA",
                                            TPin = hashpwd
                                        };

                                        UserDialogs.Instance.ShowLoading("", null);
                                        fResponse = await restClient.Invoke<FSwitchManagePayeeRequest, FResponse>(requestSelf, HeaderGlobal.Headers, "N");
                                        fresponse = fResponse;
                                        if (fresponse != null)
                                        {
                                            if (fresponse.Error != null)
                                            {
                                                fresponse.Error.Message = (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message)) ? AppState.Something_Went_Wrong : fresponse.Error.Message;
                                                if (fresponse.Error.Code == 0)
                                                {
                                                    response = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
                                                    if (response.resultCode == 0)
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        TransferPage.Back = false;
                                                        TransferPage.firstappearance = false;
                                                        TransferPageViewModel.bindlistclose = true;
                                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup(response.Message,2), true);
                                                        // All four NEFT/RTGS inputs, the TPIN included, are
                                                        // cleared on success.
                                                        NEFTBeneficiaryName = "";
                                                        NEFTAccountNumber = "";
                                                        NEFTIFSCCode = "";
                                                        NEFTTPIN = "";
                                                    }
                                                    else
                                                    {
                                                        UserDialogs.Instance.HideLoading();
                                                        await AlertService.ShowErrorAlert(string.IsNullOrEmpty(response.Message) ? AppState.Something_Went_Wrong : response.Message);
                                                    }
                                                }
                                                else
                                                {
                                                    UserDialogs.Instance.HideLoading();
                                                    if (fresponse.Error.Message == "" || string.IsNullOrEmpty(fresponse.Error.Message))
                                                    {
                                                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                                                    }
                                                    else
                                                    {
                                                        await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                                    }
                                                }
                                            }
                                            else
                                            {
                                                UserDialogs.Instance.HideLoading();
                                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                            }
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                        }
                                    }
                                    catch (RestClientException)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                    }
                                    catch (Exception)
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                                }
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (fResponse.Error.Message == "")
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                                else
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (fResponse.Error.Message == "")
                            {
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    catch (RestClientException)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    catch (Exception)
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }
        /// <summary>
        /// Asks for a new OTP using the stored static BeneName, without checking any input again or
        /// checking whether the countdown has finished. On success it sets OTPStack, BtnEnable and
        /// WithinBeneficiary the same way the first OTP request does. It then shows a confirmation
        /// popup and starts another OnTimeEvent countdown next to any that is still running.
        /// </summary>
        public async void onClickResendOTP()
        {

            try
            {
                var request = new FSwitchOTPGenerationRequest
                {
                    RequestType = "ADDBENEFICIARY",
                    variable1 = BeneName
                };
                var restClient = new RestClient();

                UserDialogs.Instance.ShowLoading("", null);
                fResponse = await restClient.Invoke<FSwitchOTPGenerationRequest, FResponse>
                        (request, HeaderGlobal.Headers, "N");
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        if (fResponse.Error.Code == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);
                            OTPStack = "True";
                            BtnEnable = true;
                            WithinBeneficiary = false;
                            // The confirmation popup is awaited before the countdown starts, so
                            // the first tick comes one second after the push completes.
                            await PopupNavigation.Instance.PushAsync(new SuccessPopup("OTP resend successfully", 0), true);
                            OnTimeEvent();
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            // Resend failures set OTPSubmitButtonEnable true, the same as the
                            // first OTP request's failure paths, and leave OTPStack and the
                            // countdown text unchanged.
                            OTPSubmitButtonEnable = true;

                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        OTPSubmitButtonEnable = true;
                        if (fResponse.Error.Message == "")
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                        else
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    OTPSubmitButtonEnable = true;
                    if (fResponse.Error.Message == "")
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                    else
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(fResponse.Error.Message, 0), true);
                }
            }
            catch (RestClientException)
            {
                UserDialogs.Instance.HideLoading();
                OTPSubmitButtonEnable = true;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
                OTPSubmitButtonEnable = true;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
        }
    }
}
