using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.AccountAggregater
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AAStatementResult : ContentPage
    {
        public AAStatementResult()
        {
            InitializeComponent();
        }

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
