/*
 * Plain data holders that pair display text, an image or link string and Xamarin.Forms colors;
 * neither class contains any logic.
 */
using Xamarin.Forms;

namespace PrineRo.Models
{
	public class BBPS
	{
		public string FinHeaderText { get; set; }
		public string UrlImage { get; set; }
		public Color colorback { get; set; }
		public Color fColor { get; set; }
	}
	public class PaymentOptions
	{
		public string FinHeaderText { get; set; }
		public string FinText { get; set; }
		public string FinUrl { get; set; }
		public Color BakColor { get; set; }
	}
}
