/*
 * Runs the server calls behind a bill-payment flow: loading biller categories, the billers in a
 * category, one biller's details, a biller's customer input fields, and finally fetching a bill.
 * Each async method builds a request object, sends it through RestClient.Invoke with
 * HeaderGlobal.Headers, and counts the FResponse as a success only when it is non-null, its Error
 * is non-null and Error.Code is 0; only then is the JSON Body deserialized. Failures go to the
 * user as an ErrorPopup or as an AlertService alert carrying the server's message, and many of
 * those paths also hide the Acr.UserDialogs loading indicator. Results are kept in shared
 * view-model fields that the synchronous lookups read, so GetAllBillers must run before
 * GetBillersCategoryId, and GetBillerByCategory before GetBillerID and GetBillerMode.
 * GetBillDetailsBillDesk copies the fetched bill into view-model fields and AppState for other
 * code to read.
 */
using ElveTro.Models;
using ElveTro.Models.BillDesk;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Popup;
using PrineRo.Views.OtherServices;
using OblaVo.Globals;
using OblaVo.Interfaces;
using OblaVo.Views;
using OblaVo.Views.BBPS;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using static PrineRo.FHttpClient.RestClient;
using OblaVo.Util;
using Acr.UserDialogs;

namespace OblaVo.ViewModels
{
    public partial class BBPSViewModel : BaseViewModel
    {

