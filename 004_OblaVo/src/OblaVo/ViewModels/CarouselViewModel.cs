using Xamarin.Forms;

namespace PrineRo.ViewModels
{
    #region CarouselModel
    public class CarouselModel
    {
        public ImageSource ImagePath { get; set; }
    }
    #endregion
}
