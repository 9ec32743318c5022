using System;
using System.Collections.Generic;
using ElveTro.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.AccountAggregater
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AccountAggregaterDataFetch : ContentPage
    {
        public AccountAggregaterDataFetch(List<FSwitchFIFetchDataResponse> accounts)
        {
            InitializeComponent();
            list.ItemsSource = accounts;
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
    }
}
