/*
 * Fetches the cardless withdrawal history and turns each transaction into a display row. The
 * constructor creates the row collection and then starts the fetch without awaiting it. Rows
 * therefore appear after construction, as the observable collection raises its change
 * notifications. The request sends Key "HISTORY". A null response leaves the list empty, and
 * failures are shown as alerts.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ElveTro.Models;
using FinCommon;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using OblaVo.Globals;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    public class CardlessCashWithdrawalViewModel : BaseViewModel
    {
        /// <summary>
        /// This keeps the raw server response that BindList reads from.
        /// </summary>
        public List<CardlessCashWithdrawlTxn> cardlesshistoryresponse;
        #region Constructor
        public CardlessCashWithdrawalViewModel()
        {
            // The collection is created before the fetch starts, so the bound view keeps the same
            // instance that BindList later fills.
            CCWithDrawal_List = new ObservableCollection<CCWithDrawalData>();
            GetCardlessCashWithdrawal();
        }
        #endregion

        #region Properties
        public ObservableCollection<CCWithDrawalData> CCWithDrawal_List { get; set; }
        #endregion

        #region Methods
        /// <summary>
        /// An async void method: its exceptions are caught here and shown as alerts, because no
        /// caller can observe them.
        /// </summary>
        public async void GetCardlessCashWithdrawal()
        {
            try
            {
                var client = new RestClient();
                var req = new FSwitchCardlessCashHistRequest()
                {
                    Key = "HISTORY"
                };

                var response = await client.Invoke<FSwitchCardlessCashHistRequest, List<CardlessCashWithdrawlTxn>>(req, HeaderGlobal.Headers, "N");
                cardlesshistoryresponse = response;
                // BindList iterates this list, so a null response skips binding.
                if (cardlesshistoryresponse != null)
                {
                    BindList();
                }
            }
            catch (RestClientException ex)
            {

                if (ex.StatusCode == 400)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 401)
                {
                    await AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 500)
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
                await AlertService.ShowErrorAlert(ex.Message);
            }
        }

        /// <summary>
        /// Appends rows without clearing first, so calling it again duplicates the history. Its
        /// alerts are not awaited.
        /// </summary>
        public void BindList()
        {
            try
            {
                foreach (var data in cardlesshistoryresponse)
                {
                    // The account id is shown in the CustomerName field. Every row gets the same
                    // arrow image and a "Transaction Status: " prefix.
                    CCWithDrawal_List.Add(new CCWithDrawalData
                    {
                        CustomerName = data.PrdAcctId,
                        Date = data.RequestDate,
                        Amount = data.TransactionAmount.ToString(),
                        Image = "upgreenarrow.png",
                        TransactionStatus = "Transaction Status: " + data.TransactionStatus
                    });
                }
            }
            catch (RestClientException ex)
            {
                if (ex.StatusCode == 400)
                {
                    AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 401)
                {
                    AlertService.ShowErrorAlert(ex.ServerMessage);
                }
                else if (ex.StatusCode == 500)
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
                AlertService.ShowErrorAlert(ex.Message);

            }
        }
        #endregion
    }
    /// <summary>
    /// A row model for the history list. BindList never sets Image2.
    /// </summary>
    public class CCWithDrawalData
    {
        public string CustomerName { get; set; }
        public string Date { get; set; }
        public string Amount { get; set; }
        public string Image { get; set; }
        public string Image2 { get; set; }
        public string TransactionStatus { get; set; }
    }
}
