using System;
using System.Collections.Generic;
using ElveTro.Models;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.Transfer
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class NeftRtgsStatusScreen : ContentPage
    {
        public NeftRtgsStatusScreen(List<NeftRtgsStatement> response)
        {
            InitializeComponent();
            BindingContext = new NeftRtgsStatusViewModel(response);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
