using System;
using OblaVo.ViewModels;
using PrineRo.Components;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChangePinScreen : ContentPage
    {
        public static string flag;

        public ChangePinScreen(ChangePinMode changePinMode)
        {
            InitializeComponent();
            BindingContext = new ChangePinViewModel(this, changePinMode);
        }

        public FinMpinEntry CurrentPinEntry => currentPin;
        public FinMpinEntry NewPinEntry => newPin;
        public FinMpinEntry ConfirmPinEntry => confirmPin;

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            if (Navigation.NavigationStack.Count > 1)
                await Navigation.PopAsync();
        }
    }
}
