/*
 * Turns a list of NEFT/RTGS statement records into display rows. The constructor stores the list
 * and immediately runs the mapping, which fills NeftRtgsList_Data with one NeftRtgsStatusData per
 * record. Each row gets a payment mode label from the transaction type and a text colour from the
 * status. The mapping method is async void with no await inside its try block, so the whole list
 * is built before the constructor returns.
 */
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.ViewModels;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace PrineRo.ViewModels
{
    public class NeftRtgsStatusViewModel : OblaVo.ViewModels.BaseViewModel
    {
        public ObservableCollection<NeftRtgsStatusData> NeftRtgsList_Data { get; set; }
        public string ModeType;
        public string ColorCode;
        public List<NeftRtgsStatement> neftRtgsStatmentResponse;

        public NeftRtgsStatusViewModel(List<NeftRtgsStatement> neftRtgsStatmentResponse)
        {
            this.neftRtgsStatmentResponse = neftRtgsStatmentResponse;

            NeftRtgsStatement();
        }

        /// <summary>
        /// A null input list makes the foreach throw, and the general catch turns that into an
        /// alert showing the exception message.
        /// </summary>
        public async void NeftRtgsStatement()
        {
            try
            {
                NeftRtgsList_Data = new ObservableCollection<NeftRtgsStatusData>();

                foreach (var item in neftRtgsStatmentResponse)
                {
                    // Type "2" maps to NEFT and "1" to RTGS. ModeType is a field that is not reset
                    // per item, so any other value repeats the previous row's label, or null on
                    // the first row.
                    if (item.TransactionType == "2")
                    {
                        ModeType = "NEFT";
                    }
                    else if (item.TransactionType == "1")
                    {
                        ModeType = "RTGS";
                    }

                    // The colour is chosen by a case-sensitive match on the status text. COMPLETED
                    // gives Orange. REJECTED, CANCELLED or FAULT give Red. Anything else,
                    // including null, gives Green.
                    if (item.Status == "COMPLETED")
                    {
                        ColorCode = "Orange";
                    }
                    else if (item.Status == "REJECTED" || item.Status == "CANCELLED" || item.Status == "FAULT")
                    {
                        ColorCode = "Red";
                    }
                    else
                    {
                        ColorCode = "Green";

                    }
                    NeftRtgsList_Data.Add(new NeftRtgsStatusData
                    {
                        AccountNumber = item.BenefAccountNumber,
                        ModeOfPayment = ModeType,
                        TextColor = ColorCode,
                        IFSCCode = item.BenefIfscCode,
                        Date = item.TransactionDate,
                        UTRNo = item.UtrNumber,
                        Amount = item.Amount.ToString(),
                        Status = item.Status
                    });

                }
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
               
            }
            catch (RestClientException exception)
            {
                // Status 400 and 401 show the server message. Status 500 and empty messages show
                // the generic AppState text. Any other status shows the server message.
                if (exception.StatusCode == 400)
                {
                    await AlertService.ShowAsync("FinMobile", exception.ServerMessage, "Ok");
                }
                else if (exception.StatusCode == 401)
                {
                    await AlertService.ShowAsync("FinMobile", exception.ServerMessage, "Ok");
                }
                else if (exception.StatusCode == 500)
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else if (exception.ServerMessage == "" || string.IsNullOrEmpty(exception.ServerMessage))
                {
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                else
                {
                    await AlertService.ShowAsync("FinMobile", exception.ServerMessage, "Ok");
                }
            }
            catch (Exception exception)
            {
                await AlertService.ShowAsync("FinMobile", exception.Message, "Ok");
            }
        }
    }

    /// <summary>
    /// One display-ready row. Every field is a string, including Amount, which comes from the
    /// amount's ToString.
    /// </summary>
    public class NeftRtgsStatusData
    {
        public string AccountNumber { get; set; }
        public string ModeOfPayment { get; set; }
        public string IFSCCode { get; set; }

        public string Date { get; set; }
        public string UTRNo { get; set; }

        public string TextColor { get; set; }

        public string Amount { get; set; }

        public string Status { get; set; }
    }
}
