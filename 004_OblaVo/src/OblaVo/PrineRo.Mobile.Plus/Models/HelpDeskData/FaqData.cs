/*
 * Loads FAQ entries from the service and exposes them as a bindable list. The constructor creates
 * Faqlist and starts GetFaqRequest without awaiting it, so the list fills after the constructor
 * returns. GetFaqRequest loads headers and sends a request keyed FAQService. On a reply whose
 * Error code is 0, it deserializes the Body into Faqresponse and hands it to Bindfaq, which copies
 * each item into Faqlist. Every other outcome hides the loading indicator and shows an error
 * popup.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Newtonsoft.Json;
using ElveTro.Models;
using OblaVo.Globals;
using Acr.UserDialogs;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using Rg.Plugins.Popup.Services;
using PrineRo.Popup;
using OblaVo.ViewModels;

namespace PrineRo.Models
{
    //FAQdata
    public class FaqData : BaseViewModel
    {
        /// <summary>
        /// Reset to null before each call so a failed call does not leave an earlier reply in
        /// place.
        /// </summary>
        public FResponse fresponse;
        /// <summary>
        /// Bindfaq iterates this, so it must be set before Bindfaq runs.
        /// </summary>
        public List<FAQ> Faqresponse;

        /// <summary>
        /// Faqlist must exist before GetFaqRequest starts, because Bindfaq adds to it.
        /// </summary>
        public FaqData()
		{
            Faqlist = new ObservableCollection<FaqDatas>();
            // async void: the call returns at its first await, and its exceptions are handled
            // inside it, not by the caller.
            GetFaqRequest();

        }
        public async void GetFaqRequest()

        {
            try
            {
                // Headers are loaded first because the Invoke call below sends
                // HeaderGlobal.Headers.
                await HeaderGlobal.LoadHeader();
                var client = new PrineRo.FHttpClient.RestClient();
                FSwitchFAQRequest request = new FSwitchFAQRequest()
                {
                    Key = "FAQService"
                };

                fresponse = null;
                // The indicator stays up until a failure branch or Bindfaq hides it.
                UserDialogs.Instance.ShowLoading("");
                fresponse = await client.Invoke<FSwitchFAQRequest, FResponse>(request, HeaderGlobal.Headers);
                if(fresponse!=null)
                {
                    // A reply with a null Error counts as a failure; success needs an Error object
                    // whose Code is 0.
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            // JSON text null yields null and reaches the error branch below; a
                            // null or malformed Body throws and ends in the general catch.
                            Faqresponse = JsonConvert.DeserializeObject<List<FAQ>>(fresponse.Body);
                            if (Faqresponse != null)
                            {
                                Bindfaq();
                            }
                            else
                            {
                                // Falls back to the generic message when the server message is
                                // empty; the branch for non-zero codes repeats this rule.
                                UserDialogs.Instance.HideLoading();
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0), true);
                                }
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            if (string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                            }
                            else
                            {
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(fresponse.Error.Message, 0), true);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }
               
            }
            catch (PrineRo.FHttpClient.RestClientException)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception)
            {
                // Any other failure, including header loading or deserialization errors, gets the
                // generic message.
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }

        }

        /// <summary>
        /// Also async void; it never clears Faqlist, so each successful load adds its items after
        /// any already present.
        /// </summary>
        public async void Bindfaq()
        {
            try
            {
                foreach (var items in Faqresponse)
                {

                    // Maps the service's Que/Ans fields onto the Question/Answer pair that the
                    // list items expose.
                    Faqlist.Add(new FaqDatas { Question = items.Que, Answer= items.Ans });
                }
                // Hiding here, after every item is added, ends the indicator shown in
                // GetFaqRequest.
                UserDialogs.Instance.HideLoading();
            }
            catch (PrineRo.FHttpClient.RestClientException)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }

       



        private string answer;
        public string Answer
        {
            get => answer;
            set => SetProperty(ref answer, value);
        }

        private string question;
        public string Question
        {
            get => question;
            set => SetProperty(ref question, value);
        }

        public ObservableCollection<FaqDatas> Faqlist { get; set; }
    }
}
