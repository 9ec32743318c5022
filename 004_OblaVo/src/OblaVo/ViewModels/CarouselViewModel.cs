/*
 * Supplies a fixed set of three banner images for a carousel; each file name string converts
 * implicitly to a Xamarin.Forms ImageSource.
 */
using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace PrineRo.ViewModels
{
    #region CarouselModel
    public class CarouselModel
    {
        public ImageSource ImagePath { get; set; }
    }
    #endregion

    public class CarouselViewModel
    {
        /// <summary>
        /// Getter-only, so each view model instance builds this list once.
        /// </summary>
        public ObservableCollection<CarouselModel> carousel { get; } = new ObservableCollection<CarouselModel>
        {
            new CarouselModel { ImagePath = "banner1.png" },
            new CarouselModel { ImagePath = "banner2.png" },
            new CarouselModel { ImagePath = "banner3.png" }
        };
    }
}
