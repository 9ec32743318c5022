/*
 * A page that shows the given title and, when it closes, records in a static field whether it was
 * opened for states or cities.
 */
using ElveTro.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.FD
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SelectCity : ContentPage
	{
		string categorytype;
        /// <summary>
        /// Static, so it holds the value from whichever page disappeared last.
        /// </summary>
        public static string Exittyep;
		public SelectCity (string Title,string category)
		{
            InitializeComponent();
            title.Text = Title;
            categorytype = category;
        }

		protected override void OnAppearing()
		{
			base.OnAppearing();
		}
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            // Any other category, including null, counts as "city".
            if (categorytype == "state")
            {
                Exittyep = "state";
            }
            else
            {
                Exittyep = "city";
            }
        }



    }
}
