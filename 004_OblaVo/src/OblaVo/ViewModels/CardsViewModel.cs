/*
 * Loads the card list for one account and exposes it as CardDetailList_Data for binding. The
 * constructor stores the long account number, branch code and profile account, creates an empty
 * collection, and starts BindCardDetail without awaiting it, so it returns before any cards
 * arrive. BindCardDetail sends branch, account and the logged-in customer number. On a reply with
 * Error.Code 0 it deserializes the body into card details and hands them to ListBinding, which
 * turns each one into a CardDetailListModel with a status colour. Other outcomes hide the loading
 * dialog; all except a null list also show an error popup.
 */
using System;
using System.Collections.Generic;

using System.Collections.ObjectModel;
using Xamarin.Forms;

namespace PrineRo.ViewModels
{
    internal class CardsViewModel : OblaVo.ViewModels.BaseViewModel
    {
        #region DeclarationPart
        ElveTro.Models.FResponse fresponse;
        /// <summary>
        /// Raw card list from the last reply. ListBinding iterates it, so it must be set before
        /// ListBinding is called.
        /// </summary>
        public List<ElveTro.Models.CCCardDetails> cardresponse;
        private string LongAccountnumber, BranchCode, ProfileAccountNumber;
        public string atmstus, posstus, ecomstus, ccstatus;
        public static string atmcrdtype, poscrdtype, ecomcrdtype, cccrdtype;
        private string color;
        #endregion DeclarationPart

        #region Publicmethod
        /// <summary>
        /// Filled in place. Because it is an ObservableCollection, rows added after the constructor
        /// returns still reach a bound list.
        /// </summary>
        public ObservableCollection<CardDetailListModel> CardDetailList_Data { get; set; }
        private string _Cardstatus;
        public string Cardstatus1
        {
            get => _Cardstatus;
            set => SetProperty(ref _Cardstatus, value);
        }
        #endregion Publicmethod

