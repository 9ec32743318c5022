/*
 * Holds the bindable form state for a simplified IMPS transfer: mobile number, bank name, amount,
 * remarks and TPIN. Each value is paired with an error text and an error flag. The class has no
 * commands or validation; it only stores values and announces changes through SetProperty.
 */
using OblaVo.Models;
using OblaVo.Popup;
using OblaVo.Views;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    /// <summary>
    /// Every setter goes through SetProperty from BaseViewModel. Strings start null and flags start
    /// false, so no error shows until something sets one.
    /// </summary>
    public class SimPlifiedIMPSViewModel : BaseViewModel
    {
        #region Properties

        private string _MobileNumber;
        public string MobileNumber
        {
            get => _MobileNumber;
            set => SetProperty(ref _MobileNumber, value);
        }

        private string _MobileNumberErrorText;
        public string MobileNumberErrorText
        {
            get => _MobileNumberErrorText;
            set => SetProperty(ref _MobileNumberErrorText, value);
        }

        private bool _MobileNumberHasError;
        public bool MobileNumberHasError
        {
            get => _MobileNumberHasError;
            set => SetProperty(ref _MobileNumberHasError, value);
        }

        private string _BankName;
        public string BankName
        {
            get => _BankName;
            set => SetProperty(ref _BankName, value);
        }

        private string _BankNameErrorText;
        public string BankNameErrorText
        {
            get => _BankNameErrorText;
            set => SetProperty(ref _BankNameErrorText, value);
        }

        private bool _BankNameHasError;
        public bool BankNameHasError
        {
            get => _BankNameHasError;
            set => SetProperty(ref _BankNameHasError, value);
        }

        /// <summary>
        /// The amount is kept as text, so no parsing or range check happens here.
        /// </summary>
        private string _Amt;
        public string Amt
        {
            get => _Amt;
            set => SetProperty(ref _Amt, value);
        }

        private string _AmountErrorText;
        public string AmountErrorText
        {
            get => _AmountErrorText;
            set => SetProperty(ref _AmountErrorText, value);
        }

        private bool _AmountError;
        public bool AmountError
        {
            get => _AmountError;
            set => SetProperty(ref _AmountError, value);
        }

        private string _Remarks;
        public string Remarks
        {
            get => _Remarks;
            set => SetProperty(ref _Remarks, value);
        }

        private string _RemarksErrorText;
        public string RemarksErrorText
        {
            get => _RemarksErrorText;
            set => SetProperty(ref _RemarksErrorText, value);
        }

        private bool _RemarksError;
        public bool RemarksError
        {
            get => _RemarksError;
            set => SetProperty(ref _RemarksError, value);
        }

        /// <summary>
        /// Kept as text like the other entries. TPINErrorText and TPINError form its message and
        /// flag pair.
        /// </summary>
        private string _TPIN;
        public string TPIN
        {
            get => _TPIN;
            set => SetProperty(ref _TPIN, value);
        }

        private string _TPINErrorText;
        public string TPINErrorText
        {
            get => _TPINErrorText;
            set => SetProperty(ref _TPINErrorText, value);
        }

        private bool _TPINError;
        public bool TPINError
        {
            get => _TPINError;
            set => SetProperty(ref _TPINError, value);
        }
        #endregion

    }
}
