using System;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ATMBranchLoacteScreen : ContentPage
    {
        public ATMBranchLoacteScreen()
        {
            InitializeComponent();
            BindingContext = new ATMBranchLoacteViewModel();
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
