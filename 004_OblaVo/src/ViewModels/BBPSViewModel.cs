/*
 * Handles taps on the bill-payment category screen and on the saved-payee list, as one part of a
 * partial view model. Each category handler updates the session timer, shows a loader, resets
 * AppState.BBPSPayeeChecker and pushes BbpsDetailsScreen with a fixed category label.
 * TackComplaintClicked checks two bound fields, sends a complaint-status request through
 * RestClient, and shows either the returned status or an error. onPayUsingbeneficaryClicked
 * rebuilds a saved payee from its stored JSON. For "Direct" payees it confirms a summary before
 * opening the payment screen, and for "InDirect" payees it fetches the amount rule and the bill
 * first. OnClickDeletePayee deletes a payee by name and reloads the list, and the network handlers
 * share the fresponse field.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Models;
using OblaVo.Globals;
using OblaVo.Views;
using OblaVo.Views.BBPS;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;

namespace OblaVo.ViewModels
{
    public partial class BBPSViewModel : BaseViewModel
    {
        /// <summary>
        /// Opens the details screen for the "CREDIT CARD" category. The same steps are repeated in
        /// every category handler below, and only the label differs.
        /// </summary>
        private async void CreditCardCommandClicked(object obj)
        {
            // The last recorded activity time is passed to TSession.sessionTimeOut before it is
            // replaced with now. The check therefore sees the time of the previous action, not
            // this tap. Reversing these two lines would always hand it the current moment.
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            // The loader is shown before PushAsync and hidden only after the await finishes, so it
            // stays up while the new page is built and pushed.
            UserDialogs.Instance.ShowLoading("Processing .. ");
            // The flag is set to false before the details screen is constructed, so the value is
            // already reset when that page is created.
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("CREDIT CARD"));
            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Opens the details screen for the "FASTAG" category, using the same session, loader and
        /// flag steps as the credit card handler.
        /// </summary>
        private async void FastTagCommandClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("FASTAG"));
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Opens the details screen for the "ELECTRICITY" category, using the same sequence of
        /// steps.
        /// </summary>
        private async void ElectricityCommandClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("ELECTRICITY"));
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Opens the details screen for the "BROADBAND POSTPAID" category.
        /// </summary>
        private async void BroadPostpaidCommandClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("BROADBAND POSTPAID"));
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Opens the details screen for the "BROADBAND PREPAID" category.
        /// </summary>
        private async void BroadPrepaidCommandClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("BROADBAND PREPAID"));
            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Opens the details screen for the "LANDLINE POSTPAID" category.
        /// </summary>
        private async void LandlineCommandClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("LANDLINE POSTPAID"));
            UserDialogs.Instance.HideLoading();
        }

        /// <summary>
        /// Opens the details screen for the "MOBILE POSTPAID" category.
        /// </summary>
        private async void MobPostpaidCommandClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("MOBILE POSTPAID"));
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Opens the details screen for the "CABLE TV" category.
        /// </summary>
        private async void onCableClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("CABLE TV"));
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Opens the details screen for the "DTH" category.
        /// </summary>
        private async void onDthClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            AppState.BBPSPayeeChecker = false;
            await NavigationService.PushAsync(new BbpsDetailsScreen("DTH"));
            UserDialogs.Instance.HideLoading();
        }
        /// <summary>
        /// Looks up the status of a complaint from the type and ID bound on the screen, and shows
        /// the result as a success alert, an error alert or a generic popup.
        /// </summary>
        private async void TackComplaintClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            try
            {

                // The two inputs are validated in order. The first empty one sets its own error
                // flag and returns before any request is sent, so one tap raises at most one flag.
                if (String.IsNullOrEmpty(ComplaintTackType))
                {
                    ComplaintTackTypeError = true;
                    return;
                }
                if (String.IsNullOrEmpty(ComplaintTackID))
                {
                    ComplaintTackIDError = true;
                    return;
                }

                // The request carries only the two bound values. Both are known to be non-empty
                // here.
                var getComplaintStatusRequest = new FSwitchGetComplaintStatusRequest()
                {
                    ComplaintType = this.ComplaintTackType,
                    ComplaintId = this.ComplaintTackID

                };

                RestClient restClient = new RestClient();
                // The field is cleared before the call. If Invoke throws, this.fresponse therefore
                // stays null instead of keeping an earlier response.
                this.fresponse = null;
                UserDialogs.Instance.ShowLoading("Processing .. ");
                // The local fresponse shadows the field of the same name. It is copied into the
                // field on the next line, and the rest of the method reads the field.
                var fresponse = await restClient.Invoke<FSwitchGetComplaintStatusRequest, FResponse>(getComplaintStatusRequest, HeaderGlobal.Headers, "N");
                this.fresponse = fresponse;
                if (this.fresponse != null)
                {
                    // A response counts as successful only when an Error object is present and its
                    // Code is 0. Only then is Body parsed as a Complaint.
                    if (this.fresponse.Error != null && this.fresponse.Error.Code == 0)
                    {
                        Complaintresponse = JsonConvert.DeserializeObject<Complaint>(this.fresponse.Body);

                        if (Complaintresponse != null)
                        {
                            UserDialogs.Instance.HideLoading();
                            // The loader is hidden first, then the ComplaintStatus text from the
                            // body is shown as the success message.
                            await AlertService.ShowSuccessAlert(Complaintresponse.ComplaintStatus);
                            return;
                        }
                        else
                        {
                            // When the body parses to null on a Code 0 response, the message in
                            // the Error object is shown instead. If that message is empty, the
                            // generic "something went wrong" popup is shown.
                            if (string.IsNullOrEmpty(this.fresponse.Error.Message))
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                                return;
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(this.fresponse.Error.Message);
                            }
                        }
                    }
                    else if (this.fresponse.Error != null)
                    {
                        if (string.IsNullOrEmpty(this.fresponse.Error.Message))
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                            return;                        
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await AlertService.ShowErrorAlert(this.fresponse.Error.Message);
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                        return;
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                    return;
                }
            }
            catch (RestClientException ex)
            {

                UserDialogs.Instance.HideLoading();
                ex.ToString();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                return;
            }
            catch (Exception ex)
            {

                UserDialogs.Instance.HideLoading();
                ex.ToString();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                return;
            }

        }

        /// <summary>
        /// Starts a payment for a saved payee tapped in the list. The payee's stored JSON decides
        /// between a confirm-then-pay flow ("Direct") and a fetch-bill-first flow ("InDirect"). If
        /// Type matches neither string, neither branch runs.
        /// </summary>
        public async void onPayUsingbeneficaryClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            // answer starts as false. A field count outside 1 to 5, or a multi-field parameter
            // string without '|', skips the dialog and lands in the else branch, which hides the
            // loader.
            bool answer = false;
            var item = obj as BeneficiaryDetails;

            if (obj == null)
            {
                return;
            }
            var count = beneficiariesList.Count(); ;

            UserDialogs.Instance.ShowLoading("Processing .. ");
            // The payee is matched by BeneficiaryName. With duplicate names, the JsonUrl of the
            // first match is used, and that string is parsed as SendBillFetchDetailsOther.
            string s = (from a in beneficiariesList where a.BeneficiaryName == item.BeneficiaryName select a.JsonUrl).FirstOrDefault();

            SendBillFetchDetailsOther res = JsonConvert.DeserializeObject<SendBillFetchDetailsOther>(s);
            // The payee's mobile number is stored in the mobile field before either flow runs.
            mobile = res.CustomerMobileNumber;
            if (res.Type == "Direct")
            {
                List<CustomerParams> par = new List<CustomerParams>();
                List<CustomerParams> sada = new List<CustomerParams>();
                // GetFields is awaited with the biller ID, and its items are copied into sada. The
                // number of items decides how many '|'-separated values of CustomerParameters
                // appear in the confirmation dialog.
                foreach (var aa in await GetFields(res.BillerId))
                {
                    sada.Add(aa);
                }
                var parc = sada.Count;
                // With a single field, the whole CustomerParameters string is shown under the
                // first label without splitting. For example, "98765" is shown as
                // Customerparamcase1 : 98765.
                if (parc == 1)
                {
                    answer = await AlertService.ShowLogout("Confirmation Screen", "Biller Category : " +
                        res.BillerCategory + "\n" + "Biller Name : " + res.BillerName + "\n" + res.Customerparamcase1 + " : " +
                        res.CustomerParameters + "\n\n" + "Disclaimer : Your selected transaction will be executed" +
                        " on a real time basis." + " You will not be able to stop this transaction after completing " +
                        "the transaction." + " Please select Yes to proceed.", "Yes", "No");

                }
                else if (parc == 2)
                {
                    // For two fields, the string is split on '|', and the pieces are paired with
                    // the labels in order. For example, "1234|AB" shows Customerparamcase1 : 1234
                    // and Customerparamcase2 : AB. This branch runs only when at least one '|' is
                    // present.
                    if (res.CustomerParameters.Contains("|"))
                    {
                        string one = res.CustomerParameters.Split('|')[0];
                        string two = res.CustomerParameters.Split('|')[1];
                        answer = await AlertService.ShowLogout("Confirmation Screen", "Biller Category : " +
                            res.BillerCategory + "\n" + "Biller Name : " + res.BillerName + "\n" + res.Customerparamcase1 + " : " +
                            one + "\n" + res.Customerparamcase2 + " : " + two + "\n\n" + "Disclaimer : Your selected transaction will be executed" +
                            " on a real time basis." + " You will not be able to stop this transaction after completing " +
                            "the transaction." + " Please select Yes to proceed.", "Yes", "No");

                    }
                }
                else if (parc == 3)
                {
                    // Three fields take the first three pieces of the split, in the same way. An
                    // input such as "a|b|c" maps a, b and c to labels 1 to 3.
                    if (res.CustomerParameters.Contains("|"))
                    {
                        string one = res.CustomerParameters.Split('|')[0];
                        string two = res.CustomerParameters.Split('|')[1];
                        string three = res.CustomerParameters.Split('|')[2];
                        answer = await AlertService.ShowLogout("Confirmation Screen", "Biller Category : " +
                            res.BillerCategory + "\n" + "Biller Name : " + res.BillerName + "\n" + res.Customerparamcase1 + " : " +
                            one + "\n" + res.Customerparamcase2 + " : " + two + "\n" + res.Customerparamcase3 + " : " + three + "\n\n" + "Disclaimer : Your selected transaction will be executed" +
                            " on a real time basis." + " You will not be able to stop this transaction after completing " +
                            "the transaction." + " Please select Yes to proceed.", "Yes", "No");
                    }
                }
                else if (parc == 4)
                {
                    // Four fields take pieces 0 to 3 of the split and map them to
                    // Customerparamcase1 through Customerparamcase4.
                    if (res.CustomerParameters.Contains("|"))
                    {
                        string one = res.CustomerParameters.Split('|')[0];
                        string two = res.CustomerParameters.Split('|')[1];
                        string three = res.CustomerParameters.Split('|')[2];
                        string four = res.CustomerParameters.Split('|')[3];
                        answer = await AlertService.ShowLogout("Confirmation Screen", "Biller Category : " +
                            res.BillerCategory + "\n" + "Biller Name : " + res.BillerName + "\n" + res.Customerparamcase1 + " : " +
                            one + "\n" + res.Customerparamcase2 + " : " + two + "\n" + res.Customerparamcase3 + " : " + three +"\n" + res.Customerparamcase4 + " : " + four + "\n\n" + "Disclaimer : Your selected transaction will be executed" +
                            " on a real time basis." + " You will not be able to stop this transaction after completing " +
                            "the transaction." + " Please select Yes to proceed.", "Yes", "No");
                    }
                }
                else if (parc == 5)
                {
                    // Five fields take pieces 0 to 4, and five is the largest count given its own
                    // dialog.
                    if (res.CustomerParameters.Contains("|"))
                    {
                        string one = res.CustomerParameters.Split('|')[0];
                        string two = res.CustomerParameters.Split('|')[1];
                        string three = res.CustomerParameters.Split('|')[2];
                        string four = res.CustomerParameters.Split('|')[3];
                        string five = res.CustomerParameters.Split('|')[4];
                        answer = await AlertService.ShowLogout("Confirmation Screen", "Biller Category : " +
                            res.BillerCategory + "\n" + "Biller Name : " + res.BillerName + "\n" + res.Customerparamcase1 + " : " +
                            one + "\n" + res.Customerparamcase2 + " : " + two + "\n" + res.Customerparamcase3 + " : " + three + "\n" + res.Customerparamcase4 + " : " + four + "\n" + res.Customerparamcase5 + " : " + five + "\n\n" + "Disclaimer : Your selected transaction will be executed" +
                            " on a real time basis." + " You will not be able to stop this transaction after completing " +
                            "the transaction." + " Please select Yes to proceed.", "Yes", "No");
                    }
                }
                // On Yes, the loader is hidden and PageBenefFlag is set. The offline payment
                // screen then receives the biller name, the ID and the raw, unsplit parameter
                // string.
                if (answer)
                {
                    UserDialogs.Instance.HideLoading();
                    PageBenefFlag = true;
                    await NavigationService.PushAsync(new BBPSOfilnePaymentScreen(res.BillerName, res.BillerId, res.CustomerParameters));
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                }

            }
            // This check is a separate if, not an else-if. It is still evaluated after the Direct
            // flow, but a payee has one Type, so only one of the two flows runs.
            if (res.Type == "InDirect")
            {
                try
                {
                    // The amount rule for the biller is fetched, and its PaymentAmtExactness is
                    // stored in amountEnableDisable. If this throws, the loader is cleared and the
                    // method continues with whatever value amountEnableDisable already held.
                    paymentexactness = await AmountByBillerID(res.BillerId);
                    amountEnableDisable = paymentexactness.PaymentAmtExactness;
                }
                catch (Exception u)
                {
                    u.ToString();
                    await AlertService.ClearLoader();
                }

                // The loader is hidden before the bill fetch. GetBillDetails receives the biller
                // ID, the raw parameter string and the stored mobile number.
                UserDialogs.Instance.HideLoading();
                await GetBillDetails(res.BillerId, res.CustomerParameters, res.CustomerMobileNumber);
                // Navigation to BillResponce happens only when bbpsFlag is true after the bill
                // fetch has completed. The amount rule read above is passed along with the biller
                // name.
                if (bbpsFlag)
                {
                    PageBenefFlag = true;
                    await NavigationService.PushAsync(new BillResponce(res.BillerName, amountEnableDisable));
                }
            }
        }
        /// <summary>
        /// Deletes a saved payee after the user confirms. Choosing Cancel returns before any
        /// request is made, and the argument is checked only after the dialog.
        /// </summary>
        private async void OnClickDeletePayee(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            bool action = await AlertService.ShowLogout(AppState.BankName, "Are you sure ?", "Ok", "Cancel");
            if (!action)
            {
                return;
            }
            var item = obj as BeneficiaryDetails;

            if (obj == null)
            {
                return;
            }
            try
            {

                // The delete request identifies the payee only by its BeneficiaryName.
                var getBeneficiaryRequest = new FSwitchDeleteBeneficiaryRequest()
                {
                    BeneficiaryName = item.BeneficiaryName

                };

                RestClient restClient = new RestClient();
                // The shared field is cleared before the call, as in the complaint lookup, so a
                // thrown call leaves it null.
                this.fresponse = null;
                UserDialogs.Instance.ShowLoading("Processing .. ");
                var fresponse = await restClient.Invoke<FSwitchDeleteBeneficiaryRequest, FResponse>(getBeneficiaryRequest, HeaderGlobal.Headers, "N");
                this.fresponse = fresponse;
                if (this.fresponse != null)
                {
                    // Success needs two checks: Error.Code must be 0 on the response, and
                    // resultCode must be 0 in the parsed ResponseStatus body. A failure on either
                    // check shows the generic popup, and this branch handles the body failure.
                    if (this.fresponse.Error != null && this.fresponse.Error.Code == 0)
                    {
                        ResponseStatusresponse = JsonConvert.DeserializeObject<ResponseStatus>(this.fresponse.Body);

                        if (ResponseStatusresponse != null && ResponseStatusresponse.resultCode == 0)
                        {
                            UserDialogs.Instance.HideLoading();
                            UserDialogs.Instance.ShowLoading("Processing .. ");
                            // The payee list is reloaded after a successful delete.
                            // onBackseconfTime is then set to true before the success alert is
                            // shown.
                            GetAllBBPSBenf();

                            onBackseconfTime = true;
                            UserDialogs.Instance.HideLoading();
                            await AlertService.ShowSuccessAlert("Payee Deleted Successfully");
                        }
                        else
                        {
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                        }
                    }
                    else if (this.fresponse.Error != null)
                    {
                        UserDialogs.Instance.HideLoading();
                        await AlertService.ShowErrorAlert(this.fresponse.Error.Message);
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                        return;
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();

                    await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                }
            }
            catch (RestClientException ex)
            {
                ex.ToString();
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));

            }
            catch (Exception ex)
            {
                ex.ToString();
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));

            }
        }

        /// <summary>
        /// Opens the screen that lists saved payees after updating the session time. It shows no
        /// loader around this push.
        /// </summary>
        private async void ViewBeneficaryClicked(object obj)
        {
            PrineRo.Helpers.TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;

            await NavigationService.PushAsync(new ViewBBPSBeneficariesScreen());
        }

    }
}
