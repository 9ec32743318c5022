/*
 * Declares SlideCardViewModel as an empty subclass of BaseViewModel with no properties, commands
 * or logic of its own.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.ViewModels;
using OblaVo.Globals;
using OblaVo.Models;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    public class SlideCardViewModel : BaseViewModel
    {

    }
}
