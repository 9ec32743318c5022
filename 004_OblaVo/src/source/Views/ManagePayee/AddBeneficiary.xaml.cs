/*
 * Builds the add-beneficiary page in code: a header with a back button, an OTP section, and a
 * scrolling form with within-bank, mobile, other-bank and NEFT/RTGS sections. Entry values,
 * errors, visibility and commands come from bindings on the BindingContext, and a few fields also
 * get click, text-change or unfocus handlers.
 */
using System;
using System.Threading.Tasks;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using PrineRo.Components;
using System.Net.Http;
using System.Net;
using Rg.Plugins.Popup.Extensions;

namespace PrineRo.Views.ManagePayee
{
	public partial class AddBeneficiary : ContentPage
	{
        /// <summary>
        /// Only InitializeComponent sets these, so they stay null until it runs.
        /// </summary>
        private ImageButton backbutton;
        private FinTypography title;
        private StackLayout OTPDiv;
        private FinButton ResendOTPBtn;
        private FinButton CreatFDBtn;
        private StackLayout obrelixBene;
        private FinTextField acno;
        private FinTextField conacno;
        private FinIFSCTextField acifsc;
        private FinPicker acctypeintra;
        private FinNumField tpinitra;
        private StackLayout impsmobilenoBene;
        private StackLayout impsaccnoBene;
        private FinTextField interAccNo;
        private FinTextField InterconfirmAccNo;
        private FinIFSCTextField ifsc;
        private FinTextField bnkname;
        private FinButton valaccbtn;
        private FinTextField Interbenname;
        private Frame BennameInfo;
        private FinTypography BenNameInfoText;
        private FinTextField Internickname;
        /// <summary>
        /// This shares the TpinInter binding with the mobile-number TPIN entry, so both show the
        /// same value.
        /// </summary>
        private FinNumField tpininter;
        private Frame BenNote;
        private StackLayout neftrtgsBene;
        private FinButton addbtn;
        private void InitializeComponent()
        {
            var resources = Application.Current.Resources;

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = (Color)resources["BackgroundColorWhite"];
            NavigationPage.SetHasNavigationBar(this, false);
            Shell.SetFlyoutBehavior(this, FlyoutBehavior.Disabled);
            Shell.SetNavBarIsVisible(this, false);

            // Header
            backbutton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 25,
                WidthRequest = 25,
                Source = "backbutton.png"
            };
            backbutton.Clicked += Backbutton_Clicked;

            title = new FinTypography
            {
                FontStyle = "h5",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TranslationX = -15,
                TranslationY = 20
            };
            title.SetValue(FinTypography.TextColorProperty, Color.White);

            var header = new StackLayout
            {
                Padding = new Thickness(20, 0, 0, 0),
                BackgroundColor = (Color)resources["PrimaryColor"],
                HeightRequest = 55,
                Orientation = StackOrientation.Horizontal
            };
            header.Children.Add(backbutton);
            header.Children.Add(title);

            // OTP section
            var otpField = new FinNumField
            {
                IsPassword = true,
                LabelBackground = (Color)resources["White2"],
                MaxLength = 6
            };
            otpField.SetBinding(FinNumField.EntryTextProperty, "OTP");
            otpField.SetBinding(FinNumField.ErrorTextProperty, "OTPErrorText");
            otpField.SetBinding(FinNumField.IsErrorProperty, "OTPHasError");
            otpField.SetValue(FinNumField.KeyboardProperty, Keyboard.Numeric);
            otpField.SetValue(FinNumField.TextProperty, "Enter OTP");

            ResendOTPBtn = new FinButton { Variant = "Secondary" };
            ResendOTPBtn.SetBinding(FinButton.CommandProperty, "ResendOTP");
            ResendOTPBtn.SetBinding(VisualElement.IsEnabledProperty, "BtnEnable");
            ResendOTPBtn.SetBinding(VisualElement.IsVisibleProperty, "ResendOtp");
            ResendOTPBtn.SetBinding(FinButton.TextProperty, "Seconds");

