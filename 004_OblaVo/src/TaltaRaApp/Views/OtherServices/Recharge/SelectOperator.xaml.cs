using System;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectOperator : ContentPage
    {
        public SelectOperator()
        {
            InitializeComponent();
            list.ItemsSource = OperatorViewModel.All;
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        async void List_ItemTapped(object sender, ItemTappedEventArgs e)
        {
            if (e.Item is OperatorViewModel op)
                await Navigation.PushAsync(new MobileRecharge(op.OperatorName, ""));
        }
    }
}
