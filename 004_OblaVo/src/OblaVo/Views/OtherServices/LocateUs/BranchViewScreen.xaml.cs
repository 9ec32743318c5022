/*
 * Shows one branch's details, dials its telephone when tapped, and opens the device map app at the
 * branch's coordinates; the back button sets a static flag before leaving the page.
 */
using PrineRo.Components;
using Newtonsoft.Json;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Essentials;


namespace OblaVo.Views.OtherServices.LocateUs
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class BranchViewScreen : ContentPage
	{
		public string Latti;
		public string Longi;
		public string Brch;
		public string Telephone;
		public string ifsc;


		public BranchViewScreen(String Brc,String Latt,String Longi,String Telephone,String ifsc)
		{
			InitializeComponent();
			Latti = Latt;
			this.Longi = Longi;
			Brch = Brc;
			ifscc.Text = ifsc;
			this.Telephone = Telephone;
			// A telephone value of "0" or empty is shown as "Not Available".
			if(this.Telephone=="0" || this.Telephone=="")
            {
				TelValue.Text = "Not Available";
			}


		}
		void telephone_Tapped(object sender, EventArgs e)
		{
			Device.OpenUri(new Uri("tel:" + Telephone));
		}

		
		private async void Backbutton_Clicked(object sender, EventArgs e)
        {

			// BranchFlag is static, so "1" stays set after this page is popped.
			BranchSet.BranchFlag = "1";

			Navigation.PopAsync();

			
		}

		private async void FinButton_Clicked(object sender, EventArgs e)
		{

			try
			{
				// Double.Parse uses the current culture; unparsable coordinates throw, and the
				// empty catch ends the handler without opening the map.
				double Latt = Double.Parse(Latti);
				double Longg = Double.Parse(Longi);
				var location = new Xamarin.Essentials.Location(Latt, Longg);
				var options = new MapLaunchOptions { Name = Brch };

				await Map.OpenAsync(location, options);
			}
			catch (Exception ex)
			{	
			}
		}

	

		public class BranchSet
		{
			public static string BranchFlag { get; set; }
		}
	}
}
