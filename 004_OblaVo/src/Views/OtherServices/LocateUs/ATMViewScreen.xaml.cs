/*
 * Shows one ATM's details on a page. The branch name, coordinates and telephone are passed in as
 * strings and stored in fields, and the binding context is set to an ATMViewModel. Tapping the
 * telephone dials the stored number, and the find button opens the device's maps app at the
 * coordinates. One back handler sets a shared static flag and pops this page, while another
 * removes the ATM locator pages from the navigation stack.
 */
using System;
using System.Linq;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.LocateUs
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ATMViewScreen : ContentPage
	{
        public string Latti;
        public string Longi;
        public string Brch;
        public string Telephone;
        public ATMViewScreen (string Brc, string Latt, string Longi, string Telephone)
		{
			InitializeComponent();
            Latti = Latt;
            this.Longi = Longi; 
            Brch = Brc;
            this.Telephone = Telephone;
            // A telephone of "0" or an empty string is shown as "Not Available" in the label
            // instead.
            if (this.Telephone == "0" || this.Telephone == "")
            {
                TelValue.Text = "Not Available";
            }
            InitializeScreen();
		}
        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // The shared flag is set to "1" before this page is popped.
                ATMSet.ATMFlag = "1";
                Navigation.PopAsync(); 
            }
            catch (Exception ex)
            {
                ex.ToString(); 
            }
        }
        private void Telephone_Tapped(object sender, EventArgs e)
        {
            Device.OpenUri(new Uri("tel:"+Telephone)); 
        }

        private void Backbutton_Clicked1(object sender, EventArgs e)
        {
            try
            {
                // ToList walks a copy of the stack, so removing pages does not change the sequence
                // being iterated.
                foreach (var page in Navigation.NavigationStack.ToList<Page>())
                {
                    // Pages match only by exact title, under either spelling, and every other page
                    // stays on the stack.
                    if (page.Title == "ATM Locator" || page.Title == "ATM Loacate")
                    {
                        Navigation.RemovePage(page);
                    }
                }
            }
            catch (Exception) { }
        }
        private void InitializeScreen()
        {
            BindingContext = new OblaVo.ViewModels.ATMViewModel(); 
        }
        private async void FinButton_Clicked(object sender, EventArgs e)
        {
            try
            {
                // Parse throws on empty or non-numeric text, and the catch then skips opening the
                // map. For example, "6.9" and "79.8" give a location at those degrees.
                var lat = double.Parse(Latti);
                var lon = double.Parse(Longi);
                var location = new Location(lat, lon);
                // The branch name labels the place in the maps app.
                var options = new MapLaunchOptions { Name = Brch };
                await Map.OpenAsync(location, options);
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }
    }
    /// <summary>
    /// Holds one flag as static state shared by all pages. It stays null until the back button sets
    /// it.
    /// </summary>
    public class ATMSet
    {
        public static string ATMFlag { get; set; } 
    }
}
