/*
 * Lets a signed-in customer pick one of their accounts, a financial year and a quarter, request
 * TDS records for that quarter, and turn any returned records into a PDF that can then be opened.
 * OnAppearing fills the account and year pickers, and choosing a year fills the quarter picker
 * with labelled date ranges. onSubmit checks the pickers, asks for confirmation and sends the
 * request through RestClient; on response code "000" it hands the records to AddListResponse. The
 * year labels stored by OnAppearing are what Year_pick_FinSelectionIndexChanged compares against,
 * so OnAppearing must have run before a year is chosen. AppState.PDFPage is set while a PDF is
 * built and cleared again in OnDisappearing.
 */
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using OblaVo.Globals;
using OblaVo.Popup;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class TDSCertificateReq : ContentPage
    {
       
        List<string> yearList = new List<string>();
        List<string> quaterList = new List<string>();
        /// <summary>
        /// Whole records from the last successful response, kept alongside the per-field lists
        /// below.
        /// </summary>
        List<TDSCertResp> TDsReVord = new List<TDSCertResp>();
        /// <summary>
        /// Each of these eight lists holds one field per record, at the same index as its record.
        /// They are passed together to the PDF builder, so they must stay the same length and in
        /// the same order.
        /// </summary>
        List<string> DeductorTax = new List<string>();
        List<string> AccountID = new List<string>();
        List<string> IntrestAmount = new List<string>();
        List<string> TDSAmount = new List<string>();
        List<string> TaxRate = new List<string>();
        List<string> TranDate = new List<string>();
        List<string> Shortfall = new List<string>();
        List<string> TDSRefund = new List<string>();
        /// <summary>
        /// currentFinYear, prevFinYear and prevPrevFinYear hold the exact labels shown in the year
        /// picker. The year handler finds the chosen year by comparing against these strings, so
        /// the two formats must stay identical.
        /// </summary>
        string currentFinYear;
        private  TDSCertResp myDeserializedClass;
        string prevFinYear;
        string prevPrevFinYear;
        private string SelectedfinancialYear;
        /// <summary>
        /// The four quarter labels for the chosen year, rebuilt on every year change.
        /// </summary>
        public string QuaterOne;
        public string QuaterTwo;
        public string QuaterThree;
        public string QuaterFour;
        /// <summary>
        /// Account IDs from the login response that fill the account picker.
        /// </summary>
        private List<string> creditaccountList_Data = new List<string>();

        public TDSCertificateReq()
        {
            InitializeComponent();
          
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Appends the 15-digit product account ID of each account in the login response to the
            // picker's source list.
            foreach (FSwitchValidationAccountDetails result in AppState.Current.LoginResponse.AccountDetailslst)
            {
                creditaccountList_Data.Add(result.PrdAcctId15Digit);
            }
            account_pick.ItemsSource = creditaccountList_Data;

            // Financial years start in April, so from January to March the year began in the
            // previous calendar year. For example, in February of year Y, finYearStart falls in
            // Y-1 and the three labels become "Y-1 - yy(Y)", "Y-2 - yy(Y-1)" and "Y-3 - yy(Y-2)",
            // where yy is the two-digit year.
            var finYearStart = DateTime.Now.Month < 4 ? DateTime.Now.AddYears(-1) : DateTime.Now;
            currentFinYear = finYearStart.ToString("yyyy") + " - " + finYearStart.AddYears(+1).ToString("yy");
            prevFinYear = finYearStart.AddYears(-1).ToString("yyyy") + " - " + finYearStart.ToString("yy");
            prevPrevFinYear = finYearStart.AddYears(-2).ToString("yyyy") + " - " + finYearStart.AddYears(-1).ToString("yy");
            yearList.Add(currentFinYear);
            yearList.Add(prevFinYear);
            yearList.Add(prevPrevFinYear);
            year_pick.ItemsSource = yearList;
        }
        /// <summary>
        /// Reads the input as two-digit month, two-digit day and four-digit year, and returns year,
        /// then day, then month. For example, "12345678" gives "5678" + "34" + "12" = "56783412".
        /// Input shorter than eight characters throws from Substring.
        /// </summary>
        public string ConvertDate(string Date)
        {
            var month = Date.Substring(0, 2);
            var day = Date.Substring(2, 2);
            var year = Date.Substring(4, 4);
            string newDob = year + day + month;
            return newDob;
        }
        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private void quarter_pick_SelectedIndexchanged(object sender, EventArgs e)
        {

        }
        async void onSubmit(object sender, EventArgs e)
        {

            // Only the first empty picker, in the order account, year, quarter, gets an error.
            // Nothing is sent until all three have values.
            if (String.IsNullOrEmpty(account_pick.SelectedValue))
            {
                // Setting false before true means the property changes value even if an earlier
                // error left it true.
                account_pick.IsError = false;
                account_pick.IsError = true;
                account_pick.ErrorText = "Please Select Account Number";
            }
            else if (String.IsNullOrEmpty(year_pick.SelectedValue))
            {
                year_pick.IsError = false;
                year_pick.IsError = true;
                year_pick.ErrorText = "Please Select Financial Year";
            }
            else if (String.IsNullOrEmpty(quarter_pick.SelectedValue))
            {
                quarter_pick.IsError = false;
                quarter_pick.IsError = true;
                quarter_pick.ErrorText = "Please Select Quarter for the Selected Financial Year";
            }
            else
            {
                string acc = account_pick.SelectedValue;
                string noofrecords = "0";
                // DisplayAlert returns true only when the user picks "Yes"; any other choice ends
                // the handler without a request.
                var answer = await DisplayAlert(AppState.BankName, "Do you want to Generate the certificate?", "Yes", "No");
                if (answer == true)
                {
                    try
                    {
                        UserDialogs.Instance.ShowLoading();
                        // Clears results from an earlier submit so the new certificate holds only
                        // this response's records.
                        TDsReVord.Clear();
                        DeductorTax.Clear();
                        AccountID.Clear();
                        TDSAmount.Clear();
                        TaxRate.Clear();
                        IntrestAmount.Clear();
                        TranDate.Clear();
                        Shortfall.Clear();
                        TDSRefund.Clear();
                        // A quarter label such as "Q2 01-07-Y to 30-09-Y" splits on spaces into
                        // "Q2", the start date, "to" and the end date. That is why indexes 1 and 3
                        // are used below.
                        string[] startdate = quarter_pick.SelectedValue.ToString().Split(' ');
                        List<string> tdsrecords = new List<string>();
                        try
                        {
                            UserDialogs.Instance.ShowLoading();
                            var Client = new RestClient();
                            var uName = await SecureStorage.GetAsync("MobileNumber");
                            // The chosen quarter's start and end dates, both dd-MM-yyyy, go into
                            // the FinancialYear date fields. The print date is the start date with
                            // a midnight time appended.
                            var request = new FSwitchTDSCertificateRequest()
                            {
                                AccountNo = acc,
                                FinancialYearStartDate = startdate[1],
                                FinancialYearEndDate = startdate[3],
                                FinancialYearPrintDate = startdate[1] + " 00:00:00",
                                NoOfRecords = noofrecords,
                                CustomerNo = AppState.Current.LoginResponse.CustomerNumber
                            };
                            FResponse response = null;
                            response = await Client.Invoke<FSwitchTDSCertificateRequest, FResponse>(request: request, headers: HeaderGlobal.Headers, requestPaylod: "N");
                            if (response != null)
                            {
                                // A non-null Error with Code 0 is the success case here, and only
                                // then is the body parsed. A non-zero code shows the error's
                                // message instead.
                                if (response.Error != null)
                                {
                                    if (response.Error.Code == 0)
                                    {
                                        // The transport layer's Body is a JSON string that is
                                        // deserialised into the bank's response object.
                                        CbsTDSCertificateResponse cbsTDSCertificateResponse = Newtonsoft.Json.JsonConvert.DeserializeObject<CbsTDSCertificateResponse>(response.Body);
                                        var code = cbsTDSCertificateResponse.ResponseCode;
                                        // Only response code "000" leads to records being
                                        // processed; any other code shows the transport error's
                                        // message. With "000" but an empty list, the loading
                                        // dialog just closes and nothing else appears.
                                        if (code == "000")
                                        {
                                            if (cbsTDSCertificateResponse.ListOfTDSRecords.Count > 0)
                                            {
                                                // AddListResponse is async void, so control comes
                                                // back here once it reaches its first await, the
                                                // download prompt. The PDF has already been built by
                                                // then.
                                                AddListResponse(cbsTDSCertificateResponse.ListOfTDSRecords);
                                            }
                                            var reqInd = cbsTDSCertificateResponse.ReqInd;
                                            UserDialogs.Instance.HideLoading();
                                        }
                                        else
                                        {
                                            UserDialogs.Instance.HideLoading();
                                            await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message));
                                        }
                                    }
                                    else
                                    {
                                        UserDialogs.Instance.HideLoading();
                                        await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message));
                                    }
                                }
                                else
                                {
                                    UserDialogs.Instance.HideLoading();
                                    if (response.Error?.Message != null)
                                    {
                                        await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message));
                                    }
                                    else
                                    {
                                        await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong));
                                    }

                                }

                            }
                            else
                            {
                                UserDialogs.Instance.HideLoading();
                                if (response?.Error?.Message != null)
                                {
                                    await PopupNavigation.Instance.PushAsync(new InfoPopup(response.Error.Message));
                                }
                                else
                                {
                                    await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong));
                                }

                            }

                        }
                        catch (Exception ex)
                        {
                            var m = ex;
                            UserDialogs.Instance.HideLoading();
                            await PopupNavigation.Instance.PushAsync(new PrineRo.Popup.ErrorPopup(AppState.Something_Went_Wrong));
                        }
                    }
                    catch (Exception ex)
                    {
                        ex.Message.ToString();
                        UserDialogs.Instance.HideLoading();
                        await DisplayAlert(AppState.BankName, "Something went wrong,Please try again later!!", "Ok");
                        await Navigation.PopAsync();
                    }

                }
            }
        }

        /// <summary>
        /// Rebuilds the quarter picker each time the year changes. The old choices are cleared
        /// first, so a quarter from another year can't stay selected.
        /// </summary>
        private void Year_pick_FinSelectionIndexChanged(object sender, EventArgs e)
        {
            QuaterOne = "";
            QuaterTwo = "";
            QuaterThree = "";
            QuaterFour = "";
            quarter_pick.Opacity = 1;
            quarter_pick.IsEnabled = true;
            quaterList.Clear();
            quarter_pick.ItemsSource = null;

            var selectedYear = year_pick.SelectedValue;
            // Stores the chosen year label globally for use elsewhere in the app.
            AppState.currentFinYear = year_pick.SelectedValue;
            var finYearStart = DateTime.Now.Month < 4 ? DateTime.Now.AddYears(-1) : DateTime.Now;


            // The chosen label is matched against the three stored labels, and the matching one
            // picks the offset from finYearStart. If none matches, all four quarters stay empty
            // strings and four blank entries are listed.
            if (selectedYear == currentFinYear)
            {
                // Q1 to Q3 fall in the year the financial year starts, and Q4 (January to March)
                // falls in the next calendar year. All dates are dd-MM-yyyy.
                QuaterOne = "Q1 " + "01-04-" + finYearStart.ToString("yyyy") + " to " + "30-06-" + finYearStart.ToString("yyyy");
                QuaterTwo = "Q2 " + "01-07-" + finYearStart.ToString("yyyy") + " to " + "30-09-" + finYearStart.ToString("yyyy");
                QuaterThree = "Q3 " + "01-10-" + finYearStart.ToString("yyyy") + " to " + "31-12-" + finYearStart.ToString("yyyy");
                QuaterFour = "Q4 " + "01-01-" + finYearStart.AddYears(+1).ToString("yyyy") + " to " + "31-03-" + finYearStart.AddYears(+1).ToString("yyyy");
            }
            else if (selectedYear == prevFinYear)
            {
                // Same layout shifted back one year: Q1 to Q3 in finYearStart minus one, Q4 in
                // finYearStart's own year.
                QuaterOne = "Q1 " + "01-04-" + finYearStart.AddYears(-1).ToString("yyyy") + " to " + "30-06-" + finYearStart.AddYears(-1).ToString("yyyy");
                QuaterTwo = "Q2 " + "01-07-" + finYearStart.AddYears(-1).ToString("yyyy") + " to " + "30-09-" + finYearStart.AddYears(-1).ToString("yyyy");
                QuaterThree = "Q3 " + "01-10-" + finYearStart.AddYears(-1).ToString("yyyy") + " to " + "31-12-" + finYearStart.AddYears(-1).ToString("yyyy");
                QuaterFour = "Q4 " + "01-01-" + finYearStart.ToString("yyyy") + " to " + "31-03-" + finYearStart.ToString("yyyy");

            }
            else if (selectedYear == prevPrevFinYear)
            {
                // Shifted back two years, so Q4 falls in finYearStart minus one.
                QuaterOne = "Q1 " + "01-04-" + finYearStart.AddYears(-2).ToString("yyyy") + " to " + "30-06-" + finYearStart.AddYears(-2).ToString("yyyy");
                QuaterTwo = "Q2 " + "01-07-" + finYearStart.AddYears(-2).ToString("yyyy") + " to " + "30-09-" + finYearStart.AddYears(-2).ToString("yyyy");
                QuaterThree = "Q3 " + "01-10-" + finYearStart.AddYears(-2).ToString("yyyy") + " to " + "31-12-" + finYearStart.AddYears(-2).ToString("yyyy");
                QuaterFour = "Q4 " + "01-01-" + finYearStart.AddYears(-1).ToString("yyyy") + " to " + "31-03-" + finYearStart.AddYears(-1).ToString("yyyy");

            }
            quaterList.Add(QuaterOne);
            quaterList.Add(QuaterTwo);
            quaterList.Add(QuaterThree);
            quaterList.Add(QuaterFour);
            quarter_pick.ItemsSource = quaterList;
        }
        /// <summary>
        /// Copies each record into TDsReVord and spreads its fields across the parallel lists by
        /// index. It then asks the platform's TDSInterface service to build the PDF from those
        /// lists plus an embedded logo image.
        /// </summary>
        private async void AddListResponse(List<TDSCertResp> records)
        {
            try
            {
                if (records.Count > 0)
                {
                    for (int tdsr = 0; tdsr < records.Count; tdsr++)
                    {
                        TDsReVord.Add(records[tdsr]);
                        DeductorTax.Add(records[tdsr].DeductorTAN);
                        AccountID.Add(records[tdsr].AccountID);
                        IntrestAmount.Add(records[tdsr].IntrestAmount);
                        TDSAmount.Add(records[tdsr].TDSAmount);
                        TaxRate.Add(records[tdsr].TaxRate);
                        TranDate.Add(records[tdsr].TranDate);
                        Shortfall.Add(records[tdsr].Shortfall);
                        TDSRefund.Add(records[tdsr].TDSRefund);
                    }
                    try
                    {
                        // Marks that a PDF is being produced. OnDisappearing resets this flag.
                        AppState.PDFPage = true;
                        UserDialogs.Instance.ShowLoading("Generating PDF");
                        var assembly = typeof(App).GetTypeInfo().Assembly;
                        // The logo is read from an embedded resource in the App assembly and
                        // passed to the PDF builder as a stream.
                        Stream stream = assembly.GetManifestResourceStream("OblaVo.Assests.dallavex_BLACK.png");
                        var q1 = quarter_pick.SelectedValue;
                        // The first token of the quarter label, such as "Q3", is stored in
                        // AppState.Quarter.
                        var result = q1.Split(' ');
                        AppState.Quarter = result[0];
                        // Returns a value that is later handed back to the same service's OpenPdf
                        // when the user agrees to download.
                        var test = DependencyService.Get<PrineRo.Interfaces.TDSInterface>().TDSCerticatePDF(DeductorTax, AccountID, IntrestAmount, TDSAmount, TaxRate, TranDate, Shortfall, TDSRefund, stream);

                        UserDialogs.Instance.HideLoading();
                        var answer = await DisplayAlert(AppState.BankName, "Certificate Generated Successfully. Do you want to download ?", "Yes", "No");
                        if (answer == true)
                        {
                            DependencyService.Get<PrineRo.Interfaces.TDSInterface>().OpenPdf(test);
                        }
                        return;
                    }
                    catch (Exception ex)
                    {
                        UserDialogs.Instance.HideLoading();
                        return;
                    }
                }

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Clears the PDF flag whenever the page leaves the screen.
        /// </summary>
        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            AppState.PDFPage = false;
        }
    }
}
