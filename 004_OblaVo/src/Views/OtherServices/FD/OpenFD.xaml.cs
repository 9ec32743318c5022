/*
 * Fills the page's account list with each logged-in account's 15-digit product account id, read
 * from the shared login response, and hides any loading dialog if that read throws.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using ElveTro.Models;
using ElveTro.ViewModels;
using PrineRo.Components;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Global;
using PrineRo.Services;
using PrineRo.ViewModels;
using PrineRo.ViewModels.Applications;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.OtherServices.FD
{
    public partial class OpenFD : ContentPage
    {
        private async void LoadAccountList()
        {
            try
            {
                // A new list replaces the old one, so a repeated load does not duplicate entries.
                accountList_Data = new List<string>();
                foreach (var i in AppState.Current.LoginResponse.AccountDetailslst)
                {
                    accountList_Data.Add(i.PrdAcctId15Digit);
                }
            }
            catch (RestClientException)
            {
                UserDialogs.Instance.HideLoading();
            }
            catch (Exception)
            {
                // A missing login response or account list ends up here, leaving the list empty or
                // partly filled.
                UserDialogs.Instance.HideLoading();
            }
        }
    }
}
