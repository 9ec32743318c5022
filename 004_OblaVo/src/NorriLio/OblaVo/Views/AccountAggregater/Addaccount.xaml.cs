/*
 * Shows the names from a passed-in entity list in a picker and, when one is chosen, copies that
 * entity's web view URL, handle, name and id into the shared AppSession instance. The constructor
 * builds the name list from the given entities. The selection handler finds the chosen entity by
 * its name.
 */
using OblaVo.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Collections.Generic;
using ElveTro;
using System.Net.Http;
using Newtonsoft.Json;
using System;
using Xamarin.Forms.Xaml;
using MobileWebRedirection.Globals;
using FinCommon;
using Color = Xamarin.Forms.Color;
using Rg.Plugins.Popup.Services;
using Button = Xamarin.Forms.Button;

namespace OblaVo.Views.AccountAggregater
{
    using Models = ElveTro.Models;
    [XamlCompilation(XamlCompilationOptions.Compile)]

    public partial class Addaccount : ContentPage
    {
        AAViewModel aAViewModel;
        public List<string> aanamelist = new();
        public List<Models.Entityinfo> aalist = new();
        Models.Entityinfo aaclass = new();
        /// <summary>
        /// Names are added in list order, so picker positions follow the given list. A duplicate
        /// name shows twice.
        /// </summary>
        public Addaccount (List<Models.Entityinfo> list)
		{
			InitializeComponent ();
            aAViewModel = new AAViewModel();
            BindingContext = aAViewModel;
            aalist = list;
            for (int i = 0; i < list.Count; i++)
            {
                aanamelist.Add(list[i].name);
            }
            account.ItemsSource = aanamelist;
        }
        async void backbutton_Clicked(object sender, EventArgs e)
        {

            await Navigation.PopAsync();
        }
        protected override bool OnBackButtonPressed()
        {
            return base.OnBackButtonPressed();
        }
        void account_SelectedIndexchanged(object sender, EventArgs e)
        {

            string selectedvalue = account.SelectedValue;
            // The loop does not stop at a match, so if names repeat, the last matching entity sets
            // the session. If nothing matches, the session keeps its earlier values.
            for (int i = 0; i < aalist.Count; i++)
            {
                if (selectedvalue == aalist[i].name)
                {
                    aaclass = aalist[i];
                        MobileWebRedirection.Globals.AppSession.GetInstance().WebRedirectionURL = Convert.ToString(aaclass.webviewurl);
                    MobileWebRedirection.Globals.AppSession.GetInstance().ConsentHandle = aaclass.entityhandle;
                    MobileWebRedirection.Globals.AppSession.GetInstance().AAName = aaclass.name;
                    MobileWebRedirection.Globals.AppSession.GetInstance().AAId = aaclass.id;
                }

            }




        }
    }
}
