using System;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CollectionViewDemoScreen : ContentPage
    {
        public CollectionViewDemoScreen()
        {
            InitializeComponent();
            BindingContext = new CollectionViewDemoScreenViewModel(this);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