        /// <summary>
        /// Loads the biller categories. On success, billerlist is replaced by the deserialized list
        /// and NewBillerList gets Name/id copies of each entry. The flag field is set to false on
        /// the non-zero-code, missing-Error, missing-response and exception paths, but not when
        /// Body deserializes to null.
        /// </summary>
        public async Task<List<Category>> GetAllBillers()
        {

            
            // Clearing all three first means every failure path returns an empty list, not
            // categories left over from an earlier call.
            billerlist.Clear();
            NewBillerList.Clear();
            Strbillerlist.Clear();
            try
            {
                // The request carries only this fixed key; the server sends back the category list
                // as a JSON array in Body.
                FSwitchBillerCategoryRequest fRequest = new FSwitchBillerCategoryRequest
                {
                    Key = "BILLERCATEGORY"
                };


                RestClient restClient = new RestClient();
                // fresponse is shared by every method in this class. Resetting it means that if
                // Invoke throws, no earlier call's response is left in it.
                fresponse = null;

                fresponse = await restClient.Invoke<FSwitchBillerCategoryRequest, FResponse>(fRequest, HeaderGlobal.Headers, "N");
                if(fresponse != null)
                {
                    if(fresponse.Error != null)
                    {
                        // Code 0 is the success marker checked by every call in this class; any
                        // other code is handled as a server error.
                        if(fresponse.Error.Code == 0)
                        {
                            listcategortresponse = JsonConvert.DeserializeObject<List<Category>>(fresponse.Body);

                            if(listcategortresponse != null)
                            {
                                System.Diagnostics.Debug.WriteLine(listcategortresponse.Count);
                                // billerlist now refers to the deserialized list itself, so the
                                // caller receives the server's objects. NewBillerList holds new
                                // Category objects that carry only Name and id.
                                billerlist = listcategortresponse;
                            foreach (var record in listcategortresponse)
                            {
                                NewBillerList.Add(new Category()
                                {
                                    Name = record.Name,
                                    id = record.id,
                                });
                                System.Diagnostics.Debug.WriteLine(record.Name);
                            }
                            }
                            else
                            {
                                // Reached when Code is 0 but Body deserialized to null. The
                                // server's message is shown if there is one; otherwise the generic
                                // popup is shown.
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }

                            }
                        }
                        else
                        {
                            if (string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                flag = false;
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                            }
                            else
                            {
                                flag = false;
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                    }
                    else
                    {
                        flag = false;
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                }
                else
                {
                    flag = false;
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                }

            }
            catch (RestClientException we)
            {
                // A RestClientException gets the same handling as any other exception: flag false
                // and the generic popup.
                flag = false;
                string s = we.ToString();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
            catch(Exception ex)
            {
                flag = false;
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }

            // Returns the freshly deserialized list on success; on any failure it returns the list
            // that was cleared at the start.
            return billerlist;
        }

        /// <summary>
        /// The lookup runs over BillPaymentScreen.BillerList, not NewBillerList, and uppercases
        /// each Name before comparing. The argument is compared as given, so it must already be
        /// uppercase: "ELECTRICITY" matches a Name of "Electricity", but "Electricity" does not.
        /// The match is kept in the shared getid field.
        /// </summary>
        public string GetBillerCategoryId(string billercategory)
        {

            try
            {
                getid = BillPaymentScreen.BillerList.Where(NewBillerList => NewBillerList.Name.ToUpper() == billercategory).FirstOrDefault();
            }
            catch(Exception ex)
            {
                // Only exceptions raised by the query are swallowed here; getid then keeps
                // whatever value it had before.
                ex.ToString();
            }
            
            // This dereference is outside the try, so any exception it raises reaches the caller.
            return getid.id.ToString();
        }
        /// <summary>
        /// Matches BillerName exactly and case-sensitively against BillernameNew, which
        /// GetBillerByCategory fills. If nothing matches, FirstOrDefault gives null, the
        /// dereference throws, and the method returns the sentinel "ex", so callers have to check
        /// for that string.
        /// </summary>
        public string GetBillerID(string billername)
        {
            try
            {
                getbillerid = BillernameNew.Where(BillernameNew => BillernameNew.BillerName == billername).FirstOrDefault();

                return getbillerid.BillerId.ToString();
            }
            catch(Exception e)
            {
                e.ToString();
                return "ex";
            }

        }

        /// <summary>
        /// Searches NewBillerList, which GetAllBillers fills, with an exact, case-sensitive name
        /// match. There is no try, so if no category matches, the exception from getid.id reaches
        /// the caller.
        /// </summary>
        public string GetBillersCategoryId(string billercategory)
        {
            getid = NewBillerList.Where(x => x.Name == billercategory).FirstOrDefault();

            return getid.id.ToString();
        }

        /// <summary>
        /// Looks up the biller the same way GetBillerID does. It returns the matched BillerMode, or
        /// the sentinel "ex" when no biller has that exact name.
        /// </summary>
        public string GetBillerMode(string billername)
        {
            try
            {
                getBillerMode = BillernameNew.Where(BillernameNew => BillernameNew.BillerName == billername).FirstOrDefault();
                return getBillerMode.BillerMode;
            }
            catch(Exception ex)
            {
                return "ex";
            }
        }


        /// <summary>
        /// Loads the billers in one category for the given coverage. On success, billername refers
        /// to the server list, Billername gets the sorted names, and BillernameNew gets copies with
        /// six fields for the name-based lookups. The sorted Billername is returned.
        /// </summary>
        public async Task<List<string>> GetBillerByCategory(string categoryid, string coverage)
        {

            try
            {

                FSwitchGetBillersByCategoryRequest ofRes = new FSwitchGetBillersByCategoryRequest()
                {
                    CategoryId = categoryid,
                    Coverage = coverage
                };

                // All three collections are cleared before the call, so after a failed load
                // GetBillerID and GetBillerMode return "ex" rather than finding billers from a
                // previously chosen category.
                billername.Clear();
                Billername.Clear();
                BillernameNew.Clear();
                RestClient restClient = new RestClient();
                fresponse = null;

                fresponse = await restClient.Invoke<FSwitchGetBillersByCategoryRequest, FResponse>(ofRes, HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            listBillerresponse = JsonConvert.DeserializeObject<List<Biller>>(fresponse.Body);

                            if (listBillerresponse != null)
                            {

                                System.Diagnostics.Debug.WriteLine(listBillerresponse.Count);
                                billername = listBillerresponse;

                                // An empty list still counts as success. The user is alerted,
                                // nothing is added, and an empty Billername is returned.
                                if (listBillerresponse.Count == 0)
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(" No Data Found");
                                }
                                else
                                {
                                    foreach (var record in listBillerresponse)
                                    {
                                        Billername.Add(record.BillerName);
                                        System.Diagnostics.Debug.WriteLine(record.BillerName);
                                        BillernameNew.Add(new Biller()
                                        {
                                            BillerName = record.BillerName,
                                            BillerMode = record.BillerMode,
                                            Id = record.Id,
                                            BillerId = record.BillerId,
                                            BillerCategory = record.BillerCategory,
                                            PaymentAmtExactness = record.PaymentAmtExactness,

                                        });
                                    }
                                    // Only the name list is sorted, using the default string
                                    // order: ["Zeta", "Alpha"] becomes ["Alpha", "Zeta"].
                                    // BillernameNew stays in server order, which is enough because
                                    // lookups into it go by name.
                                    Billername.Sort();
                                    // The change notification uses the literal name
                                    // "observableBillerName", so a binding only refreshes if it
                                    // uses exactly that property name.
                                    OnPropertyChanged("observableBillerName");
                                }


                            }
                            else
                            {
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }

                        }
                        else
                        {

                            if (string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                }

            }
            catch (RestClientException ew)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }

            return Billername;
        }

        /// <summary>
        /// Fetches one biller's details by id and shows an empty-text loading indicator before the
        /// call. The success path returns the deserialized response without hiding the indicator;
        /// only the failure paths hide it.
        /// </summary>
        public async Task<BillDeskRetrieveBillerByBillerIdResponse> GetBillDeskRetrieveBillerByBillerIdRequest(string billerid)
        {

            try
            {

                BillDeskRetrieveBillerByBillerIdRequest fRequest = new BillDeskRetrieveBillerByBillerIdRequest()
                {
                    BillerId = billerid
                };

               
                RestClient restClient = new RestClient();
                fresponse = null;

                UserDialogs.Instance.ShowLoading("");

                fresponse = await restClient.Invoke<BillDeskRetrieveBillerByBillerIdRequest, FResponse>(fRequest, HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {

                        if (fresponse.Error.Code == 0)
                        {
                            // The result is stored in the shared billeridresponse field, and the
                            // failure path at the end of the method also returns that field.
                            billeridresponse = JsonConvert.DeserializeObject<BillDeskRetrieveBillerByBillerIdResponse>(fresponse.Body);

                            if (billeridresponse != null)
                            {
                                System.Diagnostics.Debug.WriteLine(billeridresponse.parameter_name);

                                return billeridresponse;

                            }
                            else
                            {
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }
                        }
                        else
                        {

                            if (string.IsNullOrEmpty(fresponse.Error.Message))
                            {
                                UserDialogs.Instance.HideLoading();
                                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                await AlertService.ShowErrorAlert(fresponse.Error.Message);
                            }
                        }
                    }
                    else
                    {
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                    }
                }
                else
                {
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                }

            }
            catch (RestClientException we)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception ex)
            {
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
            
            // After a failure this returns billeridresponse as it stands: null if Body
            // deserialized to null, or the value from an earlier call if the request failed before
            // anything was assigned.
            return billeridresponse;
        }

        /// <summary>
        /// Loads the customer input parameters for a biller. billerField is cleared first and
        /// replaced by the server list on success, so every failure returns an empty list. This
        /// method never shows or hides the loading indicator, and its non-success popups pass 0 as
        /// the second argument where the other methods pass 1.
        /// </summary>
        public async Task<List<CustomerParams>> GetFields(string billeridentity)
        {

            try
            {

                FSwitchGetCustomerParamsByBillerIdRequest fRequest = new FSwitchGetCustomerParamsByBillerIdRequest()
                {
                    billerId = billeridentity
                };

                billerField.Clear();
                RestClient restClient = new RestClient();
                fresponse = null;

                fresponse = await restClient.Invoke<FSwitchGetCustomerParamsByBillerIdRequest, FResponse>(fRequest, HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {
                            listcustparamsresponse = JsonConvert.DeserializeObject<List<CustomerParams>>(fresponse.Body);

                            if (listcustparamsresponse != null)
                            {
                                System.Diagnostics.Debug.WriteLine(listcustparamsresponse.Count);

                                // billerField refers to the deserialized list itself; it is not
                                // copied.
                                billerField = listcustparamsresponse;

                            }
                            else
                            {
                                if (string.IsNullOrEmpty(fresponse.Error.Message))
                                {
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
                                }
                                else
                                {
                                    await AlertService.ShowErrorAlert(fresponse.Error.Message);
                                }
                            }
                        }
                        else
                        {
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                        }
                    }
                    else
                    {
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else
                {
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }

            }
            catch (RestClientException we)
            {
                string s = we.ToString();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            catch (Exception ex)
            {
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
            }
            return billerField;
        }

        /// <summary>
        /// Fetches a bill for a biller using the authenticator values the user entered. On success,
        /// the response is kept in mainsendbillfetchreq and its data is spread over view-model
        /// fields and AppState; the mobile number passed in as mobnotosms is not used in the
        /// request.
        /// </summary>
        public async Task<BillFetchResponse> GetBillDetailsBillDesk(string biller_id, List<BillDeskAuthenticator> customer_parameters, string mobnotosms)
        {

            try
            {
                String paymnetamt = null;
                // An amount goes in the request only when paymentAmount is non-empty and
                // AppState.payment_amount_flag is "Y". The ".00" suffix turns "250" into "250.00";
                // in every other case PaymentAmount is sent as null.
                if(!String.IsNullOrEmpty(paymentAmount) && AppState.payment_amount_flag == "Y")
                {
                    paymnetamt = paymentAmount + ".00";
                }
                // The device IP comes from the platform IIPAddressManager service, and the IMEI
                // and mobile number come from SecureStorage. The chained assignment also stores
                // the mobile number in the MobileNo field. The name and email come from the login
                // response held in AppState, and Adhaar and PAN are sent as null.
                BillFetchAppRequest fRequest = new BillFetchAppRequest()
                {
                    DeviceIp = DependencyService.Get<IIPAddressManager>().GetIPAddress(),
                    Imei = await SecureStorage.GetAsync("IMEI"),
                    CustomerMobile = MobileNo = await SecureStorage.GetAsync("MobileNumber"),
                    CustomerName = AppState.Current.LoginResponse.CustomerName,
                    CustomerEmail = AppState.Current.LoginResponse.EmailId,
                    CustomerAdhaar = null,
                    CustomerPan = null,
                    BillerId = biller_id,
                    auth = customer_parameters,
                    os = "ANDROID",
                    PaymentAmount = paymnetamt

                };

                
                RestClient restClient = new RestClient();
                fresponse = null;

                // The failure paths below hide this indicator before showing their popup.
                UserDialogs.Instance.ShowLoading("Processing .. ");

                fresponse = await restClient.Invoke<BillFetchAppRequest, FResponse>(fRequest, HeaderGlobal.Headers, "N");
                if (fresponse != null)
                {
                    if (fresponse.Error != null)
                    {
                        if (fresponse.Error.Code == 0)
                        {

                            if (fresponse.Body != null)
                            {
               
                                BillFetchResponse response = JsonConvert.DeserializeObject<BillFetchResponse>(fresponse.Body);
                                if(response.errorDetails != null)
                                {
                                    // mainsendbillfetchreq keeps the whole response and is also
                                    // this method's return value.
                                    mainsendbillfetchreq = response;
                                    if (response != null)
                                    {

                                        // bbpsFlag is true after a successful fetch and false on
                                        // the failure paths. BillerNameScreen.BillerNamevalue is
                                        // cleared in both cases.
                                        bbpsFlag = true;
                                        BillerNameScreen.BillerNamevalue = null;
                                        // The same validationid is kept in three places: tansId,
                                        // validationid and AppState.validateId.
                                        tansId = mainsendbillfetchreq.validationid;
                                        validationid = mainsendbillfetchreq.validationid;
                                        AppState.validateId = mainsendbillfetchreq.validationid;

                                        // These counts come from additional_validation_details and
                                        // authenticators, not from the additional_info list copied
                                        // below.
                                        addinfoCount = mainsendbillfetchreq.additional_validation_details.Count();
                                        customerparamsCount = mainsendbillfetchreq.authenticators.Count();

                                        BillerName = mainsendbillfetchreq.biller_name;
                                        AppState.billname = mainsendbillfetchreq.biller_name;
                                        // billperiod starts as the validation date. If the
                                        // response has bills, the loop below overwrites it with
                                        // the bill date.
                                        billperiod = mainsendbillfetchreq.validation_date;

                                        // Each additional_info entry is copied as a name/value
                                        // pair. addInfo and authlist are only appended to in this
                                        // method, never cleared here.
                                        if (mainsendbillfetchreq.additional_info.Count() > 0)
                                        {
                                            for (int i = 0; i < mainsendbillfetchreq.additional_info.Count(); i++)
                                            {
                                                addInfo.Add(new AdditionalInfoBillFetch
                                                {
                                                    parameter_name = mainsendbillfetchreq.additional_info[i].parameter_name,
                                                    value = mainsendbillfetchreq.additional_info[i].value
                                                });
                                            }
                                        }

                                        if (mainsendbillfetchreq.authenticators.Count() > 0)
                                        {
                                            for (int i = 0; i < mainsendbillfetchreq.authenticators.Count(); i++)
                                            {
                                                authlist.Add(new AuthenticatorsBillFetch
                                                {
                                                    parameter_name = mainsendbillfetchreq.authenticators[i].parameter_name,
                                                    value = mainsendbillfetchreq.authenticators[i].value
                                                });
                                            }
                                        }

                                        // Every iteration overwrites the same fields, so with two
                                        // bills all of them hold the second bill's values.
                                        // billamount goes to both AppState.payment_amount and
                                        // billamountLateDate, while early_billamount goes to
                                        // billamountOndate.
                                        if (mainsendbillfetchreq.billlist.Count() > 0)
                                        {
                                            for (int j = 0; j < mainsendbillfetchreq.billlist.Count(); j++)
                                            {
                                                directpayment = "true";
                                                AppState.payment_amount = mainsendbillfetchreq.billlist[j].billamount;
                                                billamountOndate = mainsendbillfetchreq.billlist[j].early_billamount;
                                                billdate = mainsendbillfetchreq.billlist[j].billdate;
                                                billamountLateDate = mainsendbillfetchreq.billlist[j].billamount;
                                                AppState.billerid = mainsendbillfetchreq.billlist[j].billid;
                                                customername = mainsendbillfetchreq.billlist[j].customer_name;
                                                billnumber = mainsendbillfetchreq.billlist[j].billnumber;
                                                AppState.billnumber = mainsendbillfetchreq.billlist[j].billnumber;
                                                customername = mainsendbillfetchreq.billlist[j].customer_name;
                                                billperiod = mainsendbillfetchreq.billlist[j].billdate;
                                                bilduedt = mainsendbillfetchreq.billlist[j].billduedate;
                                            }
                                        }

                                        else
                                        {
                                            // With no bills, the amount to pay is the user's own
                                            // paymentAmount without the ".00" suffix,
                                            // directpayment becomes "false", and billperiod keeps
                                            // the validation date.
                                            AppState.payment_amount = paymentAmount;
                                            directpayment = "false";
                                        }
                                    }
                                    UserDialogs.Instance.HideLoading();
                                }
                                else
                                {
                                    BillerNameScreen.BillerNamevalue = null;
                                    bbpsFlag = false;
                                    UserDialogs.Instance.HideLoading();
                                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(response.errorDetails.message, 0), true);
                                }

                            }
                        }
                        else
                        {
                            // A non-zero code shows the server's message in the error popup, not
                            // through AlertService as the other methods do.
                            BillerNameScreen.BillerNamevalue = null;
                            bbpsFlag = false;
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message, 0), true);
                        }
                    }
                    else
                    {
                        BillerNameScreen.BillerNamevalue = null;
                        bbpsFlag = false;
                        UserDialogs.Instance.HideLoading();
                        await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                    }
                }
                else
                {
                    BillerNameScreen.BillerNamevalue = null;
                    bbpsFlag = false;
                    UserDialogs.Instance.HideLoading();
                    await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
                }

            }
            catch (RestClientException we)
            {
                // Both exception paths reset the same state as the other failure paths and show
                // the generic popup with 1 as its second argument.
                BillerNameScreen.BillerNamevalue = null;
                bbpsFlag = false;
                String s = we.ToString();
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
            catch (Exception ex)
            {
                BillerNameScreen.BillerNamevalue = null;
                bbpsFlag = false;
                UserDialogs.Instance.HideLoading();
                await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
            }
            // On any failure, mainsendbillfetchreq is not assigned, so it returns whatever an
            // earlier successful fetch stored, or null.
            return mainsendbillfetchreq;
        }

    }
}