            var otpStack = new StackLayout();
            otpStack.Children.Add(otpField);
            otpStack.Children.Add(ResendOTPBtn);

            var otpFrame = new Frame
            {
                Style = (Style)resources["FrameElevation1"],
                Content = otpStack
            };

            CreatFDBtn = new FinButton { VerticalOptions = LayoutOptions.EndAndExpand };
            CreatFDBtn.SetValue(Layout.PaddingProperty, new Thickness(0, 0, 0, 20));
            CreatFDBtn.SetBinding(FinButton.CommandProperty, "AddBeneficiary");
            CreatFDBtn.SetBinding(VisualElement.IsEnabledProperty, "SubmitBtnEnable");
            CreatFDBtn.SetValue(FinButton.TextProperty, "Submit");

            var otpContent = new StackLayout
            {
                Padding = new Thickness(16, 0, 16, 0),
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            otpContent.Children.Add(otpFrame);
            otpContent.Children.Add(CreatFDBtn);

            OTPDiv = new StackLayout();
            OTPDiv.SetBinding(VisualElement.IsVisibleProperty, "OTPStack");
            OTPDiv.Children.Add(otpContent);

            // Within bank beneficiary
            var withinTitle = new FinTypography
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontStyle = "h5",
                TranslationX = -20
            };
            withinTitle.SetValue(FinTypography.TextProperty, "Add Within Bank Beneficiary");

            var withinName = new FinTextField
            {
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 20,
                ReturnType = ReturnType.Next,
                TranslationX = -20
            };
            withinName.SetBinding(FinTextField.EntryTextProperty, "OBRELIXBeneficiaryName");
            withinName.SetBinding(FinTextField.ErrorTextProperty, "OBRELIXBenNameHasErrorText");
            withinName.SetBinding(FinTextField.IsErrorProperty, "OBRELIXBenNameHasError");
            withinName.SetValue(FinTextField.TextProperty, "Enter Beneficiary Name");

            acno = new FinTextField
            {
                DownButton = "Hide",
                IsPassword = true,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 15,
                TranslationX = -20
            };
            acno.SetBinding(FinTextField.EntryTextProperty, "OBRELIXAccountNumber");
            acno.SetBinding(FinTextField.ErrorTextProperty, "RNSAccHasErrorText");
            acno.SetBinding(FinTextField.IsErrorProperty, "RNSAccHasError");
            acno.SetValue(FinTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 174, 20));
            acno.SetValue(FinTextField.TextProperty, "Enter Beneficiary Account Number ");
            acno.TextChanged += acno_TextChanged;
            acno.UnFocused += FinNumField_Unfocused;

