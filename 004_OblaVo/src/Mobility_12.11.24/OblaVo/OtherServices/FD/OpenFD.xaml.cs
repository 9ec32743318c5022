/*
 * Builds a form in code for opening a deposit account and links every control to one
 * FDRDOpenViewModel, through data bindings and event handlers. The constructor builds the layout
 * and then sets the view model as BindingContext, so the binding paths named during layout resolve
 * against it. Country and state picker handlers refill the dependent state and city lists in the
 * view model. The nominee radio buttons, minor radio buttons and date handlers show or hide the
 * guardian section from an age in whole years, computed as total days divided by 365. The ROI and
 * maturity buttons copy field text into the view model, validate it, call the interest calculation
 * service inside TimeoutClient and keep the result in a Rdopenstructure1. After the user confirms
 * an alert, they push OpenFdrdinformation with that structure; handlers that catch an exception
 * show a TransactionTimeout alert.
 */
using System;
using System.Collections.Generic;
using Acr.UserDialogs;
using ElveTro.Controllers;
using ElveTro.ViewModels;
using FinCommon.Controls;
using FinCommon.Models.HttpModel;
using FinCommon.Models.UserDialog;
using FinCommon.Utilities;
using PrineRo.Alerts;
using PrineRo.Apicalling;
using PrineRo.Apicalling.Models.Request;
using PrineRo.Apicalling.Models.Response;
using PrineRo.Components;
using PrineRo.Utilities.HttpClientService;
using PrineRo.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;


