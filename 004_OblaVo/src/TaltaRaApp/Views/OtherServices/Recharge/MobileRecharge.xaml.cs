/*
 * A Xamarin.Forms page that displays the operator name and location given by its caller, returns
 * to the previous page on back, and opens operator selection when the operator field is tapped.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class MobileRecharge : ContentPage
	{
		public MobileRecharge(string OName, string loc)
		{
			// This must run before OperatorName and Locationn are set, because it creates those
			// XAML-named controls.
			InitializeComponent();
			OperatorName.Text = OName;
			Locationn.Text = loc;
		}
		private async void Backbutton_Clicked(object sender, EventArgs e)
		{
			await Navigation.PopAsync();
		}
		private async void ProceedClicked(object sender, EventArgs e)
		{

		}

		private async void OperatorName_EntryFieldTap(object sender, EventArgs e)
		{
			// Pushes on top, so this page stays on the stack beneath.
			await Navigation.PushAsync(new SelectOperator());
		}
	}
}
