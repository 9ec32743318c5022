/*
 * Holds one MMID string for a popup to bind to. The constructor copies its argument into
 * SelectedMMID, whose setter goes through the base class's SetProperty, so the first value and any
 * later ones take the same path.
 */
using System;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using Xamarin.Forms;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using OblaVo.Globals;
using ElveTro.Models;
using Newtonsoft.Json;
using OblaVo.Popup;
using Rg.Plugins.Popup.Services;
using EventArgs = System.EventArgs;
using Xamarin.Essentials;
using static Android.Content.ClipData;
using Acr.UserDialogs;
using Plugin.Connectivity;
using Rg.Plugins.Popup.Pages;
using PrineRo.Views;
using PrineRo.Popup;
using Button = Xamarin.Forms.Button;
using static Android.InputMethodServices.KeyboardView;
using System.Net.Mail;
using PrineRo.Helpers;
using OblaVo.Views;
using System.Runtime;

namespace OblaVo.ViewModels
{
    class MMIDPopupViewModel : BaseViewModel
    {
        private string _mmidentry;
        public string SelectedMMID
        {
            get => _mmidentry;
            set => SetProperty(ref _mmidentry, value);

        }
        /// <summary>
        /// Assigns through the property rather than the field, so the base SetProperty logic also
        /// runs for the value passed in.
        /// </summary>
        public MMIDPopupViewModel(string MMID)
        {
            SelectedMMID = MMID;
        }
    }

}
