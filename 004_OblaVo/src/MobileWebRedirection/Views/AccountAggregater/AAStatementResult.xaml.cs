using System;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.AccountAggregater
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AAStatementResult : ContentPage
    {
        readonly AAViewModel vm = new AAViewModel();

        public AAStatementResult()
        {
            InitializeComponent();
            BindingContext = vm;
        }

        // The approved consent's id, the FI data request, then its data (AAViewModel pushes AccountAggregaterDataFetch).
        void Fetch_Clicked(object sender, EventArgs e) => vm.OnClickConsenthandler();

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void Done_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopToRootAsync();
        }
    }
}
