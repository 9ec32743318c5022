/*
 * Holds one error message, set in the constructor, as a bindable property for an error view.
 */
namespace PrineRo.ViewModels
{
   internal class ErrorViewModel : OblaVo.ViewModels.BaseViewModel
    {
        public string ErrorMessage
        {
            get => _errormessage;
            set => SetProperty(ref _errormessage, value);
        }
        private string _errormessage = "";
        public ErrorViewModel(string errorMessage)
        {
            ErrorMessage = errorMessage;
        }
    }
}
