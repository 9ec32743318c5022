/*
 * Holds two boolean properties whose setters go through BaseViewModel's SetProperty, plus two
 * commands whose actions change no state.
 */
using PrineRo.Views;
using Newtonsoft.Json;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    public class SampleViewModel: BaseViewModel
    {
        public Command TestCommand{ get; set; }
        public Command SwitchCommand { get; set; }

        bool isChecked;
        public bool IsChecked
        {
            get => isChecked;
            set => SetProperty(ref isChecked, value);
        }

        bool isValid;
        public bool IsValid
        {
            get => isValid;
            set => SetProperty(ref isValid, value);
        }

        public SampleViewModel()
        {          
            // The two assignments leave IsChecked true once construction finishes.
            IsChecked = false;
            IsChecked = true;
           
            TestCommand = new Command(() =>
            {
            });

            SwitchCommand = new Command(() =>
            {             
                // Only copies IsChecked into a local, so running the command has no visible
                // effect.
                var checkbo = IsChecked;
            });
            
        }
    }
}