namespace PrineRo.Views.OtherServices.FD
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OpenFD : ContentPage
	{
        /// <summary>
        /// A view model class that provides data and interaction enhcement for the views
        /// </summary>
        private FDRDOpenViewModel viewModel;
        /// <summary>
        /// The product scheme picker that last raised a selection change
        /// </summary>
        FinPicker eventHandler;

        /// <summary>
        /// Header button whose Clicked handler pops this page off the navigation stack.
        /// </summary>
        private ImageButton backbutton;
        private FinTypography title;
        private ScrollView scroll;
        /// <summary>
        /// Debit account picker; the ROI and maturity handlers read Items[SelectedIndex] as the
        /// source account number, so with no selection (index -1) that read throws and the catch
        /// shows the timeout alert.
        /// </summary>
        private FinPicker accountlist;
        private FinTextField producttype;
        /// <summary>
        /// Scheme picker that raises both FinSelectionIndexChanged and SelectedIndexchanged into
        /// the same handler. Its items are split on '#', and the second segment is saved as the
        /// PageValue preference.
        /// </summary>
        private FinPicker productscheme;
        /// <summary>
        /// Amount field bound to Amount; its text is parsed with double.Parse, and empty or
        /// whitespace text becomes 0.
        /// </summary>
        private FinNumField EntryAmount;
        /// <summary>
        /// Months picker; its SelectedItem is parsed with int.Parse as the term in months, and
        /// selecting index 1 also sends a term of 2 years.
        /// </summary>
        private FinPicker EntryMonths;
        /// <summary>
        /// Days field, limited to two characters; its text is copied into the saved structure,
        /// while the calculation request always sends 0 days.
        /// </summary>
        private FinNumField EntryDays;
        /// <summary>
        /// Container for the rate and maturity fields, hidden when built.
        /// </summary>
        private StackLayout stack;
        private FinTextField rateofinterestEntryField;
        private FinTextField maturityvalueEntryField;
        /// <summary>
        /// First ROI button, hidden when built; its handler relabels it once it has started a
        /// calculation.
        /// </summary>
        private FinButton calcroi1;
        /// <summary>
        /// Second ROI button, visible next to the maturity button; it runs the same calculation as
        /// calcroi1.
        /// </summary>
        private FinButton calcroi2;
        private FinButton maturityValue;
        private StackLayout autorenewStack;
        /// <summary>
        /// Auto renew checkbox; each change is copied into viewModel.AutoRenewal, and its state is
        /// stored in the result structure.
        /// </summary>
        private CheckBox renewcheckBox;
        /// <summary>
        /// Nominee "Yes" radio; its handler turns the nominee flags on and decides whether the
        /// guardian section is shown.
        /// </summary>
        private RadioButton NomineeCheckYes;
        /// <summary>
        /// Nominee "No" radio, checked when built; its handler turns the nominee flags off and
        /// clears proof fields.
        /// </summary>
        private RadioButton NomineeCheckNo;
        /// <summary>
        /// Holds the nominee details frame and is visible when built.
        /// </summary>
        private StackLayout nomineestack;
        private FinTextField name;
        private FinPicker PickerRelation;
        private FinTextField address1;
        private FinTextField address2;
        /// <summary>
        /// Nominee country picker; a change reloads the state list through viewModel.New_State and
        /// clears the country, state and city errors.
        /// </summary>
        private FinPicker PickerCountry;
        /// <summary>
        /// Nominee state picker; a change reloads the city list through viewModel.New_Cities.
        /// </summary>
        private FinPicker PickerState;
        private FinPicker PickerCity;
        private FinNumField pin;
        /// <summary>
        /// Nominee date of birth field; the handlers parse its text with the exact format
        /// yyyy-MM-dd, and any other non-empty text throws FormatException, which is caught.
        /// </summary>
        private FinDateTextField age;
        private Label lblNominee;
        /// <summary>
        /// Minor "Yes" radio; its IsChecked value decides guardian visibility in every age-based
        /// branch.
        /// </summary>
        private RadioButton nomineeCheckboxYes;
        /// <summary>
        /// Minor "No" radio, checked when built; it shares its CheckedChanged handler with the
        /// minor "Yes" radio, and the handler tells them apart by Content.
        /// </summary>
        private RadioButton nomineeCheckboxNo;
        /// <summary>
        /// Guardian section, hidden when built and shown or hidden only by the nominee and age
        /// handlers.
        /// </summary>
        private StackLayout Guardianstack;
        /// <summary>
        /// Guardian name field, bound to the Guardian property.
        /// </summary>
        private FinTextField nomineename;
        private FinPicker nomineePickerRelation;
        private FinTextField nomineeaddress1;
        private FinTextField nomineeaddress2;
        /// <summary>
        /// Guardian country picker; a change reloads Guardianstateslist through Gaurdian_State.
        /// </summary>
        private FinPicker gaurdPickerCountry;
        /// <summary>
        /// Guardian state picker; a change reloads Guardiancitylist through Gaurdian_Cities.
        /// </summary>
        private FinPicker gaurdPickerState;
        private FinPicker gaurdPickerCity;
        private FinNumField pincode;
        private FinCheckbox termscheck;
        /// <summary>
        /// Proceed button; its command comes from the SubmitClick binding on the view model.
        /// </summary>
        private FinButton Proceedbtn;

        /// <summary>
        /// Initializes the page , and initailizes the view model
        /// </summary>
        public OpenFD()
		{
			// Runs the private layout builder defined below, which creates every control and sets
			// its bindings before a BindingContext exists.
			InitializeComponent ();
            Utils.SetColor();
            // The same instance goes into the field and into BindingContext, so the event handlers
            // and the bindings read and write one shared state.
            BindingContext = viewModel = new FDRDOpenViewModel();
        }

        /// <summary>
        /// Reads a color from the application resources
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static Color ResourceColor(string key)
        {
            // Indexes the application resource dictionary and casts to Color; a missing key or a
            // value that is not a Color throws while the layout is being built.
            return (Color)Application.Current.Resources[key];
        }

        /// <summary>
        /// Builds the layout of the page
        /// </summary>
        private void InitializeComponent()
        {
            BackgroundColor = ResourceColor("White2");
            NavigationPage.SetHasNavigationBar(this, false);
            Shell.SetFlyoutBehavior(this, FlyoutBehavior.Disabled);
            Shell.SetNavBarIsVisible(this, false);

            //Header
            backbutton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 25,
                Source = "backbutton.png",
                WidthRequest = 25
            };
            backbutton.Clicked += Backbutton_Clicked;
            title = new FinTypography
            {
                FontColor = Color.White,
                FontStyle = "h5",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "Open FD",
                TranslationX = -20,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            StackLayout header = new StackLayout
            {
                Padding = new Thickness(20, 0, 0, 0),
                BackgroundColor = ResourceColor("PrimaryColor"),
                HeightRequest = 70,
                Orientation = StackOrientation.Horizontal
            };
            header.Children.Add(backbutton);
            header.Children.Add(title);

            //Deposit details
            accountlist = new FinPicker
            {
                BackgroundColorr = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "Debit Account"
            };
            accountlist.SetBinding(FinPicker.ErrorTextProperty, "AccounterrorText");
            accountlist.SetBinding(FinPicker.IsErrorProperty, "Accounterror");
            accountlist.SetBinding(FinPicker.SelectedValueProperty, "DebitAccountNumber");

            producttype = new FinTextField
            {
                BackgroundColor = ResourceColor("White2"),
                HorizontalOptions = LayoutOptions.Center,
                IsEnabled = false,
                IsVisible = true,
                LabelBackground = ResourceColor("White2"),
                Text = "Product Type"
            };
            producttype.SetBinding(FinTextField.EntryTextProperty, "producttype");
            producttype.SetBinding(FinTextField.ErrorTextProperty, "ProductErrorText");
            producttype.SetBinding(FinTextField.IsErrorProperty, "ProductHasError");

            productscheme = new FinPicker
            {
                BackgroundColor = ResourceColor("White2"),
                HorizontalOptions = LayoutOptions.Start,
                IsEnabled = false,
                IsVisible = true,
                Text = "Select Scheme Type "
            };
            productscheme.SetBinding(FinPicker.ErrorTextProperty, "ProductSchemeErrorText");
            productscheme.SetBinding(FinPicker.IsErrorProperty, "ProductSchemeHasError");
            productscheme.SetBinding(FinPicker.SelectedValueProperty, "productScheme");
            productscheme.FinSelectionIndexChanged += productscheme_FinSelectionIndexChanged;
            productscheme.SelectedIndexchanged += productscheme_FinSelectionIndexChanged;

            EntryAmount = new FinNumField
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                LabelBackground = ResourceColor("White2"),
                MaxLength = 20,
                ReturnType = ReturnType.Next,
                Text = "Enter Amount"
            };
            AbsoluteLayout.SetLayoutBounds(EntryAmount, new Rectangle(0, 0, 0.97, 1));
            AbsoluteLayout.SetLayoutFlags(EntryAmount, AbsoluteLayoutFlags.All);
            EntryAmount.SetBinding(FinNumField.EntryTextProperty, "Amount");
            EntryAmount.SetBinding(FinNumField.ErrorTextProperty, "AmountErrorText");
            EntryAmount.SetBinding(FinNumField.IsErrorProperty, "AmountHasError");

            TapGestureRecognizer checkInterestTap = new TapGestureRecognizer();
            checkInterestTap.Tapped += TapGestureRecognizer_Tapped;
            Label checkInterestLabel = new Label
            {
                Margin = new Thickness(0, -20, 0, 0),
                HorizontalTextAlignment = TextAlignment.Center,
                Text = "Check Interest Rates",
                TextColor = ResourceColor("PrimaryColor"),
                TextDecorations = TextDecorations.Underline
            };
            checkInterestLabel.GestureRecognizers.Add(checkInterestTap);

            FinTypography depositPeriod = new FinTypography
            {
                FontStyle = "h5",
                Text = "Deposit Period",
                TextColor = Color.Black,
                TextSize = 13
            };
            EntryMonths = new FinPicker
            {
                Margin = new Thickness(0, 9, 0, 0),
                Text = "Months"
            };
            EntryMonths.SetBinding(FinPicker.ErrorTextProperty, "MonthErrorText");
            EntryMonths.SetBinding(FinPicker.IsErrorProperty, "MonthHasError");
            EntryMonths.SetBinding(FinPicker.SelectedValueProperty, "month");
            EntryDays = new FinNumField
            {
                Margin = new Thickness(0, 13, 0, -1),
                LabelBackground = ResourceColor("White2"),
                MaxLength = 2,
                ReturnType = ReturnType.Next,
                Text = "Days"
            };
            EntryDays.SetBinding(FinNumField.EntryTextProperty, "Days");
            EntryDays.SetBinding(FinNumField.ErrorTextProperty, "DaysErrorText");
            EntryDays.SetBinding(FinNumField.IsErrorProperty, "DaysHasError");
            StackLayout periodFields = new StackLayout { Orientation = StackOrientation.Horizontal };
            periodFields.Children.Add(EntryMonths);
            periodFields.Children.Add(EntryDays);
            StackLayout periodStack = new StackLayout { Margin = new Thickness(0, 5, 0, 0) };
            periodStack.Children.Add(depositPeriod);
            periodStack.Children.Add(periodFields);

            rateofinterestEntryField = new FinTextField
            {
                LabelBackground = ResourceColor("White2"),
                ReturnType = ReturnType.Next,
                Text = "Rate of Interest"
            };
            rateofinterestEntryField.SetBinding(FinTextField.EntryTextProperty, "ROI");
            rateofinterestEntryField.SetBinding(FinTextField.ErrorTextProperty, "ROIErrorText");
            rateofinterestEntryField.SetBinding(FinTextField.IsErrorProperty, "ROIHasError");
            maturityvalueEntryField = new FinTextField
            {
                LabelBackground = ResourceColor("White2"),
                ReturnType = ReturnType.Next,
                Text = "Maturity Value"
            };
            maturityvalueEntryField.SetBinding(FinTextField.EntryTextProperty, "maturity");
            maturityvalueEntryField.SetBinding(FinTextField.ErrorTextProperty, "maturityErrorText");
            maturityvalueEntryField.SetBinding(FinTextField.IsErrorProperty, "maturityHasError");
            stack = new StackLayout { IsVisible = false };
            stack.Children.Add(rateofinterestEntryField);
            stack.Children.Add(maturityvalueEntryField);

            calcroi1 = new FinButton
            {
                IsVisible = false,
                Text = "Calculate ROI",
                Variant = "Secondary"
            };
            calcroi1.Clicked += CalculateRoi_Clicked;
            calcroi2 = new FinButton
            {
                Text = "Calculate ROI",
                Variant = "Secondary"
            };
            calcroi2.Clicked += CalculateRoi2_Clicked;
            maturityValue = new FinButton
            {
                Text = "Maturity Value",
                Variant = "Secondary"
            };
            maturityValue.Clicked += MaturityValue_Clicked;
            StackLayout calcButtons = new StackLayout { Orientation = StackOrientation.Horizontal };
            calcButtons.Children.Add(calcroi2);
            calcButtons.Children.Add(maturityValue);
            StackLayout buttonStack = new StackLayout();
            buttonStack.Children.Add(calcroi1);
            buttonStack.Children.Add(calcButtons);

            StackLayout depositStack = new StackLayout();
            depositStack.Children.Add(accountlist);
            depositStack.Children.Add(producttype);
            depositStack.Children.Add(productscheme);
            depositStack.Children.Add(EntryAmount);
            depositStack.Children.Add(checkInterestLabel);
            depositStack.Children.Add(periodStack);
            depositStack.Children.Add(stack);
            depositStack.Children.Add(buttonStack);
            Frame depositFrame = new Frame
            {
                Padding = new Thickness(10, 0, 10, 0),
                BorderColor = ResourceColor("White1"),
                CornerRadius = 12,
                HasShadow = false,
                Content = depositStack
            };
            StackLayout depositFrameStack = new StackLayout();
            depositFrameStack.Children.Add(depositFrame);

            //Auto renewal
            renewcheckBox = new CheckBox { IsChecked = false };
            renewcheckBox.CheckedChanged += renewcheckBox_CheckedChanged;
            autorenewStack = new StackLayout
            {
                Margin = new Thickness(0, 0, 0, 10),
                Orientation = StackOrientation.Horizontal
            };
            autorenewStack.Children.Add(renewcheckBox);
            autorenewStack.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                Text = "Auto Renew",
                VerticalOptions = LayoutOptions.CenterAndExpand
            });

            //Nominee
            FinTypography nomineeRequired = new FinTypography
            {
                FontStyle = "h5",
                IsVisible = false,
                Text = "Nominee Required?"
            };
            NomineeCheckYes = new RadioButton
            {
                Content = "Yes",
                FontSize = 12
            };
            NomineeCheckYes.CheckedChanged += NomineeCheckYes_CheckedChanged;
            NomineeCheckNo = new RadioButton
            {
                Content = "No",
                FontSize = 12,
                IsChecked = true
            };
            NomineeCheckNo.CheckedChanged += NomineeCheckNo_CheckedChanged;
            StackLayout nomineeRequiredStack = new StackLayout
            {
                IsVisible = false,
                Orientation = StackOrientation.Vertical,
                Spacing = 150
            };
            nomineeRequiredStack.Children.Add(NomineeCheckYes);
            nomineeRequiredStack.Children.Add(NomineeCheckNo);

            Label nomineeDetails = new Label
            {
                Margin = new Thickness(0, 0, 0, 10),
                FontAttributes = FontAttributes.Bold,
                Text = "Nominee Details",
                TextColor = ResourceColor("UiElementBlackText")
            };
            name = new FinTextField
            {
                LabelBackground = ResourceColor("White2"),
                MaxLength = 39,
                ReturnType = ReturnType.Next,
                Text = "Nominee Name"
            };
            name.SetBinding(FinTextField.EntryTextProperty, "NomineeName");
            name.SetBinding(FinTextField.ErrorTextProperty, "NomineeNameErrorText");
            name.SetBinding(FinTextField.IsErrorProperty, "NomineeNameHasError");
            PickerRelation = new FinPicker
            {
                BackgroundColorr = ResourceColor("White2"),
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Relation"
            };
            PickerRelation.SetBinding(FinPicker.CommandProperty, "NominneRelationChange");
            PickerRelation.SetBinding(FinPicker.ErrorTextProperty, "NomineeRelErrorText");
            PickerRelation.SetBinding(FinPicker.IsErrorProperty, "NomineeRelHasError");
            PickerRelation.SetBinding(FinPicker.SelectedValueProperty, "NomineeRel");
            address1 = new FinTextField
            {
                Margin = new Thickness(0, 20, 0, 0),
                LabelBackground = ResourceColor("White2"),
                MaxLength = 45,
                ReturnType = ReturnType.Next,
                Text = "Nominee Address 1"
            };
            address1.SetBinding(FinTextField.EntryTextProperty, "NomineeAdd1");
            address1.SetBinding(FinTextField.ErrorTextProperty, "NomineeAdd1ErrorText");
            address1.SetBinding(FinTextField.IsErrorProperty, "NomineeAdd1HasError");
            address2 = new FinTextField
            {
                LabelBackground = ResourceColor("White2"),
                MaxLength = 45,
                ReturnType = ReturnType.Next,
                Text = "Nominee Address 2"
            };
            address2.SetBinding(FinTextField.EntryTextProperty, "NomineeAdd2");
            address2.SetBinding(FinTextField.ErrorTextProperty, "NomineeAdd2ErrorText");
            address2.SetBinding(FinTextField.IsErrorProperty, "NomineeAdd2HasError");
            PickerCountry = new FinPicker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Country"
            };
            PickerCountry.SetBinding(FinPicker.ErrorTextProperty, "NomineecountryErrorText");
            PickerCountry.SetBinding(FinPicker.IsErrorProperty, "NomineecountryHasError");
            PickerCountry.SetBinding(FinPicker.SelectedValueProperty, "Nomineecountry");
            PickerCountry.SelectedIndexchanged += PickerCountry_SelectedIndexchanged;
            PickerState = new FinPicker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "State"
            };
            PickerState.SetBinding(FinPicker.ErrorTextProperty, "NomineeStateErrorText");
            PickerState.SetBinding(FinPicker.IsErrorProperty, "NomineeStateHasError");
            PickerState.SetBinding(FinPicker.SelectedValueProperty, "NomineeState");
            PickerState.SelectedIndexchanged += PickerState_SelectedIndexchanged;
            PickerCity = new FinPicker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "City"
            };
            PickerCity.SetBinding(FinPicker.ErrorTextProperty, "NomineeCityErrorText");
            PickerCity.SetBinding(FinPicker.IsErrorProperty, "NomineeCityHasError");
            PickerCity.SetBinding(FinPicker.SelectedValueProperty, "NomineeCity");
            PickerCity.SelectedIndexchanged += PickerCity_SelectedIndexchanged;
            pin = new FinNumField
            {
                LabelBackground = ResourceColor("White2"),
                MaxLength = 6,
                ReturnType = ReturnType.Done,
                Text = "Enter Pincode"
            };
            pin.SetBinding(FinNumField.EntryTextProperty, "NomineePinCode");
            pin.SetBinding(FinNumField.ErrorTextProperty, "NomineePinCodeErrorText");
            pin.SetBinding(FinNumField.IsErrorProperty, "NomineePinCodeHasErr");
            age = new FinDateTextField
            {
                Margin = new Thickness(0, 10, 0, 30),
                Text = "Nominee Date Of Birth"
            };
            age.SetBinding(FinDateTextField.EntryTextProperty, "NomineeAge");
            age.SetBinding(FinDateTextField.ErrorTextProperty, "NomineeAgeErrorText");
            age.SetBinding(FinDateTextField.IsErrorProperty, "NomineeAgeHasError");
            age.FinDateSelected += age_FinDateSelected;

            lblNominee = new Label
            {
                Margin = new Thickness(10, 10, 0, 0),
                FontSize = 15,
                Text = "Is Nominee Minor?",
                TextColor = Color.Black,
                VerticalTextAlignment = TextAlignment.Center
            };
            nomineeCheckboxYes = new RadioButton
            {
                Margin = new Thickness(10, 10, 0, 0),
                Content = "Yes",
                IsChecked = false
            };
            nomineeCheckboxYes.CheckedChanged += nomineeCheckboxYes_CheckedChanged;
            nomineeCheckboxNo = new RadioButton
            {
                Margin = new Thickness(10, 10, 0, 0),
                Content = "No",
                IsChecked = true
            };
            nomineeCheckboxNo.CheckedChanged += nomineeCheckboxYes_CheckedChanged;
            StackLayout minorStack = new StackLayout
            {
                IsEnabled = false,
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.StartAndExpand
            };
            minorStack.Children.Add(lblNominee);
            minorStack.Children.Add(nomineeCheckboxYes);
            minorStack.Children.Add(nomineeCheckboxNo);

            StackLayout nomineeFields = new StackLayout { Orientation = StackOrientation.Vertical };
            nomineeFields.Children.Add(nomineeDetails);
            nomineeFields.Children.Add(name);
            nomineeFields.Children.Add(PickerRelation);
            nomineeFields.Children.Add(address1);
            nomineeFields.Children.Add(address2);
            nomineeFields.Children.Add(PickerCountry);
            nomineeFields.Children.Add(PickerState);
            nomineeFields.Children.Add(PickerCity);
            nomineeFields.Children.Add(pin);
            nomineeFields.Children.Add(age);
            nomineeFields.Children.Add(minorStack);
            Frame nomineeFrame = new Frame
            {
                Padding = new Thickness(10, 0, 10, 0),
                BackgroundColor = Color.White,
                CornerRadius = 12,
                HasShadow = false,
                IsVisible = true,
                Content = nomineeFields
            };
            nomineestack = new StackLayout { IsVisible = true };
            nomineestack.Children.Add(nomineeFrame);

            //Guardian
            Label guardianDetails = new Label
            {
                Margin = new Thickness(0, 0, 0, 10),
                FontAttributes = FontAttributes.Bold,
                Text = "Guardian Details",
                TextColor = ResourceColor("UiElementBlackText")
            };
            nomineename = new FinTextField
            {
                LabelBackground = ResourceColor("White2"),
                MaxLength = 39,
                ReturnType = ReturnType.Next,
                Text = "Guardian Name"
            };
            nomineename.SetBinding(FinTextField.EntryTextProperty, "Guardian");
            nomineename.SetBinding(FinTextField.ErrorTextProperty, "GuardianErrorText");
            nomineename.SetBinding(FinTextField.IsErrorProperty, "GuardianHasError");
            nomineePickerRelation = new FinPicker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Guardian Relationship with Nominee"
            };
            nomineePickerRelation.SetBinding(FinPicker.CommandProperty, "GuardianRelationCommand");
            nomineePickerRelation.SetBinding(FinPicker.ErrorTextProperty, "GuardianRelErrorText");
            nomineePickerRelation.SetBinding(FinPicker.IsErrorProperty, "GuardianRelHasError");
            nomineePickerRelation.SetBinding(FinPicker.SelectedValueProperty, "GuardianRel");
            nomineeaddress1 = new FinTextField
            {
                LabelBackground = ResourceColor("White2"),
                MaxLength = 45,
                ReturnType = ReturnType.Next,
                Text = "Guardian Address 1"
            };
            nomineeaddress1.SetBinding(FinTextField.EntryTextProperty, "GuardianAdd1");
            nomineeaddress1.SetBinding(FinTextField.ErrorTextProperty, "GuardianAdd1ErrorText");
            nomineeaddress1.SetBinding(FinTextField.IsErrorProperty, "GuardianAdd1HasError");
            nomineeaddress2 = new FinTextField
            {
                LabelBackground = ResourceColor("White2"),
                MaxLength = 45,
                ReturnType = ReturnType.Next,
                Text = "Guardian Address 2"
            };
            nomineeaddress2.SetBinding(FinTextField.EntryTextProperty, "GuardianAdd2");
            nomineeaddress2.SetBinding(FinTextField.ErrorTextProperty, "GuardianAdd2ErrorText");
            nomineeaddress2.SetBinding(FinTextField.IsErrorProperty, "GuardianAdd2HasError");
            gaurdPickerCountry = new FinPicker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Gaurdian Country"
            };
            gaurdPickerCountry.SetBinding(FinPicker.ErrorTextProperty, "GuardiancountryErrorText");
            gaurdPickerCountry.SetBinding(FinPicker.IsErrorProperty, "GuardiancountryHasError");
            gaurdPickerCountry.SetBinding(FinPicker.SelectedValueProperty, "Guardiancountry");
            gaurdPickerCountry.SelectedIndexchanged += gaurdPickerCountry_SelectedIndexchanged;
            gaurdPickerState = new FinPicker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Gaurdian State"
            };
            gaurdPickerState.SetBinding(FinPicker.ErrorTextProperty, "GuardianStateErrorText");
            gaurdPickerState.SetBinding(FinPicker.IsErrorProperty, "GuardianStateHasError");
            gaurdPickerState.SetBinding(FinPicker.SelectedValueProperty, "GuardianState");
            gaurdPickerState.SelectedIndexchanged += gaurdPickerState_SelectedIndexchanged;
            gaurdPickerCity = new FinPicker
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Text = "Gaurdian City"
            };
            gaurdPickerCity.SetBinding(FinPicker.ErrorTextProperty, "GuardianCityErrorText");
            gaurdPickerCity.SetBinding(FinPicker.IsErrorProperty, "GuardianCityHasError");
            gaurdPickerCity.SetBinding(FinPicker.SelectedValueProperty, "GuardianCity");
            gaurdPickerCity.SelectedIndexchanged += gaurdPickerCity_SelectedIndexchanged;
            pincode = new FinNumField
            {
                LabelBackground = ResourceColor("White2"),
                MaxLength = 6,
                ReturnType = ReturnType.Done,
                Text = "Enter Pincode"
            };
            pincode.SetBinding(FinNumField.EntryTextProperty, "GuardianPinCode");
            pincode.SetBinding(FinNumField.ErrorTextProperty, "GuardianCodeErrorText");
            pincode.SetBinding(FinNumField.IsErrorProperty, "GuardianCodeHasErr");

            StackLayout guardianFields = new StackLayout { Orientation = StackOrientation.Vertical };
            guardianFields.Children.Add(guardianDetails);
            guardianFields.Children.Add(nomineename);
            guardianFields.Children.Add(nomineePickerRelation);
            guardianFields.Children.Add(nomineeaddress1);
            guardianFields.Children.Add(nomineeaddress2);
            guardianFields.Children.Add(gaurdPickerCountry);
            guardianFields.Children.Add(gaurdPickerState);
            guardianFields.Children.Add(gaurdPickerCity);
            guardianFields.Children.Add(pincode);
            Frame guardianFrame = new Frame
            {
                Padding = new Thickness(10, 0, 10, 0),
                BackgroundColor = ResourceColor("White2"),
                CornerRadius = 12,
                HasShadow = false,
                Content = guardianFields
            };
            Guardianstack = new StackLayout { IsVisible = false };
            Guardianstack.Children.Add(guardianFrame);

            //Terms
            FinTypography note = new FinTypography
            {
                FontStyle = "BodySmall",
                Text = "Note: Please review and confirm the beneficiary details."
            };
            termscheck = new FinCheckbox
            {
                Text = "I agree with the GARNENO Bank Terms and Conditions to Open FD/RD Account",
                TextSize = 11
            };
            termscheck.CheckChanged += FinCheckbox_CheckChanged;

            StackLayout nomineeSection = new StackLayout { Spacing = 20 };
            nomineeSection.Children.Add(nomineeRequired);
            nomineeSection.Children.Add(nomineeRequiredStack);
            nomineeSection.Children.Add(nomineestack);
            nomineeSection.Children.Add(Guardianstack);
            nomineeSection.Children.Add(new StackLayout());
            nomineeSection.Children.Add(note);
            nomineeSection.Children.Add(termscheck);

            StackLayout formStack = new StackLayout { HorizontalOptions = LayoutOptions.CenterAndExpand };
            formStack.Children.Add(depositFrameStack);
            formStack.Children.Add(autorenewStack);
            formStack.Children.Add(nomineeSection);
            StackLayout formContainer = new StackLayout();
            formContainer.Children.Add(formStack);

            Proceedbtn = new FinButton
            {
                Margin = new Thickness(0, 20, 0, 20),
                Text = "Proceed"
            };
            Proceedbtn.SetBinding(FinButton.CommandProperty, "SubmitClick");

            StackLayout scrollContent = new StackLayout { Padding = new Thickness(16, 0, 16, 0) };
            scrollContent.Children.Add(formContainer);
            scrollContent.Children.Add(Proceedbtn);
            scroll = new ScrollView { Content = scrollContent };

            StackLayout pageStack = new StackLayout();
            pageStack.Children.Add(header);
            pageStack.Children.Add(scroll);
            Content = pageStack;
        }

        /// <summary>
        /// This function is for the terms and conditions for open FD
        /// </summary>
        public async void GetTermsandConditions()
        {
            // Loads the terms and conditions and opens the terms page only when the service
            // reports success.
            try
            {
                // Marks the view model busy and shows a loader popup, which the finally block
                // removes on every path.
                viewModel.IsBusy = true;
                await PopupNavigation.Instance.PushAsync(new FinLoader(), true);
                // Stores the string "TermsandConditions" under the preference key "4".
                Preferences.Set("4", "TermsandConditions");
                // Fills the shared GetTermsConditions request parameters before the call; the
                // service call below takes no arguments.
                MyMobility.Parameters.parameters.GetTermsConditions.TransactionSource = "APGBMOBR";
                MyMobility.Parameters.parameters.GetTermsConditions.CompanyCode = "APGBNK";
                // The customer id comes from preferences and is empty if "CustId" was never set.
                MyMobility.Parameters.parameters.GetTermsConditions.CustomerKey = Preferences.Get("CustId", "");
                MyMobility.Parameters.parameters.GetTermsConditions.SourceCode = "APGBMOBR";
                MyMobility.Parameters.parameters.GetTermsConditions.ChannelType = "MOBILE";
                // A correlation id is taken from TransactionId for each request.
                MyMobility.Parameters.parameters.GetTermsConditions.CorrelationID = TransactionId.Get("RequestUID");
                MyMobility.Parameters.parameters.GetTermsConditions.ForwardIpAddress = Preferences.Get("IpAddress", "");
                // The "hh" pattern is a 12-hour hour with no AM/PM marker, so 2 PM and 2 AM both
                // format their hour as "02".
                MyMobility.Parameters.parameters.GetTermsConditions.RequestTime = DateTime.Now.ToString("yyyyMMddhhmmssfff");
                // The user agent is the four device preference strings joined with no separator.
                MyMobility.Parameters.parameters.GetTermsConditions.UserAgent = Preferences.Get("DeviceName", "") + Preferences.Get("OS", "") + Preferences.Get("OSVersion", "") + Preferences.Get("Idiom", "");
                TermsAndconditions finTermsConditions = new();
                // The service call and the handling of its result both run inside
                // TimeoutClient.MakeAsync; an exception it throws lands in the catch below.
                await TimeoutClient.MakeAsync(async () =>
                {
                    // The call returns an HttpResult whose ResponseStatus decides the branch.
                    HttpResult<TermsByModuleResponse> apiTermsConditions = await finTermsConditions.GetTermsAndConditions();
                    Console.WriteLine($">>>>>>>>>>>apiTermsConditions  Response: {apiTermsConditions}<<<<<<<<<<<<<");
                    ResponseStatus responseStatus = apiTermsConditions.ResponseStatus;
                    // A status text of "0" counts as success and opens the terms page.
                    if (responseStatus.Status.ToString() == "0")
                    {
                        await Navigation.PushAsync(new TermsandConditions());
                    }
                    else
                    {
                        // Any other status shows the backend message code and error text in an
                        // error alert.
                        ResponseStatus rs = apiTermsConditions.ResponseStatus;
                        DisplayErrorAlert displayErrorAlert = new(rs.BackendMessageCode, rs.BackendErrorMesage);
                        displayErrorAlert.GetAlertDialog();
                    }
                });

            }
            catch (Exception ex)
            {
                // Sets busy to true and shows the timeout alert; the finally block then clears
                // busy.
                viewModel.IsBusy = true;
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
            finally
            {
                // Runs after success, failure or an exception: clears busy and pops all popups,
                // including the loader pushed above.
                viewModel.IsBusy = false;
                await PopupNavigation.Instance.PopAllAsync(true);
            }

        }
        /// <summary>
        /// This function is for product types custom picker selection changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void productscheme_FinSelectionIndexChanged(object sender, EventArgs e)
        {
            // Remembers the picker that raised the change; MaturityValue_Clicked later parses its
            // SelectedItem as the age.
            eventHandler = (FinPicker)sender;
            FinPicker accountListPicker = (FinPicker)sender;
            try
            {
                // A negative index means nothing is selected, and the handler then does nothing.
                if (accountListPicker.SelectedIndex >= 0)
                {

                    // The round trip through a string gives back the same integer as
                    // SelectedIndex.
                    int index = int.Parse(accountListPicker.SelectedIndex.ToString());
                    // Passes the selected scheme item text to the view model's
                    // getproductSchemeData.
                    string text = viewModel.getproductSchemeData(accountListPicker.Items[index]);
                    // Then runs CheckInterest_Clicked with the same sender and arguments.
                    CheckInterest_Clicked(sender,e);
                }
            }
            catch (Exception ex)
            {
                // Any exception from the lookup shows the timeout alert instead of reaching the UI
                // thread.
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }
        /// <summary>
        /// This function is for the DropDown Error Text Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PickerCountry_SelectedIndexchanged(object sender, EventArgs e)
        {
            // Reloads the nominee state list for the selected country and clears the cascaded
            // picker errors.
            try
            {
                // Get the selected country index
                int countryIndex = PickerCountry.SelectedIndex;
                // Entries in AddressCounty start with "index:"; the loop looks for the entry whose
                // prefix equals the selected index as text, so index 3 matches an entry starting
                // "3:".
                foreach (var country in viewModel.AddressCounty)
                {
                    if (country.Split(":")[0] == countryIndex.ToString())
                    {
                        // The old states are cleared before New_State fills the list for the new
                        // country, and break stops after the first match.
                        viewModel.Stateslist.Clear();
                        viewModel.New_State(PickerCountry.SelectedIndex);
                        break;
                    }
                }
                // Errors on country, state and city are cleared even when no entry matched, for
                // example at index -1.
                PickerCountry.ErrorText = "";
                PickerCountry.HasError = false;
                PickerState.ErrorText = "";
                PickerState.HasError = false;
                PickerCity.ErrorText = "";
                PickerCity.HasError = false;
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }

        }
        /// <summary>
        /// This function is for the DropDown Error Text Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PickerState_SelectedIndexchanged(object sender, EventArgs e)
        {
            // Reloads the nominee city list for the selected state by the same "index:" prefix
            // match against AddressState.
            try
            {
                int stateIndex = PickerState.SelectedIndex;
                foreach (string state in viewModel.AddressState)
                {
                    if (state.Split(":")[0] == stateIndex.ToString())
                    {

                        // citylist is emptied before New_Cities refills it, so cities from the
                        // previous state don't stay.
                        viewModel.citylist.Clear();
                        viewModel.New_Cities(PickerState.SelectedIndex);
                        break;
                    }
                }
                // Clears the state and city errors; the country error is left as it is.
                PickerState.ErrorText = "";
                PickerState.HasError = false;
                PickerCity.ErrorText = "";
                PickerCity.HasError = false;
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }

        }

        /// <summary>
        /// To Clear If Entry Having Error Text
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PickerCity_SelectedIndexchanged(object sender, EventArgs e)
        {
            // Picking a city only clears the city picker's error state.
            try
            {
                PickerCity.ErrorText = "";
                PickerCity.HasError = false;
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }
        /// <summary>
        /// This function is for the DropDown Error Text Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gaurdPickerCountry_SelectedIndexchanged(object sender, EventArgs e)
        {
            // Guardian version of the country cascade: it matches the index against AddressCounty
            // and reloads Guardianstateslist.
            try
            {
                int countryindex = gaurdPickerCountry.SelectedIndex;
                foreach (var Country in viewModel.AddressCounty)
                {
                    if (Country.Split(":")[0] == countryindex.ToString())
                    {
                        // Guardianstateslist is cleared before Gaurdian_State refills it for the
                        // chosen country.
                        viewModel.Guardianstateslist.Clear();
                        viewModel.Gaurdian_State(gaurdPickerCountry.SelectedIndex);
                        break;
                    }
                }
                // Clears the errors on all three guardian pickers after any country change.
                gaurdPickerCountry.ErrorText = "";
                gaurdPickerCountry.HasError = false;
                gaurdPickerState.ErrorText = "";
                gaurdPickerState.HasError = false;
                gaurdPickerCity.ErrorText = "";
                gaurdPickerCity.HasError = false;
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }

        }
        /// <summary>
        /// This function is for the DropDown Error Text Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gaurdPickerState_SelectedIndexchanged(object sender, EventArgs e)
        {
            // Guardian version of the state cascade, matched against AddressState, which is also
            // the list used for the nominee.
            try
            {
                int stateIndex = gaurdPickerState.SelectedIndex;
                foreach (string state in viewModel.AddressState)
                {
                    if (state.Split(":")[0] == stateIndex.ToString())
                    {
                        // Guardiancitylist is cleared before Gaurdian_Cities loads the cities for
                        // the chosen state.
                        viewModel.Guardiancitylist.Clear();
                        viewModel.Gaurdian_Cities(gaurdPickerState.SelectedIndex);

                        break;
                    }
                }
                // This handler clears the errors on all three guardian pickers, including country.
                gaurdPickerCountry.ErrorText = "";
                gaurdPickerCountry.HasError = false;
                gaurdPickerState.ErrorText = "";
                gaurdPickerState.HasError = false;
                gaurdPickerCity.ErrorText = "";
                gaurdPickerCity.HasError = false;
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }
        /// <summary>
        /// This function is for the DropDown Error Text Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void gaurdPickerCity_SelectedIndexchanged(object sender, EventArgs e)
        {
            // Picking a guardian city only clears that picker's error state.
            try
            {
                gaurdPickerCity.ErrorText = "";
                gaurdPickerCity.HasError = false;
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }
        /// <summary>
        /// This function is for the auto renew checkbox selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void renewcheckBox_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Mirrors the checkbox into the view model, where the result structure also takes it
            // later.
            try
            {
                // Check the status of the checkbox
                bool isChecked = e.Value;
                // e.Value is the new checked state, so the flag follows each toggle in either
                // direction.
                viewModel.AutoRenewal = isChecked;
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }

        }
        /// <summary>
        /// This function is for the radiobuttons selection change for yes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NomineeCheckYes_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Turns on nominee use and then sets guardian visibility from the date of birth and
            // the minor radio. It doesn't read e.Value, so it runs the same steps when Yes is
            // unchecked.
            try
            {
                viewModel.UserNominee = true;
                viewModel.NomineeStacksVisible = true;
                // Proof fields are reset to null here; the "No" handler resets them to empty
                // strings.
                viewModel.nameofProof = null;
                viewModel.AddressProofnumber = null;
                // With no date of birth yet, the age is cleared and the guardian section is loaded
                // and shown.
                if (age.Text == string.Empty)
                {
                    viewModel.NomineeAge = "";
                    age.Text = "";
                    GetGuardianstack();
                }
                else
                {
                    // Parses the date in yyyy-MM-dd; other text throws FormatException, which the
                    // catch turns into the timeout alert.
                    DateTime dateofBirth = DateTime.ParseExact(age.Text, "yyyy-MM-dd", null);
                    TimeSpan diff = DateTime.Today - dateofBirth;
                    // Age in years is whole days divided by 365 with integer division: 6569 days
                    // gives 17 (minor), 6570 gives 18 (adult).
                    if (((int)diff.TotalDays / 365) < 18)
                    {
                        // For a minor whose minor flag is set, the guardian details are loaded as
                        // well as shown; otherwise the section is only shown.
                        if (nomineeCheckboxYes.IsChecked == true)
                        {
                            GetGuardianstack();
                        }
                        else
                        {
                            Guardianstack.IsVisible = true;
                        }
                    }
                    else if (((int)diff.TotalDays / 365) >= 18)
                    {
                        if (nomineeCheckboxYes.IsChecked == false)
                        {
                            Guardianstack.IsVisible = false;
                        }
                        else if (nomineeCheckboxYes.IsChecked == true)
                        {
                            Guardianstack.IsVisible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }
        /// <summary>
        /// This function is for the radiobuttons selection change
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void NomineeCheckNo_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Turns nominee use off, then hides or keeps the guardian section by age and the minor
            // radio.
            try
            {
                viewModel.UserNominee = false;
                viewModel.AddressProofnumber = "";
                viewModel.nameofProof = "";
                viewModel.NomineeStacksVisible = false;
                // With no date of birth, it returns early and leaves the guardian section's
                // visibility as it was.
                if (age.Text == string.Empty)
                {
                    return;
                }
                DateTime dateofBirth = DateTime.ParseExact(age.Text, "yyyy-MM-dd", null);
                TimeSpan diff = DateTime.Today - dateofBirth;
                // Same age rule: whole days divided by 365, below 18 counts as a minor.
                if (((int)diff.TotalDays / 365) < 18)
                {

                    // For a minor flagged as minor, the guardian section is hidden and the date is
                    // kept.
                    if (nomineeCheckboxYes.IsChecked == true)
                    {
                        Guardianstack.IsVisible = false;
                    }
                    else if (nomineeCheckboxYes.IsChecked == false)
                    {
                        // For a minor not flagged as minor, the saved relation, the stored age and
                        // the date text are all cleared before the guardian section is hidden.
                        UpdateNomineeRelValue.nomineeRel = "";
                        viewModel.NomineeAge = "";
                        age.Text = "";
                        Guardianstack.IsVisible = false;
                    }
                }
                else if (((int)diff.TotalDays / 365) >= 18)
                {
                    // For an adult, guardian visibility follows the minor "Yes" radio.
                    if (nomineeCheckboxYes.IsChecked == false)
                    {
                        Guardianstack.IsVisible = false;
                    }
                    else if (nomineeCheckboxYes.IsChecked == true)
                    {
                        Guardianstack.IsVisible = true;
                    }
                }
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }

        /// <summary>
        /// This function is for tracking the FinDate Selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void age_FinDateSelected(object sender, DateChangedEventArgs e)
        {
            // Takes the age from the picked date rather than parsing the field text, then applies
            // the same guardian rules.
            try
            {
                // A null text skips everything, including storing the age.
                if (age.Text != null)
                {
                    DateTime dateofBirth = e.NewDate.Date;
                    TimeSpan diff = DateTime.Today - dateofBirth;
                    // Stores the field's text, not e.NewDate, as NomineeAge.
                    viewModel.NomineeAge = age.Text;
                    // For example, a pick 6000 days ago gives 6000 / 365 = 16, a minor.
                    if (((int)diff.TotalDays / 365) < 18)
                    {
                        // For a minor whose minor flag is set, the guardian details are loaded and
                        // shown; otherwise the section is only shown.
                        if (nomineeCheckboxYes.IsChecked == true)
                        {
                            GetGuardianstack();
                        }
                        else
                        {
                            Guardianstack.IsVisible = true;
                        }
                    }
                    else if (((int)diff.TotalDays / 365) >= 18)
                    {
                        // For an adult, the guardian section is shown only while the minor "Yes"
                        // radio is checked.
                        if (nomineeCheckboxYes.IsChecked == false)
                        {
                            Guardianstack.IsVisible = false;
                        }
                        else if (nomineeCheckboxYes.IsChecked == true)
                        {
                            Guardianstack.IsVisible = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }

        /// <summary>
        /// This function is for the radiobuttons selection change for yes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nomineeCheckboxYes_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            // Shared by both minor radios: loads the guardian details, then sets guardian
            // visibility from the sender's Content and the age.
            try
            {
                // Guardian details are loaded before any early return, so even an empty date
                // reloads them.
                viewModel.GetGuardianStackDetails();
                // Compares the sender's Content with "Yes" to tell which radio raised the event.
                if (((RadioButton)sender).Content.Equals("Yes"))
                {
                    // Without a date of birth nothing more happens.
                    if (age.Text == string.Empty)
                    {
                        return;
                    }
                    DateTime dateofBirth = DateTime.ParseExact(age.Text, "yyyy-MM-dd", null);
                    TimeSpan diff = DateTime.Today - dateofBirth;
                    if (((int)diff.TotalDays / 365) < 18)
                    {
                        // On the "Yes" path the guardian section is shown for both minors and
                        // adults.
                        Guardianstack.IsVisible = true;
                        // For a minor, Yes is held checked; setting IsChecked raises
                        // CheckedChanged again whenever the value actually changes.
                        nomineeCheckboxYes.IsChecked = true;
                    }
                    else
                    {
                        Guardianstack.IsVisible = true;
                    }
                }
                else
                {
                    if (age.Text == string.Empty)
                    {
                        return;
                    }
                    DateTime dateofBirth = DateTime.ParseExact(age.Text, "yyyy-MM-dd", null);
                    TimeSpan diff = DateTime.Today - dateofBirth;
                    // On the "No" path a minor's guardian section is hidden only if "No" is now
                    // checked, while an adult's is hidden at once.
                    if (((int)diff.TotalDays / 365) < 18)
                    {
                        if (nomineeCheckboxNo.IsChecked == true)
                        {
                            Guardianstack.IsVisible = false;
                        }
                    }
                    else
                    {
                        Guardianstack.IsVisible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }
        /// <summary>
        /// Loads the guardian details and shows the guardian stack
        /// </summary>
        private void GetGuardianstack()
        {
            // Loads the guardian data before the section becomes visible, so its pickers have
            // their values when shown.
            viewModel.GetGuardianStackDetails();
            Guardianstack.IsVisible = true;
        }
        /// <summary>
        /// This function is for the calculusROI_clicked to calc the roi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalculateRoi_Clicked(object sender, EventArgs e)
        {
            // Starts the rate calculation, then relabels the hidden first button.
            try
            {
                // CalculateRoi is async void and returns at its first await, so the label changes
                // before the service replies, and its own catch blocks handle its failures.
                CalculateRoi();
                calcroi1.Text = "Recalculate ROI";
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }
        /// <summary>
        /// This function is for the calculusROI_clicked to calc the roi
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CalculateRoi2_Clicked(object sender, EventArgs e)
        {
            // Same as CalculateRoi_Clicked, but relabels the visible second button.
            try
            {
                CalculateRoi();
                calcroi2.Text = "Recalculate ROI";
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }

        /// <summary>
        /// This function for calculating ROI
        /// </summary>
        public async void CalculateRoi()
        {
            // Validates the amount, rate and term, asks the service for the interest rate and, on
            // success, saves a result structure and offers to continue to the information page.
            try
            {
                // Holds the dialog result that is passed to the session-expiry navigation.
                string alertresponse = "";
                viewModel.IsBusy = true;
                // The nominee country picker's index decides the age sent: index 20 gives 58, and
                // any other index gives 59.
                if (PickerCountry.SelectedIndex == 20)
                {
                    viewModel.RateofInterest = rateofinterestEntryField.Entry.Text;
                    viewModel.RateofInterestHasError = rateofinterestEntryField.HasError = false;

                    // A non-blank literal never takes the default branch, so this always stores
                    // 58.
                    viewModel.Age = string.IsNullOrWhiteSpace("58") ? default : int.Parse("58");
                    // Empty or whitespace rate text becomes 0.0; text that is not a number throws
                    // FormatException, which is caught below.
                    viewModel.Rate = string.IsNullOrWhiteSpace(rateofinterestEntryField.Entry.Text) ? default : double.Parse(rateofinterestEntryField.Entry.Text);
                }
                else
                {
                    viewModel.Age = string.IsNullOrWhiteSpace("59") ? default : int.Parse("59");
                    viewModel.Rate = string.IsNullOrWhiteSpace(rateofinterestEntryField.Entry.Text) ? default : double.Parse(rateofinterestEntryField.Entry.Text);
                }
                viewModel.Amount = string.IsNullOrWhiteSpace(EntryAmount.Entry.Text) ? default : double.Parse(EntryAmount.Entry.Text);
                // A null SelectedItem on the months picker throws NullReferenceException, and the
                // general catch handles it.
                viewModel.Month = string.IsNullOrWhiteSpace(EntryMonths.SelectedItem.ToString()) ? default : int.Parse(EntryMonths.SelectedItem.ToString());
                // The service is called only when ValidateroiDetails accepts the values just
                // copied into the view model.
                bool val = viewModel.ValidateroiDetails();
                if (val == true)
                {
                    await PopupNavigation.Instance.PushAsync(new FinLoader(), true);
                    // The debit account is read by index; with nothing selected, index -1 throws
                    // and ends up in the catch.
                    string Fromaccnum = accountlist.Items[accountlist.SelectedIndex].ToString();
                    DepositInterestCalculationAuditInput calcdetails = new DepositInterestCalculationAuditInput();

                    // Repeats the 58 or 59 choice from the country index for the request itself.
                    calcdetails.Age = PickerCountry.SelectedIndex == 20 ? string.IsNullOrWhiteSpace("58") ? default : int.Parse("58") : string.IsNullOrWhiteSpace("59") ? default : int.Parse("59");
                    calcdetails.BaseRate = string.IsNullOrWhiteSpace(rateofinterestEntryField.Entry.Text) ? default : float.Parse(rateofinterestEntryField.Entry.Text);
                    calcdetails.CustomerId = Preferences.Get("CustId", "");
                    // No override rate is sent.
                    calcdetails.InterestOverridingRate = 0.00F;
                    calcdetails.LoanAmount = string.IsNullOrWhiteSpace(EntryAmount.Entry.Text) ? default : double.Parse(EntryAmount.Entry.Text);
                    // The parse of "0" always yields 0, so the request term in days is always
                    // zero.
                    calcdetails.LoanTermInDays = string.IsNullOrWhiteSpace("0") ? default : int.Parse("0");
                    calcdetails.LoanTermInMonths = string.IsNullOrWhiteSpace(EntryMonths.SelectedItem.ToString()) ? default : int.Parse(EntryMonths.SelectedItem.ToString());
                    // Selecting the second month option (index 1) sends 2 years alongside the
                    // parsed months; any other option sends 0 years.
                    calcdetails.LoanTermInYears = EntryMonths.SelectedIndex == 1 ? 2 : 0;
                    await TimeoutClient.MakeAsync(async () =>
                    {
                        // The call goes through a separately constructed OpenFD, whose constructor
                        // builds its own layout and view model; the results are applied to this
                        // page's fields.
                        PrineRo.Views.OtherServices.FD.OpenFD finOpen = new();
                        var apiResult = await finOpen.GetCalcRoiDetails(calcdetails);
                        Console.WriteLine($"CCCCCCCCCCCCCCCCC apiResult  Response: {apiResult} FFFFFFFFFFFFFFFFFFFFF");
                        FinCommon.Models.HttpModel.ResponseStatus rs = apiResult.ResponseStatus;
                        // The backend code "PLATFORM_INT_18" is treated as an expired session, and
                        // it is checked before the status.
                        if (rs.BackendMessageCode == "PLATFORM_INT_18")
                        {
                            alertresponse = rs.BackendMessageCode;
                            await PopupNavigation.Instance.PopAllAsync(true);
                            // Closes the popups, waits for the user to press Login, and then hands
                            // the dialog result to SessionExpiryNavigation.
                            alertresponse = await UserDialogs.Instance.AlertAsync("Session is expired , Please login again!", "Alert", "Login");
                            viewModel.SessionExpiryNavigation(alertresponse);

                        }
                        else if (rs.Status.ToString() == "0")
                        {
                            calc.Text = apiResult.Content.ROI;
                            // Marks that a rate is available and stores the returned ROI text on
                            // the view model.
                            viewModel.Rateofinterest = true;
                            viewModel.rateofinterestvalue = apiResult.Content.ROI;
                            // Only when appnumber is set does the code build the result structure
                            // and offer to navigate; otherwise just the rate is kept.
                            if (viewModel.appnumber == true)
                            {
                                // The scheme text is split on '#'; the confirm command later reads
                                // words[1], so an item without '#' makes that command throw.
                                string[] words = productscheme.SelectedItem.ToString().Split('#');
                                CalRoiResponse accountvalue = apiResult.Content;
                                Rdopenstructure1 accountstructure = new Rdopenstructure1();
                                accountstructure.UIData = accountvalue.UIData;
                                accountstructure.version = accountvalue.version;
                                accountstructure.SignatureData = accountvalue.SignatureData;
                                // With no scheme or month selected, the values from the previously
                                // saved structure are used.
                                accountstructure.ProductScheme = productscheme.SelectedItem == null ? viewModel.accountstructure1.ProductScheme : productscheme.SelectedItem.ToString();
                                accountstructure.productType = viewModel.rd ? "RD" : "FD";
                                accountstructure.fromProduct = productscheme.SelectedItem == null ? viewModel.accountstructure1.ProductScheme : productscheme.SelectedItem.ToString();
                                accountstructure.amounttoDeposit = EntryAmount.Entry.Text;
                                accountstructure.month = EntryMonths.SelectedItem == null ? viewModel.accountstructure1.month : EntryMonths.SelectedItem.ToString();
                                accountstructure.days = EntryDays.Entry.Text;
                                accountstructure.interestrate = accountvalue.ROI;
                                accountstructure.maturityValue = accountvalue.MaturityValue.ToString();
                                accountstructure.maturitytoFormatted = accountvalue.Maturity;
                                accountstructure.renewcheckBox = renewcheckBox.IsChecked;
                                accountstructure.fromAccount = Fromaccnum;
                                // The structure goes on the view model, and the account fields
                                // below are read back from it, so this assignment must come first.
                                viewModel.accountstructure1 = accountstructure;
                                viewModel.CustomerAccoutListValue = viewModel.accountstructure1.fromAccount;
                                viewModel.ToAccountNo = Fromaccnum;
                                viewModel.AutoRenewal = viewModel.accountstructure1.renewcheckBox;
                                viewModel.debitaccountvalue = Fromaccnum;
                                // The loader is removed before the confirm alert is pushed, so
                                // only the alert is on screen.
                                await PopupNavigation.Instance.PopAllAsync();
                                await PopupNavigation.Instance.PushAsync(new FinAlert
                                {
                                    messageTop = rd == true ? "Kindly verify the RD details before proceeding." : "Kindly verify the FD details before proceeding.",
                                    noOfButtons = 1,
                                    btn1Text = "Ok",
                                    Command1 = new Command(async () =>
                                    {

                                        // This runs only when the user presses Ok, well after the
                                        // service call has returned.
                                        viewModel.EstimatedAmount = EntryAmount.Entry.Text;
                                        var propertyDictionary = new Dictionary<string, object>();
                                        // The next page gets the structure under "AccountId" and
                                        // the page kind under "PageType".
                                        propertyDictionary.Add("AccountId", accountstructure);
                                        propertyDictionary.Add("PageType", "FDRD");
                                        // Saves the second '#' segment of the scheme and the full
                                        // scheme text as preferences.
                                        Preferences.Set("PageValue", words[1]);
                                        Preferences.Set("productScheme", productscheme.SelectedItem.ToString());


                                        viewModel.IsBusy = true;
                                        //Set roi value to all the entry fields visible across all pages
                                        if (PickerCountry.SelectedIndex == 20)
                                        {
                                            rateofinterestEntryField.Entry.Text = accountvalue.ROI;
                                            rateofinterestEntryField1.Entry.Text = accountvalue.ROI;
                                            rateofinterestEntryField2.Entry.Text = accountvalue.ROI;
                                        }
                                        else
                                        {
                                            rateofinterestEntryField.Entry.Text = accountvalue.ROI;
                                            rateofinterestEntryField1.Entry.Text = accountvalue.ROI;
                                            rateofinterestEntryField2.Entry.Text = accountvalue.ROI;
                                        }
                                        // Puts the returned maturity value into each maturity
                                        // field.
                                        maturityvalueEntryField.Entry.Text = accountvalue.MaturityValue.ToString();
                                        maturityvalueEntryField1.Entry.Text = accountvalue.MaturityValue.ToString();
                                        maturityvalueEntryField2.Entry.Text = accountvalue.MaturityValue.ToString();

                                        // The parameter holder is pushed onto FullviewParamHolders
                                        // first, then OpenFdrdinformation is pushed.
                                        var navigationParamHolder = new NavigationParamHolder(propertyDictionary);
                                        FullViewNavigator.Instance.FullviewParamHolders.Push(navigationParamHolder);
                                        await FullViewNavigator.Instance.FullViewNavigator.PushAsync(new OpenFdrdinformation());
                                        // After navigating, it clears the view model's alert state
                                        // and closes the confirm popup.
                                        viewModel.ClearAlertsynthesis();
                                        await PopupNavigation.Instance.PopAsync(true);
                                    })
                                });

                                // Clears busy after the alert is pushed, without waiting for the
                                // user to confirm.
                                viewModel.IsBusy = false;
                            }

                        }
                        else
                        {
                            // Any status other than "0" shows the backend message code and error
                            // text.
                            ResponseStatus responseStatus = apiResult.ResponseStatus;
                            DisplayErrorAlert displayErrorAlert = new(responseStatus.BackendMessageCode, responseStatus.BackendErrorMesage);
                            displayErrorAlert.GetAlertDialog();
                        }
                    });
                }
            }
            catch (System.FormatException fes)
            {
                // FormatException comes from parsing the amount, rate or month text; it is logged
                // and shown as a timeout alert.
                viewModel.IsBusy = true;
                Console.WriteLine($"CCCCCCCCCCCCCCCCC error  Response: {fes} FFFFFFFFFFFFFFFFFFFFF");
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
            catch (System.Exception ex)
            {
                // Other exceptions, such as a missing selection, are logged and shown the same
                // way.
                viewModel.IsBusy = true;
                Console.WriteLine($"CCCCCCCCCCCCCCCCC error  Response: {ex} FFFFFFFFFFFFFFFFFFFFF");
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
            finally
            {
                // Clears busy and pops all popups on every path.
                viewModel.IsBusy = false;
                await PopupNavigation.Instance.PopAllAsync(true);
            }
        }

        /// <summary>
        /// This function for To calculate maturity value
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private async void MaturityValue_Clicked(object sender, EventArgs e)
        {
            // Like CalculateRoi, but it takes the age from the last scheme picker, always sends
            // age 59 and shows the maturity value.
            try
            {
                viewModel.IsBusy = true;
                // The loader is shown before validation, so the finally block removes it even when
                // validation fails.
                await PopupNavigation.Instance.PushAsync(new FinLoader(), true);
                viewModel.RateofInterest = rateofinterestEntryField.Entry.Text;
                viewModel.RateofInterestHasError = rateofinterestEntryField.HasError = false;
                // Parses the selected item of the scheme picker remembered in eventHandler as the
                // age; it throws if no scheme change has happened yet or the item is not a number.
                viewModel.Age = string.IsNullOrWhiteSpace(eventHandler.SelectedItem.ToString()) ? default : int.Parse(eventHandler.SelectedItem.ToString());
                viewModel.Rate = string.IsNullOrWhiteSpace(rateofinterestEntryField.Entry.Text) ? default : double.Parse(rateofinterestEntryField.Entry.Text);
                viewModel.Amount = string.IsNullOrWhiteSpace(EntryAmount.Entry.Text) ? default : double.Parse(EntryAmount.Entry.Text);
                viewModel.Month = string.IsNullOrWhiteSpace(EntryMonths.SelectedItem.ToString()) ? default : int.Parse(EntryMonths.SelectedItem.ToString());
                // The service is called only when ValidateroiDetails accepts the copied values.
                bool val = viewModel.ValidateroiDetails();
                if (val == true)
                {
                    string Fromaccnum = accountlist.Items[accountlist.SelectedIndex].ToString();
                    DepositInterestCalculationAuditInput calcdetails = new DepositInterestCalculationAuditInput();

                    // The request age is fixed at 59 here, with no country check.
                    calcdetails.Age = string.IsNullOrWhiteSpace("59") ? default : int.Parse("59");
                    calcdetails.BaseRate = string.IsNullOrWhiteSpace(rateofinterestEntryField.Entry.Text) ? default : float.Parse(rateofinterestEntryField.Entry.Text);
                    calcdetails.CustomerId = Preferences.Get("CustId", "");
                    calcdetails.InterestOverridingRate = 0.00F;

                    calcdetails.LoanAmount = string.IsNullOrWhiteSpace(EntryAmount.Entry.Text) ? default : double.Parse(EntryAmount.Entry.Text);
                    // As in CalculateRoi, the request term in days is always 0.
                    calcdetails.LoanTermInDays = string.IsNullOrWhiteSpace("0") ? default : int.Parse("0");

                    calcdetails.LoanTermInMonths = string.IsNullOrWhiteSpace(EntryMonths.SelectedItem.ToString()) ? default : int.Parse(EntryMonths.SelectedItem.ToString());
                    // Years are 2 only when the second month option (index 1) is selected.
                    calcdetails.LoanTermInYears = EntryMonths.SelectedIndex == 1 ? 2 : 0;
                    await TimeoutClient.MakeAsync(async () =>
                    {
                        PrineRo.Views.OtherServices.FD.OpenFD finOpen = new();
                        var apiResult = await finOpen.GetCalcRoiDetails(calcdetails);
                        Console.WriteLine($"CCCCCCCCCCCCCCCCC apiResult  Response: {apiResult} FFFFFFFFFFFFFFFFFFFFF");
                        FinCommon.Models.HttpModel.ResponseStatus rs = apiResult.ResponseStatus;
                        // This path has no session-expiry check; any status other than "0" goes to
                        // the error alert.
                        if (rs.Status.ToString() == "0")
                        {
                            // Shows the maturity control and stores the returned maturity value on
                            // the view model.
                            viewModel.maturityvalue.IsVisible = true;
                            viewModel.maturityVal = apiResult.Content.MaturityValue;
                            if (viewModel.appnumber == true)
                            {
                                // Splits the scheme text on '#'; words[1] is read later when the
                                // user confirms.
                                string[] words = productscheme.SelectedItem.ToString().Split('#');
                                CalRoiResponse accountvalue = apiResult.Content;
                                Rdopenstructure1 accountstructure = new Rdopenstructure1();
                                accountstructure.UIData = accountvalue.UIData;
                                accountstructure.version = accountvalue.version;
                                accountstructure.SignatureData = accountvalue.SignatureData;
                                // Falls back to the previously saved structure when no scheme or
                                // month is selected.
                                accountstructure.ProductScheme = productscheme.SelectedItem == null ? viewModel.accountstructure1.ProductScheme : productscheme.SelectedItem.ToString();
                                accountstructure.productType = viewModel.rd ? "RD" : "FD";
                                accountstructure.fromProduct = productscheme.SelectedItem == null ? viewModel.accountstructure1.ProductScheme : productscheme.SelectedItem.ToString();
                                accountstructure.amounttoDeposit = EntryAmount.Entry.Text;
                                accountstructure.month = EntryMonths.SelectedItem == null ? viewModel.accountstructure1.month : EntryMonths.SelectedItem.ToString();
                                accountstructure.days = EntryDays.Entry.Text;
                                accountstructure.interestrate = accountvalue.ROI;
                                accountstructure.maturityValue = accountvalue.MaturityValue.ToString();
                                accountstructure.maturitytoFormatted = accountvalue.Maturity;
                                accountstructure.renewcheckBox = renewcheckBox.IsChecked;
                                accountstructure.fromAccount = Fromaccnum;
                                // Saves the structure before the account fields are read back from
                                // it.
                                viewModel.accountstructure1 = accountstructure;
                                viewModel.CustomerAccoutListValue = viewModel.accountstructure1.fromAccount;
                                viewModel.ToAccountNo = Fromaccnum;
                                viewModel.AutoRenewal = viewModel.accountstructure1.renewcheckBox;
                                // isMaturity marks that the structure came from the maturity
                                // calculation.
                                viewModel.isMaturity = true;
                                viewModel.debitaccountvalue = Fromaccnum;
                                // The loader is removed before the confirm alert is pushed.
                                await PopupNavigation.Instance.PopAllAsync();
                                

                                await PopupNavigation.Instance.PushAsync(new FinAlert
                                {
                                    messageTop = rd == true ? "Kindly verify the RD details before proceeding." : "Kindly verify the FD details before proceeding.",
                                    noOfButtons = 1,
                                    btn1Text = "Ok",
                                    Command1 = new Command(async () =>
                                    {

                                        viewModel.EstimatedAmount = EntryAmount.Entry.Text;
                                        var propertyDictionary = new Dictionary<string, object>();
                                        propertyDictionary.Add("AccountId", accountstructure);
                                        propertyDictionary.Add("PageType", "FDRD");
                                        // Saves the second '#' segment and the full scheme text as
                                        // preferences for the next page.
                                        Preferences.Set("PageValue", words[1]);
                                        Preferences.Set("productScheme", productscheme.SelectedItem.ToString());


                                        viewModel.IsBusy = true;
                                        //Set roi value to all the entry fields visible across all pages
                                        rateofinterestEntryField.Entry.Text = accountvalue.ROI;
                                        rateofinterestEntryField1.Entry.Text = accountvalue.ROI;
                                        rateofinterestEntryField2.Entry.Text = accountvalue.ROI;
                                        maturityvalueEntryField.Entry.Text = accountvalue.MaturityValue.ToString();
                                        maturityvalueEntryField1.Entry.Text = accountvalue.MaturityValue.ToString();
                                        maturityvalueEntryField2.Entry.Text = accountvalue.MaturityValue.ToString();


                                        // The parameter holder is pushed first, then
                                        // OpenFdrdinformation is pushed.
                                        var navigationParamHolder = new NavigationParamHolder(propertyDictionary);
                                        FullViewNavigator.Instance.FullviewParamHolders.Push(navigationParamHolder);
                                        await FullViewNavigator.Instance.FullViewNavigator.PushAsync(new OpenFdrdinformation());
                                        viewModel.ClearAlertsynthesis();
                                        await PopupNavigation.Instance.PopAsync(true);
                                    })
                                });

                                // Clears busy once the alert is shown, without waiting for the
                                // user to press Ok.
                                viewModel.IsBusy = false;
                            }

                        }
                        else
                        {
                            ResponseStatus responseStatus = apiResult.ResponseStatus;
                            DisplayErrorAlert displayErrorAlert = new(responseStatus.BackendMessageCode, responseStatus.BackendErrorMesage);
                            displayErrorAlert.GetAlertDialog();
                        }
                    });
                }
                // Also clears busy when validation fails and no call was made.
                viewModel.IsBusy = false;
            }
            catch (System.FormatException fs)
            {
                // Bad numeric text ends up here and is shown as the timeout alert.
                viewModel.IsBusy = true;
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
            catch (System.Exception ex)
            {
                viewModel.IsBusy = true;
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
            finally
            {
                // Clears busy and pops all popups, including the loader, on every path.
                viewModel.IsBusy = false;
                await PopupNavigation.Instance.PopAllAsync(true);
            }
        }

        /// <summary>
        /// Backbutton clicked event for going to previous page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Backbutton_Clicked(object sender, EventArgs e)
        {
            // Returns to the previous page.
            try
            {
                // PopAsync is not awaited, so the handler returns at once, and the catch only sees
                // exceptions thrown before the returned task starts.
                Navigation.PopAsync();
            }
            catch (Exception ex)
            {
                TransactionTimeout timeoutAlert = new TransactionTimeout();
                timeoutAlert.GetAlertDialog();
            }
        }
    }
}
