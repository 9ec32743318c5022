/*
 * Shows a popup receipt for a completed money transfer and lets the user share it as an image. The
 * constructor fills the labels from its arguments, the logged-in customer's name and the reference
 * number held statically by FundTransferViewModel, and copies the beneficiary details into static
 * fields. The save handler captures the receipt card as a PNG, writes it under the documents
 * folder through SavePicture, and hands that file to the system share sheet. The finish and back
 * handlers close the popups and go back to a fresh AppShell.
 */
using PrineRo.FHttpClient.AppState;
using OblaVo;
using OblaVo.ViewModels;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using System;
using System.Globalization;
using System.IO;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Security.Cryptography.X509Certificates;
using Xamarin.Essentials;
using ImageFromXamarinUI;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MoneyTransferReceipt : PopupPage
    {
        /// <summary>
        /// Static, so each new receipt overwrites these and other code can read the details of the
        /// most recent transfer.
        /// </summary>
        public static string beneficaryName, beneficaryAccNo, beneIfsc, transferMode;
        private string transferfrom;
        public MoneyTransferReceipt(string FromAccNo, string BenName, string BenAccNo, string Amount, string transactionType, string IFSC, string Remark, string transferfrom)
        {
            InitializeComponent();
            beneficaryName = BenName;
            beneficaryAccNo = BenAccNo;
            beneIfsc = IFSC;
            this.transferfrom = transferfrom;
            ifsccode.LabelBold = IFSC;
            amount.LabelBold = method(Amount);
            transferMode = transactionType;
            From.LabelBold = AppState.Current.LoginResponse.CustomerName;
            FromAc.LabelBold = FromAccNo;
            To.LabelBold = BenName;
            ToAc.LabelBold = BenAccNo;
            // Only NEFT and RTGS keep their own name and a "UTR Number" caption. Any other
            // transaction type is shown as IMPS with a "Reference ID" caption.
            if (transactionType == "NEFT" || transactionType == "RTGS")
            {
                refid.IsVisible = true;
                refid.LabelSmall = "UTR Number";
                refid.LabelBold = OblaVo.ViewModels.FundTransferViewModel.RRN;
                TransferMode.LabelBold = transactionType;
            }
            else
            {
                refid.IsVisible = true;
                refid.LabelSmall = "Reference ID";
                refid.LabelBold = OblaVo.ViewModels.FundTransferViewModel.RRN;
                TransferMode.LabelBold = "IMPS";
            }
            Amt.Text = method(Amount);
            // A null or empty IFSC hides the IFSC row. Otherwise the row shows the value set
            // above.
            if (IFSC == "" || IFSC == null)
            {
                ifsccode.IsVisible = false;
            }
            else
            {
                ifsccode.IsVisible = true;
            }

            if (Remark == "" || Remark == null)
            {
                remark.IsVisible = false;
            }
            else
            {
                remark.IsVisible = true;
                remark.LabelBold = Remark;
            }

            if (TransferPage.IsPayeeReg == true)
            {
                Savebene.IsVisible = false;

            }
            else
            {
                Savebene.IsVisible = false;
            }

            // Uses the device's current time as the receipt date, not a time from the transfer
            // response.
            date.LabelBold = DateTime.Now.ToString("dd/MM/yyyy");
            // Runs last because InitializeScreen passes transferfrom, which is only set earlier in
            // this constructor.
            InitializeScreen();
        }
        /// <summary>
        /// Reads the amount with invariant-culture rules, so "1500.5" parses as 1500.5, and formats
        /// it as hi-IN currency, such as "₹1,500.50". If parsing fails, the raw text is shown after
        /// a rupee sign.
        /// </summary>
        private string method(String fare)
        {
            string finalstring;
            try
            {
                decimal amount = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
                finalstring = string.Format(new CultureInfo("hi-IN"), "{0:c}", amount);
            }
            catch (Exception ex)
            {
                finalstring = "₹" + fare.ToString();
                ex.ToString();
            }

            return finalstring;
        }
        private async void FinButton_ButtonClicked(object sender, EventArgs e)
        {
            if (PopupNavigation.Instance.PopupStack.Count != 0)
            {
                for (int i = 0; i <= PopupNavigation.Instance.PopupStack.Count; i++)
                {
                    await PopupNavigation.Instance.PopAsync(true);
                }
            }
            // After a loan transfer, AppShell is pushed onto the current navigation stack. Every
            // other source replaces the main page outright.
            if (transferfrom == "loan")
            {
                await Navigation.PushAsync(new AppShell());
            }
            else
            {
                Application.Current.MainPage = new AppShell();
            }

        }
        private async void Savereceipt_Clicked(object sender, EventArgs e)
        {
            
            try
            {
                // Both platform branches run the same steps.
                if (Device.RuntimePlatform == "Android")
                {
                    var stream = await CardStack.CaptureImageAsync();
                    var imageSource = ImageSource.FromStream(() => stream);

                    var date = DateTime.Now;
                    date = date.ToLocalTime();
                    // The local time in the current culture's default format becomes part of the
                    // file name. Spaces and slashes are changed to underscores, so the text yields
                    // one file name rather than extra folders.
                    string dateString = date.ToString();
                    dateString = dateString.Replace(" ", "_");
                    dateString = dateString.Replace("/", "_");

                    string fileName = "screencapture" + dateString + ".png";
                    SavePicture(fileName, stream, "temp");

                    // Rebuilds the same path that SavePicture wrote to, so the share request
                    // points at the file just saved.
                    string rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ScreenShots", "temp");
                    Directory.CreateDirectory(rootPath);
                    string files2 = System.IO.Path.Combine(rootPath, fileName);

                    ShareFileRequest request = new ShareFileRequest
                    {
                        File = new ShareFile(@files2)         
                    };
                    request.Title = "Save";
                    await Share.RequestAsync(request);
                }
                else
                {
                    var stream = await CardStack.CaptureImageAsync();
                    var imageSource = ImageSource.FromStream(() => stream);

                    var date = DateTime.Now;
                    date = date.ToLocalTime();
                    string dateString = date.ToString();
                    dateString = dateString.Replace(" ", "_");
                    dateString = dateString.Replace("/", "_");

                    string fileName = "screencapture" + dateString + ".png";
                    SavePicture(fileName, stream, "temp");

                    string rootPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), "ScreenShots", "temp");
                    Directory.CreateDirectory(rootPath);
                    string files2 = System.IO.Path.Combine(rootPath, fileName);

                    ShareFileRequest request = new ShareFileRequest
                    {
                        File = new ShareFile(@files2)
                    };
                    request.Title = "Save";
                    await Share.RequestAsync(request);
                }
            }
            catch (Exception ex)
            {
                // Any failure while capturing, saving or sharing is caught here, and nothing is
                // shown to the user.
                ex.ToString();
            }

        }
        /// <summary>
        /// Creates documents/ScreenShots/location if needed and writes the whole stream to the
        /// named file. The stream must report its Length, because the buffer is sized from it. The
        /// stream is disposed after it is read.
        /// </summary>
        public void SavePicture(string name, Stream data, string location = "temp")
        {
            string rootPath = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
            string filePath = System.IO.Path.Combine(rootPath, "ScreenShots", location);
            Directory.CreateDirectory(filePath);

            var path = System.IO.Path.Combine(filePath, name);
            byte[] sample = new byte[data.Length];
            using (var stream = new FileStream(path, FileMode.OpenOrCreate))
            {
                using (data)
                {
                    data.Read(sample, 0, (int)data.Length);
                }

                int length = sample.Length;
                stream.Write(sample, 0, length);
            }
        }
        private void InitializeScreen()
        {
            // Binds the popup to a view model that gets empty strings for every field except the
            // transfer source.
            this.BindingContext = new MoneyTransferViewModel("", "", "", "", "", "", "", "", transferfrom);
        }

        /// <summary>
        /// Returning true consumes the hardware back press. The app switches to a new AppShell and
        /// starts closing the top popup without waiting for it.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {

            Application.Current.MainPage = new AppShell();
            PopupNavigation.Instance.PopAsync(true);
            return true;
        }
        protected override void OnAppearing()
        {
        }

    }
}
