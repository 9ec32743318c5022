/*
 * Loads server notifications for display when the view model is created. GetNotification sends a
 * request keyed "NOTIFICATION" and receives the records directly as a list. BindNotification then
 * copies each record's date and message into the bindable notification_list. The loading indicator
 * is shown before the call and hidden on every path that ends the load.
 */
using OblaVo.Helpers;
using PrineRo.FHttpClient;
using System;
using System.Collections.Generic;
using OblaVo.Globals;
using Xamarin.Forms;
using System.Collections.ObjectModel;
using PrineRo.FHttpClient.AppState;
using ElveTro;
using ElveTro.Models;
using OblaVo.Popup;
using loader = Acr.UserDialogs.UserDialogs;
using Rg.Plugins.Popup.Services;

namespace OblaVo.ViewModels
{
    public class NotificationViewModel :BaseViewModel
    {
        public string NOTIFICATION {get;set;}
        public List<GetNotificationRecord> Notificationresponse;

        public ObservableCollection<NotificationData> notification_list { get; set; }

        /// <summary>
        /// The list must exist before GetNotification starts, because binding appends to it; the
        /// load itself runs fire-and-forget from the constructor.
        /// </summary>
        public NotificationViewModel()
        {
            notification_list = new ObservableCollection<NotificationData>();
            GetNotification();
        }

        /// <summary>
        /// A null reply only hides the loader and leaves the list empty, with no alert.
        /// </summary>
        public async void GetNotification()
        {
            try
            {
                var client = new RestClient();
                var fServiceRequest = new ElveTro.Models.FSwitchGetNotificationRequest();
                fServiceRequest.key = "NOTIFICATION";
                loader.Instance.ShowLoading("", null);
                // Unlike the payee call, this reply is deserialized straight into records, with no
                // error code or body wrapper to check.
                Notificationresponse = await client.Invoke<FSwitchGetNotificationRequest, List<GetNotificationRecord>>(fServiceRequest, OblaVo.Globals.HeaderGlobal.Headers, "N");
                if (Notificationresponse != null)
                {
                    BindNotification();
                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                }
            }
            catch (RestClientException ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                // Status 500 shows the generic message; every other status, including 400 and 401,
                // shows the server's own message.
                if (ex.StatusCode == 400)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else
                if (ex.StatusCode == 401)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else
                if (ex.StatusCode == 500)
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(ex.Message);
            }
        }

        /// <summary>
        /// Appends records without clearing first, so calling it twice adds the same notifications
        /// again.
        /// </summary>
        public void BindNotification()
        {
            try
            {
                foreach (var data in Notificationresponse)
                {
                    // Both values are turned into text with ToString, so the date is shown in the
                    // device's default format.
                    notification_list.Add(new NotificationData { Date= data.DbtrCreatedOn.ToString(),NotificationText=data.NotificationMsg.ToString() });
                }

                // Hiding the loader here ends the load that GetNotification started.
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
            }
            catch (RestClientException ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                if (ex.StatusCode == 400)
                {
                    AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else
                if (ex.StatusCode == 401)
                {
                    AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else
                if (ex.StatusCode == 500)
                {
                    AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    AlertService.ShowErrorAlert(ex.ServerMessage);
                }
            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                AlertService.ShowErrorAlert(ex.Message);
            }
        }
    }
    /// <summary>
    /// Display row for one notification: the date as text and the message text.
    /// </summary>
    public class NotificationData
    {
        public String Date { get; set; }
        public String NotificationText { get; set; }
    }
}