        #region Constructor
        public CardsViewModel(string longaccountnumber,string branchcode,string acc)
        {
            LongAccountnumber = longaccountnumber;
            BranchCode = branchcode;
            ProfileAccountNumber = acc;
            CardDetailList_Data = new ObservableCollection<CardDetailListModel>();
            // This is an async void call that is not awaited, so its exceptions are handled inside
            // it and the collection fills later.
            BindCardDetail();
        }
        #endregion
        #region Method
        /// <summary>
        /// BranchCode is parsed with Convert.ToInt32: null becomes 0, while non-numeric text throws
        /// FormatException. The general catch then shows that exception's own message. On the
        /// success path, ListBinding hides the loading dialog.
        /// </summary>
        public async void BindCardDetail()
        {
            try
            {
                PrineRo.FHttpClient.RestClient client = new PrineRo.FHttpClient.RestClient();

                ElveTro.Models.GetCardDetailsRequest req = new ElveTro.Models.GetCardDetailsRequest
                {
                    BranchCode = Convert.ToInt32(BranchCode),
                    AccountNo15Dig = LongAccountnumber,
                    AccountNo = ProfileAccountNumber,
                    CustNo = PrineRo.FHttpClient.AppState.AppState.Current.LoginResponse.CustomerNumber,
                };
                Acr.UserDialogs.UserDialogs.Instance.ShowLoading();
                fresponse = await client.Invoke<ElveTro.Models.GetCardDetailsRequest, ElveTro.Models.FResponse>(req, OblaVo.Globals.HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            cardresponse = Newtonsoft.Json.JsonConvert.DeserializeObject<List<ElveTro.Models.CCCardDetails>>(fresponse.Body);
                            // A body that parses to null leaves the collection empty and only
                            // hides the loading dialog, with no popup.
                            if (cardresponse != null)
                            {
                                ListBinding();
                            }
                            else
                            {
                                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            }

                        }
                        else
                        {
                            Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                            // All non-zero error codes share one fixed message; the reply's own
                            // error text is not shown.
                            await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup("Your Request Could not be Served", 1), true);
                        }
                    }
                    else
                    {
                        Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                        await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup("Your Request Could not be Served", 1), true);
                    }

                }
                else
                {
                    Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                    await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup("Your Request Could not be Served", 1), true);
                }
            }
            catch (PrineRo.FHttpClient.RestClientException rce)
            {
                _ = rce;
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception ex)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                await Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(ex.Message, 1), true);
            }
        }
        /// <summary>
        /// For each card, picks one of two fixed hex colours using the same case-insensitive
        /// "ACTIVE" test as CardStatusViewModel, then appends a row that copies the card's fields.
        /// Nothing clears the collection first, so a second call adds every card again. A card with
        /// a null CardStatus throws and ends the loop, keeping the rows already added, and shows
        /// the error popup.
        /// </summary>
        public void ListBinding()
        {
            try
            {
                foreach (var x in cardresponse)
                {
                    if (x.CardStatus.ToUpper() == "ACTIVE")
                    {
                        // The colour goes back to a hex string because CardStatusColor is a string
                        // property.
                        color = Color.FromHex("#53D824").ToHex();
                    }
                    else
                    {
                        color = Color.FromHex("#e81010").ToHex();
                    }

                    CardDetailList_Data.Add(new CardDetailListModel
                    {
                        CardHolderName = x.CardHolderName,
                        CardNo = x.CardNo,
                        AccountNo = x.AccountNo,
                        CardStatus = x.CardStatus,
                        CardStatusColor = color,
                        ATMStatus = x.ATMStatus,
                        POSStatus = x.POSStatus,
                        ECOMStatus = x.ECOMStatus,
                        LbrCode = x.LbrCode,
                        PrdAccountNumber = x.PrdAccountNumber,
                        BranchName = x.BranchName,
                        AccountType = x.AccountType,
                        ATMLimit = x.ATMLimit,
                        POSLimit = x.POSLimit,
                        ECOMLimit = x.ECOMLimit,
                        accountDetails = x.accountDetails,
                        ContactlessLimit = x.ContactlessLimit,
                        ContactlessStatus = x.ContactlessStatus,
                        EnrollmentId = x.EnrollmentId,
                    });
                }


                Acr.UserDialogs.UserDialogs.Instance.HideLoading();

            }
            catch (PrineRo.FHttpClient.RestClientException)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception)
            {
                Acr.UserDialogs.UserDialogs.Instance.HideLoading();
                Rg.Plugins.Popup.Services.PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(PrineRo.FHttpClient.AppState.AppState.Something_Went_Wrong, 1), true);
            }
        }
        #endregion
    }
    #region CardsModel
    /// <summary>
    /// Row model for one card. ListBinding builds it, and it is passed whole into
    /// CardStatusViewModel, which reads MaskedCardNo, AccountNo, CardNo and CardStatus and writes
    /// CardStatus back.
    /// </summary>
    public class CardDetailListModel
    {
        public string CardHolderName { get; set; }
        public string CardNo { get; set; }
        public string MaskedCardNo { get; set; }
        public string AccountNo { get; set; }
        public string AccountType { get; set; }
        public string Fromdate { get; set; }
        public string Tilldate { get; set; }
        public string CardStatus { get; set; }
        public string CardStatusColor { get; set; }
        public string ATMStatus { get; set; }
        public string POSStatus { get; set; }
        public string EnrollmentId { get; set; }
        public string ECOMStatus { get; set; }
        public string ATMSTATUSTYPE { get; set; }
        public string ECOMSTATUSTYPE { get; set; }
        public string POSSTATUSTYPE { get; set; }
        public string CONTACTLESSCSTATUSTYPE { get; set; }
        public string ValidFrom { get; set; }
        public string ContactlessStatus { get; set; }
        public int LbrCode { get; set; }
        public string PrdAccountNumber { get; set; }
        public string BranchName { get; set; }
        public string ATMLimit { get; set; }
        public string POSLimit { get; set; }
        public string ECOMLimit { get; set; }
        public string Expirydate { get; set; }
        public string ContactlessLimit { get; set; }
        public List<ElveTro.Models.AccountDetails> accountDetails { get; set; }

    }
    #endregion
}
