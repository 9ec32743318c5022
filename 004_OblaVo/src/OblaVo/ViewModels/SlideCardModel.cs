namespace OblaVo.ViewModels
{
    // One account card of the dashboard's slider; the balances are filled in when the user checks them.
    public class SlideCardModel : BaseViewModel
    {
        public string accountNumberLabel;
        public string AccountNumberLabel
        {
            get => accountNumberLabel;
            set => SetProperty(ref accountNumberLabel, value);
        }
        private string maskedAccountNumber;
        public string MaskedAccountNumber
        {
            get => maskedAccountNumber;
            set => SetProperty(ref maskedAccountNumber, value);
        }
        private string accountType;
        public string AccountType
        {
            get => accountType;
            set => SetProperty(ref accountType, value);
        }
        private string totalBalanceLabel;
        public string TotalBalanceLabel
        {
            get => totalBalanceLabel;
            set => SetProperty(ref totalBalanceLabel, value);
        }
        private string creditBalanceLabel;
        public string CreditBalanceLabel
        {
            get => creditBalanceLabel;
            set => SetProperty(ref creditBalanceLabel, value);
        }
        private string debitBalanceLabel;
        public string DebitBalanceLabel
        {
            get => debitBalanceLabel;
            set => SetProperty(ref debitBalanceLabel, value);
        }
    }
}