            conacno = new FinTextField
            {
                DownButton = "Hide",
                IsEnabled = false,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 15,
                ReturnType = ReturnType.Next,
                TranslationX = -20
            };
            conacno.SetBinding(FinTextField.EntryTextProperty, "OBRELIXConfirmAccountNumber");
            conacno.SetBinding(FinTextField.ErrorTextProperty, "RNSConfirmAccHasErrorText");
            conacno.SetBinding(FinTextField.IsErrorProperty, "RNSConfirmAccHasError");
            conacno.SetValue(FinTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 174, 20));
            conacno.SetValue(FinTextField.TextProperty, "Confirm Beneficiary Account Number ");
            conacno.TextChanged += acno_TextChanged;
            conacno.UnFocused += FinNumField_Unfocused;

            acifsc = new FinIFSCTextField
            {
                DownButton = "Hide",
                IsEnabled = false,
                IsVisible = false,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                ReturnType = ReturnType.Next,
                TranslationX = -20
            };
            acifsc.SetBinding(FinIFSCTextField.EntryTextProperty, "IFSC");
            acifsc.SetBinding(FinIFSCTextField.ErrorTextProperty, "INTRAIFSCHasErrorText");
            acifsc.SetBinding(FinIFSCTextField.IsErrorProperty, "INTRAIFSCHasError");
            acifsc.SetValue(FinIFSCTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            acifsc.SetValue(FinIFSCTextField.TextProperty, "Enter Beneficiary IFSC Code");

            acctypeintra = new FinPicker
            {
                BackgroundColorr = (Color)resources["BackgroundColorWhite"],
                TranslationX = -20
            };
            acctypeintra.SetBinding(FinPicker.ErrorTextProperty, "OBRELIXAccTypeHasErrorText");
            acctypeintra.SetBinding(FinPicker.IsErrorProperty, "OBRELIXAccTypeHasError");
            acctypeintra.SetBinding(FinPicker.SelectedValueProperty, "OBRELIXAccType");
            acctypeintra.SetValue(FinPicker.TextProperty, "Account Type");

            tpinitra = new FinNumField
            {
                DownButton = "Hide",
                IsEnabled = true,
                IsPassword = true,
                IsVisible = true,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 4,
                ReturnType = ReturnType.Done,
                TranslationX = -20
            };
            tpinitra.SetBinding(FinNumField.EntryTextProperty, "TpinIntra");
            tpinitra.SetBinding(FinNumField.ErrorTextProperty, "TpinIntraErrorText");
            tpinitra.SetBinding(FinNumField.IsErrorProperty, "TpinIntraHasError");
            tpinitra.SetValue(FinNumField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            tpinitra.SetValue(FinNumField.TextProperty, "Enter TPIN");

            obrelixBene = new StackLayout
            {
                Padding = new Thickness(50, 0, 0, 50),
                Spacing = 25
            };
            obrelixBene.Children.Add(withinTitle);
            obrelixBene.Children.Add(withinName);
            obrelixBene.Children.Add(acno);
            obrelixBene.Children.Add(conacno);
            obrelixBene.Children.Add(acifsc);
            obrelixBene.Children.Add(acctypeintra);
            obrelixBene.Children.Add(tpinitra);

            // IMPS by mobile number
            var mobileTitle = new FinTypography { FontStyle = "h5" };
            mobileTitle.SetValue(FinTypography.TextProperty, "Add  Beneficiary");

            var mobileName = new FinTextField
            {
                Margin = new Thickness(0, 20, 0, 0),
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                ReturnType = ReturnType.Next
            };
            mobileName.SetBinding(FinTextField.EntryTextProperty, "IMPSMobileBeneficiaryName");
            mobileName.SetBinding(FinTextField.ErrorTextProperty, "IMPSMobileBenNameHasErrorText");
            mobileName.SetBinding(FinTextField.IsErrorProperty, "IMPSMobileBenNameHasError");
            mobileName.SetValue(FinTextField.TextProperty, "Enter name");

            var mobileNumber = new FinNumField
            {
                Margin = new Thickness(0, 20, 0, 0),
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 10,
                ReturnType = ReturnType.Next
            };
            mobileNumber.SetBinding(FinNumField.EntryTextProperty, "IMPSMobileNo");
            mobileNumber.SetBinding(FinNumField.ErrorTextProperty, "IMPSMobileHasErrortext");
            mobileNumber.SetBinding(FinNumField.IsErrorProperty, "IMPSMobileHasError");
            mobileNumber.SetValue(FinNumField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            mobileNumber.SetValue(FinNumField.TextProperty, "Enter mobile number");

            var mobileMmid = new FinNumField
            {
                Margin = new Thickness(0, 20, 0, 0),
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                ReturnType = ReturnType.Next
            };
            mobileMmid.SetBinding(FinNumField.EntryTextProperty, "IMPSMobileMMID");
            mobileMmid.SetBinding(FinNumField.ErrorTextProperty, "IMPSMobileMMIDHasErrorText");
            mobileMmid.SetBinding(FinNumField.IsErrorProperty, "IMPSMobileMMIDHasError");
            mobileMmid.SetValue(FinNumField.TextProperty, "Enter MMID");

            var mobileTpin = new FinNumField
            {
                Margin = new Thickness(0, 20, 0, 0),
                DownButton = "Hide",
                IsPassword = true,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 4,
                ReturnType = ReturnType.Done
            };
            mobileTpin.SetBinding(FinNumField.EntryTextProperty, "TpinInter");
            mobileTpin.SetBinding(FinNumField.ErrorTextProperty, "TpinInterErrorText");
            mobileTpin.SetBinding(FinNumField.IsErrorProperty, "TpinInterHasError");
            mobileTpin.SetValue(FinNumField.TextProperty, "Enter TPIN");

            impsmobilenoBene = new StackLayout { Padding = new Thickness(16, 0, 16, 0) };
            impsmobilenoBene.Children.Add(mobileTitle);
            impsmobilenoBene.Children.Add(mobileName);
            impsmobilenoBene.Children.Add(mobileNumber);
            impsmobilenoBene.Children.Add(mobileMmid);
            impsmobilenoBene.Children.Add(mobileTpin);

            // Other bank beneficiary
            var otherTitle = new FinTypography
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontStyle = "h5",
                TranslationX = -20
            };
            otherTitle.SetValue(FinTypography.TextProperty, "Add Other Bank Beneficiary");

            interAccNo = new FinTextField
            {
                DownButton = "Hide",
                IsPassword = true,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 20,
                TranslationX = -20
            };
            interAccNo.SetBinding(FinTextField.EntryTextProperty, "IMPSAccAccountNumber");
            interAccNo.SetBinding(FinTextField.ErrorTextProperty, "IMPSAccNumHasErrorText");
            interAccNo.SetBinding(FinTextField.IsErrorProperty, "IMPSAccNumHasError");
            interAccNo.SetValue(FinTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            interAccNo.SetValue(FinTextField.StringKeyboardProperty, "ALPHANUMERIC");
            interAccNo.SetValue(FinTextField.TextProperty, "Enter Beneficiary Account Number ");
            interAccNo.TextChanged += interAccNo_TextChanged;

            InterconfirmAccNo = new FinTextField
            {
                DownButton = "Hide",
                IsEnabled = false,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 20,
                ReturnType = ReturnType.Next,
                TranslationX = -20
            };
            InterconfirmAccNo.SetBinding(FinTextField.EntryTextProperty, "IMPSConfirmAccAccountNumber");
            InterconfirmAccNo.SetBinding(FinTextField.ErrorTextProperty, "IMPSConfirmAccNumHasErrorText");
            InterconfirmAccNo.SetBinding(FinTextField.IsErrorProperty, "IMPSConfirmAccNumHasError");
            InterconfirmAccNo.SetValue(FinTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            InterconfirmAccNo.SetValue(FinTextField.StringKeyboardProperty, "ALPHANUMERIC");
            InterconfirmAccNo.SetValue(FinTextField.TextProperty, "Confirm Beneficiary Account Number ");

            ifsc = new FinIFSCTextField
            {
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                ReturnType = ReturnType.Next,
                TranslationX = -20
            };
            ifsc.SetBinding(FinIFSCTextField.EntryTextProperty, "IMPSAccIFSCCode");
            ifsc.SetBinding(FinIFSCTextField.ErrorTextProperty, "IMPSAccIFSCHasErrorText");
            ifsc.SetBinding(FinIFSCTextField.IsErrorProperty, "IMPSAccIFSCHasError");
            ifsc.SetValue(FinIFSCTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            ifsc.SetValue(FinIFSCTextField.TextProperty, "Enter Beneficiary IFSC Code");

            bnkname = new FinTextField
            {
                DownButton = "Hide",
                IsEnabled = false,
                IsVisible = false,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                ReturnType = ReturnType.Next,
                TranslationX = -20
            };
            bnkname.SetValue(FinTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            bnkname.SetValue(FinTextField.TextProperty, "Bank Name");

            valaccbtn = new FinButton
            {
                Margin = new Thickness(-20, 0, 0, 0),
                TranslationX = -20,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            valaccbtn.Clicked += valaccbtn_Clicked;
            valaccbtn.SetValue(FinButton.TextProperty, "Validate Account Number");

            Interbenname = new FinTextField
            {
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                IsVisible = false,
                MaxLength = 60,
                ReturnType = ReturnType.Next,
                TranslationX = -20
            };
            Interbenname.SetBinding(FinTextField.EntryTextProperty, "IMPSAccBeneficiaryName");
            Interbenname.SetBinding(FinTextField.ErrorTextProperty, "IMPSAccBenNameHasErrorText");
            Interbenname.SetBinding(FinTextField.IsErrorProperty, "IMPSAccBenNameHasError");
            Interbenname.SetValue(FinTextField.TextProperty, "Enter Beneficiary Name");

            BenNameInfoText = new FinTypography
            {
                TextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 0, 0, 15)
            };
            BenNameInfoText.SetValue(FinTypography.TextProperty, "");
            BenNameInfoText.SetValue(FinTypography.TextColorProperty, Color.Black);

            BennameInfo = new Frame
            {
                IsVisible = false,
                TranslationX = -20,
                Padding = new Thickness(0, 5, 0, 0),
                CornerRadius = 5,
                Margin = new Thickness(0, -25, 0, 5),
                BackgroundColor = (Color)resources["UiElementColor2"],
                Content = BenNameInfoText
            };

            Internickname = new FinTextField
            {
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                IsVisible = false,
                MaxLength = 20,
                ReturnType = ReturnType.Next,
                TranslationX = -20
            };
            Internickname.SetBinding(FinTextField.EntryTextProperty, "IMPSAccBeneNickName");
            Internickname.SetBinding(FinTextField.ErrorTextProperty, "IMPSAccBenNickNameHasErrorText");
            Internickname.SetBinding(FinTextField.IsErrorProperty, "IMPSAccBenNickNameHasError");
            Internickname.SetValue(FinTextField.TextProperty, "Enter Beneficiary Nick Name");

            tpininter = new FinNumField
            {
                DownButton = "Hide",
                IsEnabled = true,
                IsPassword = true,
                IsVisible = false,
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 4,
                ReturnType = ReturnType.Done,
                TranslationX = -20
            };
            tpininter.SetBinding(FinNumField.EntryTextProperty, "TpinInter");
            tpininter.SetBinding(FinNumField.ErrorTextProperty, "TpinInterErrorText");
            tpininter.SetBinding(FinNumField.IsErrorProperty, "TpinInterHasError");
            tpininter.SetValue(FinNumField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            tpininter.SetValue(FinNumField.TextProperty, "Enter TPIN");

            var benNoteText = new FinTypography
            {
                TextAlignment = TextAlignment.Center,
                Margin = new Thickness(0, 0, 0, 15)
            };
            benNoteText.SetValue(FinTypography.TextProperty, "Transfer of funds will be executed only on the basis of the account number and IFSC code of the beneficiary and not on the basis of the name of the beneficiary.");
            benNoteText.SetValue(FinTypography.TextColorProperty, Color.Black);

            BenNote = new Frame
            {
                IsVisible = false,
                TranslationX = -20,
                CornerRadius = 5,
                Padding = new Thickness(0, 10, 0, 0),
                BackgroundColor = (Color)resources["UiElementColor2"],
                Content = benNoteText
            };

            impsaccnoBene = new StackLayout
            {
                Padding = new Thickness(50, 0, 0, 50),
                Spacing = 15
            };
            impsaccnoBene.SetBinding(VisualElement.IsVisibleProperty, "interBeneficiary");
            impsaccnoBene.Children.Add(otherTitle);
            impsaccnoBene.Children.Add(interAccNo);
            impsaccnoBene.Children.Add(InterconfirmAccNo);
            impsaccnoBene.Children.Add(ifsc);
            impsaccnoBene.Children.Add(bnkname);
            impsaccnoBene.Children.Add(valaccbtn);
            impsaccnoBene.Children.Add(Interbenname);
            impsaccnoBene.Children.Add(BennameInfo);
            impsaccnoBene.Children.Add(Internickname);
            impsaccnoBene.Children.Add(tpininter);
            impsaccnoBene.Children.Add(BenNote);

            // NEFT / RTGS beneficiary
            var neftTitle = new FinTypography { FontStyle = "h5" };
            neftTitle.SetValue(FinTypography.TextProperty, "Add Beneficiary");

            var neftName = new FinTextField
            {
                Margin = new Thickness(0, 20, 0, 0),
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"]
            };
            neftName.SetBinding(FinTextField.EntryTextProperty, "NEFTBeneficiaryName");
            neftName.SetBinding(FinTextField.ErrorTextProperty, "NEFTBenNameHasErrorText");
            neftName.SetBinding(FinTextField.IsErrorProperty, "NEFTBenNameHasError");
            neftName.SetValue(FinTextField.TextProperty, "Enter name");

            var neftAccount = new FinNumField
            {
                Margin = new Thickness(0, 20, 0, 0),
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                ReturnType = ReturnType.Next
            };
            neftAccount.SetBinding(FinNumField.EntryTextProperty, "NEFTAccountNumber");
            neftAccount.SetBinding(FinNumField.ErrorTextProperty, "NEFTAccNoHasErrorText");
            neftAccount.SetBinding(FinNumField.IsErrorProperty, "NEFTAccNoHasError");
            neftAccount.SetValue(FinNumField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            neftAccount.SetValue(FinNumField.TextProperty, "Enter account number");

            var neftIfsc = new FinTextField
            {
                Margin = new Thickness(0, 20, 0, 0),
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                ReturnType = ReturnType.Next
            };
            neftIfsc.SetBinding(FinTextField.EntryTextProperty, "NEFTIFSCCode");
            neftIfsc.SetBinding(FinTextField.ErrorTextProperty, "NEFTIFSCHasErrorText");
            neftIfsc.SetBinding(FinTextField.IsErrorProperty, "NEFTIFSCHasError");
            neftIfsc.SetValue(FinTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            neftIfsc.SetValue(FinTextField.TextProperty, "Enter IFSC Code");

            var neftTpin = new FinNumField
            {
                Margin = new Thickness(0, 20, 0, 0),
                DownButton = "Hide",
                LabelBackground = (Color)resources["BackgroundColorWhite"],
                MaxLength = 4,
                ReturnType = ReturnType.Done
            };
            neftTpin.SetBinding(FinNumField.EntryTextProperty, "NEFTTPIN");
            neftTpin.SetBinding(FinNumField.ErrorTextProperty, "NEFTTPINHasErrorText");
            neftTpin.SetBinding(FinNumField.IsErrorProperty, "NEFTTPINHasError");
            neftTpin.SetValue(FinNumField.LabelWidthProperty, new Rectangle(0.1, 0.7, 164, 20));
            neftTpin.SetValue(FinNumField.TextProperty, "Enter Valid TPIN");

            neftrtgsBene = new StackLayout { Padding = new Thickness(16, 0, 16, 0) };
            neftrtgsBene.Children.Add(neftTitle);
            neftrtgsBene.Children.Add(neftName);
            neftrtgsBene.Children.Add(neftAccount);
            neftrtgsBene.Children.Add(neftIfsc);
            neftrtgsBene.Children.Add(neftTpin);

            addbtn = new FinButton { VerticalOptions = LayoutOptions.EndAndExpand };
            addbtn.SetBinding(FinButton.CommandProperty, "OTPGeneration");
            addbtn.SetValue(FinButton.TextProperty, "Add Beneficiary");

            var formStack = new StackLayout();
            formStack.Children.Add(obrelixBene);
            formStack.Children.Add(impsmobilenoBene);
            formStack.Children.Add(impsaccnoBene);
            formStack.Children.Add(neftrtgsBene);
            formStack.Children.Add(addbtn);

            var scroll = new ScrollView { Content = formStack };
            scroll.SetBinding(VisualElement.IsVisibleProperty, "WithinBeneficiary");

            var root = new StackLayout { Padding = new Thickness(0, 0, 0, 40) };
            root.Children.Add(header);
            root.Children.Add(OTPDiv);
            root.Children.Add(scroll);

            Content = root;
        }
    }
}
