/*
 * Drives the beneficiary (payee) screen: it loads, shows and deletes the user's payees through the
 * shared RestClient. GetPayeeList sends a "VIEW" request, checks Error.Code, deserializes the body
 * into payee records and hands them to BindPayeeList, which rebuilds PayeeList with a random
 * background color per row and shares that list with TransferPageViewModel. The delete command
 * asks for confirmation, sends a "DELETE" request built from the tapped item and shows a success
 * popup when the body's resultCode is 0. The NEFT command copies lists from a NeftrtgsViewModel
 * into static collections before opening the NEFT/RTGS beneficiary page.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.Views;
using OblaVo.Globals;
using OblaVo.Views.ManagePayee;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    internal class MyBeneficiariesViewModel : BaseViewModel
    {
        /// <summary>
        /// Holds the most recent server reply; each request sets it to null first, then stores the
        /// new reply.
        /// </summary>
        public FResponse fResponse;
        /// <summary>
        /// Written by GetPayeeList and read by BindPayeeList, so it must be set before
        /// BindPayeeList runs; if it is null, the foreach throws and the generic catch shows the
        /// fallback error.
        /// </summary>
        List<FSwitchPayeeRecord> payeeresponse;
		/// <summary>
		/// These static collections are shared by every instance; NEFTBeneCommadClicked replaces
		/// the references instead of filling them, so code holding an earlier collection does not
		/// see the new data.
		/// </summary>
		public static ObservableCollection<string> PayeeListt = new ObservableCollection<string>();
        public static ObservableCollection<BeneficiaryList> A2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<BeneficiaryList> P2ADetailPayeeList = new ObservableCollection<BeneficiaryList>();
        public static ObservableCollection<string> P2APayeeListNames = new ObservableCollection<string>();
        public static ObservableCollection<string> A2APayeeListNames = new ObservableCollection<string>();

        /// <summary>
        /// Bound to the list view; BindPayeeList clears and refills this same instance, so bindings
        /// stay attached.
        /// </summary>
        public ObservableCollection<BeneficiaryList> PayeeList { get; set; }
        public Command<object> DeletePayeeClick { get; }
        public Command IMPSBeneCommad { get; }
        public Command NEFTBeneCommad { get; }

        NeftrtgsViewModel nrvm = new NeftrtgsViewModel();

        public ResponseStatus response;
        /// <summary>
        /// Only wires the commands; no data is loaded until GetPayeeList is called.
        /// </summary>
        public MyBeneficiariesViewModel()

        {
            PayeeList = new ObservableCollection<BeneficiaryList>();
            DeletePayeeClick = new Command<object>(OnClickDeletePayee);
            IMPSBeneCommad = new Command(IMPSBeneCommadClicked);
            NEFTBeneCommad = new Command(NEFTBeneCommadClicked);

        }

        /// <summary>
        /// Shows the loading dialog and awaits the NEFT/RTGS payee fetch, then copies its lists
        /// into the statics before pushing the page, so the new page finds them filled; the dialog
        /// is not hidden in this method.
        /// </summary>
        private async void NEFTBeneCommadClicked(object obj)
        {
            UserDialogs.Instance.ShowLoading(string.Empty);
            PayeeListt = await nrvm.GetPayeeList();
            A2ADetailPayeeList = nrvm.A2APayeeList;
            P2APayeeListNames = nrvm.P2AList;
            A2APayeeListNames = nrvm.A2AList;
            await NavigationService.PushAsync(new ViewBeneNeftRtgs());
        }

        private async void IMPSBeneCommadClicked(object obj)
        {
            await NavigationService.PushAsync(new ManageBeneficiary());
        }

        /// <summary>
        /// The command parameter is expected to be the tapped BeneficiaryList; the request fields
        /// are copied from it.
        /// </summary>
        private async void OnClickDeletePayee(object obj)
        {
            // Checks the session against the previous activity time before stamping the current
            // time, so the check sees the gap since the last action.
            TSession.sessionTimeOut(PrineRo.FHttpClient.AppState.AppState.setOlderDate);
            PrineRo.FHttpClient.AppState.AppState.setOlderDate = System.DateTime.Now;       
            var item = obj as BeneficiaryList;
            if (obj != null)
            {
                try
                {
                    // Choosing Cancel returns before any request is sent or the loading dialog is
                    // shown.
                    var confirm = await AlertService.ShowLogout("Confirm", "Are you sure?  Do you want to delete this beneficiary", "Ok", "Cancel");
           
                    if (confirm == false)
                        return;
                   
                    var httpclient = new RestClient();

                    var reqManagePayee = new FSwitchManagePayeeRequest();
                    reqManagePayee.requestType = "DELETE";
                    reqManagePayee.mobileNumber = HeaderGlobal.Headers.MobileNo;
                    reqManagePayee.customerNumber = AppState.Current.LoginResponse.CustomerNumber;
                    reqManagePayee.payeeType = item.payeeType;
                    reqManagePayee.payeeSubType = item.payeeSubType;
                    reqManagePayee.payeeName = item.payeeName;
                    reqManagePayee.payeeMobileNumber = item.payeeMobileNumber;
                    reqManagePayee.payeeMmid = item.payeeMmid;
                    reqManagePayee.accountNumber = item.accountNumber;
                    reqManagePayee.ifscCode = item.ifscCode;
                    reqManagePayee.accountType = item.accountNumber;
                    reqManagePayee.TPin = "";
                  
                    fResponse = null;
                    UserDialogs.Instance.ShowLoading(string.Empty);

                    // The same endpoint and header set serve both the VIEW and DELETE request
                    // types.
                    var parsedlResponse = await httpclient.Invoke<FSwitchManagePayeeRequest, FResponse>(reqManagePayee, HeaderGlobal.Headers, "N");


                    fResponse = parsedlResponse;
                    if (fResponse != null)
                    {
                        if (fResponse.Error != null)
                        {
                            // Replaces an empty server message with the generic text, so the error
                            // alerts below always have something to show.
                            fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;

                            // Code 0 means the call itself succeeded; whether the delete succeeded
                            // is read from resultCode in the JSON body.
                            if (fResponse.Error.Code == 0)
                            {
                                response = JsonConvert.DeserializeObject<ResponseStatus>(fResponse.Body);

                                // On success the loading dialog is hidden and static flags on
                                // TransferPage and TransferPageViewModel are set before the popup
                                // appears.
                                if (response.resultCode == 0)
                                {
                                        UserDialogs.Instance.HideLoading();
                                        TransferPage.Back = false;
                                        TransferPage.firstappearance = false;
                                        TransferPageViewModel.bindlistclose = true;
                                        await PopupNavigation.Instance.PushAsync(new SuccessPopup("Payee Deleted Successfully", 2), true);
                                }
                                else
                                {
                                    // A non-zero resultCode shows Error.Message, not any text from
                                    // the body.
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fResponse.Error.Message);
                                }

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fResponse.Error.Message);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                        }

                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await AlertService.ShowErrorAlert(fResponse.Error.Message);
                    }
                   
                }
                catch (RestClientException ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }
                catch (Exception ex)
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                }

            }

        }
		/// <summary>
		/// Declared async void, so callers cannot await it; PayeeList fills only once the reply
		/// arrives and BindPayeeList runs.
		/// </summary>
		public async void GetPayeeList()
        {
            try
            {
                var httpclient = new RestClient();

                var reqGetPayee = new FSwitchManagePayeeRequest();
                reqGetPayee.requestType = "VIEW";
                reqGetPayee.mobileNumber = HeaderGlobal.Headers.MobileNo;
                reqGetPayee.customerNumber = AppState.Current.LoginResponse.CustomerNumber;
                // Only the payee type and the customer identifiers are filled in; the remaining
                // fields are sent as empty strings.
                reqGetPayee.payeeType = "MBINTRA";
                reqGetPayee.payeeSubType = "";
                reqGetPayee.payeeName = "";
                reqGetPayee.payeeMobileNumber = "";
                reqGetPayee.payeeMmid = "";
                reqGetPayee.accountNumber = "";
                reqGetPayee.ifscCode = "";
                reqGetPayee.accountType = "";
                reqGetPayee.TPin = "";

                fResponse = null;
                UserDialogs.Instance.ShowLoading(string.Empty);

                var parsedlResponse = await httpclient.Invoke<FSwitchManagePayeeRequest, FResponse>(reqGetPayee, HeaderGlobal.Headers, "N");


                fResponse = parsedlResponse;
                if (fResponse != null)
                {
                    if (fResponse.Error != null)
                    {
                        fResponse.Error.Message = string.IsNullOrEmpty(fResponse.Error.Message) || fResponse.Error.Message == "" ? AppState.Something_Went_Wrong : fResponse.Error.Message;

                        if (fResponse.Error.Code == 0)
                        {
                            // The body is expected to be a JSON array of payee records; a body of
                            // "null" gives null and leads to the error alert below.
                            payeeresponse = JsonConvert.DeserializeObject<List<FSwitchPayeeRecord>>(fResponse.Body);

                            if (payeeresponse != null)
                            {

                                // Called without await; BindPayeeList hides the loading dialog
                                // itself once the rows are added.
                                BindPayeeList();

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fResponse.Error.Message);
                            }
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await AlertService.ShowErrorAlert(fResponse.Error.Message);
                        }

                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await AlertService.ShowErrorAlert(fResponse.Error.Message);
                }
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }
        /// <summary>
        /// Copies each FSwitchPayeeRecord into a BeneficiaryList row in server order, giving every
        /// row its own random color; PayeeAddress is left unset.
        /// </summary>
        public async void BindPayeeList()
        {
            try
            {
                PayeeList.Clear();
                foreach (var payee in payeeresponse)
                {
                        PayeeList.Add(new BeneficiaryList()
                        {
                            payeeName = payee.payeeName,
                            payeeMobileNumber = payee.payeeMobileNumber,
                            payeeType = payee.payeeType,
                            payeeSubType = payee.payeeSubType,
                            payeeMmid = payee.payeeMmid,
                            accountNumber = payee.accountNumber,
                            ifscCode = payee.ifscCode,
                            BGColor  = GenerateColor(),
                        });
                        // Runs on every loop pass but always assigns the same PayeeList instance;
                        // if the server returns an empty array, this line is never reached.
                        TransferPageViewModel.BenePayeeList = PayeeList;
                }
                // Hides the loading dialog that GetPayeeList showed before sending its request.
                UserDialogs.Instance.HideLoading();
            }
            catch (RestClientException ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
            }
        }
        /// <summary>
        /// Draws random colors until one is not near-black, and returns it as "#RRGGBB".
        /// </summary>
        private static string GenerateColor()
        {
            Random rnd = new Random();
            string color;
            do
            {
                // Next(0x808080) gives 0 to 0x80807F, and the mask caps red and blue at 0x7E and
                // green at 0x7D, so colors stay mid-to-dark. For example, 0x123456 masks to
                // 0x123456, giving "#123456", which is kept; 0x0A0B0C masks to 0x0A090C, giving
                // "#0A090C", which is rejected and drawn again.
                color = String.Format("#{0:X6}", rnd.Next(0x808080) & 0x7E7D7E);
            } while (IsAlmostBlack(color));
            return color;
        }
        /// <summary>
        /// Expects the "#RRGGBB" form that GenerateColor produces; it parses each two-digit hex
        /// pair and reports true only when all three channels are below 50, e.g. "#0A090C" gives
        /// 10, 9 and 12.
        /// </summary>
        private static bool IsAlmostBlack(string color)
        {
            int r = Int32.Parse(color.Substring(1, 2), System.Globalization.NumberStyles.HexNumber);
            int g = Int32.Parse(color.Substring(3, 2), System.Globalization.NumberStyles.HexNumber);
            int b = Int32.Parse(color.Substring(5, 2), System.Globalization.NumberStyles.HexNumber);
            return r < 50 && g < 50 && b < 50;
        }
    }

    /// <summary>
    /// Row model for the payee list; BGColor holds the "#RRGGBB" string from GenerateColor, and its
    /// fields are also copied back into the DELETE request.
    /// </summary>
    public class BeneficiaryList
    {
        public string payeeType { get; set; }
        public string payeeName { get; set; }
        public string payeeSubType { get; set; }
        public string payeeMobileNumber { get; set; }
        public string payeeMmid { get; set; }
        public string accountNumber { get; set; }
        public string PayeeAddress { get; set; }
        public string ifscCode { get; set; }
        public string BGColor { get; set; }
    }
}
