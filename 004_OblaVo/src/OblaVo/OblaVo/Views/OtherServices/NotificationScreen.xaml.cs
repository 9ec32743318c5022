using System;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NotificationScreen : ContentPage
    {
        public NotificationScreen()
        {
            InitializeComponent();
            BindingContext = new NotificationViewModel();
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
