/*
 * Xamarin.Forms page code-behind that binds a page-owned StandingInstructionViewModel as its
 * BindingContext and pops itself from the navigation stack when the back button is clicked.
 */
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.StandingInstruction
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StandingInstOptionScreen : ContentPage
    {
        private readonly StandingInstructionViewModel sivm=new StandingInstructionViewModel();

        public StandingInstOptionScreen()
        {
            InitializeComponent();
            InitializeScreen();
        }
        private void InitializeScreen()
        {
            BindingContext = sivm;
        }

        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            // The returned task isn't awaited, so the handler returns before the pop completes.
            Navigation.PopAsync();
        }
    }
}
