/*
 * Defines a fixed, shared list of mobile operators, each pairing a display name with an image file
 * name.
 */
using System.Collections.ObjectModel;

namespace PrineRo.ViewModels
{
    public class OperatorViewModel
    {
        public string ImageName { get; set; }
        public string OperatorName { get; set; }

        /// <summary>
        /// The static initializer builds this collection once, when the type is first used. Every
        /// caller then shares the same five entries and sees any change made to them.
        /// </summary>
        public static ObservableCollection<OperatorViewModel> All = new ObservableCollection<OperatorViewModel>
        {
            new OperatorViewModel{OperatorName="Airtel",ImageName="Airtel.png"},
            new OperatorViewModel{OperatorName="VI phone",ImageName="Viphone.png" },
            new OperatorViewModel{OperatorName="Jio",ImageName="Jio.png"},
            new OperatorViewModel{OperatorName="Uninor",ImageName="Uninor.png"},
            new OperatorViewModel{OperatorName="BSNL",ImageName="Bsnl.png"},
        };

        public OperatorViewModel()
        {

        }
    }
}
