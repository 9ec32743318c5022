/*
 * Card limit page: the layout is built in code, binds to a CardLimitViewModel, and shows either an
 * OTP panel or the card details with ATM, e-commerce and POS limit fields. Each limit entry's
 * TextChange handler calls CheckLimit with that channel's maximum from the model. CheckLimit
 * updates the max label, the slider range and the error label. Its result is stored in a static
 * per-channel error flag.
 */
using System;
using PrineRo.Components;
using PrineRo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views.OtherServices.CardController
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CardLimitScreen : ContentPage
    {
        /// <summary>
        /// Static, so all instances share them; the constructor resets them to false.
        /// </summary>
        public static bool atmerrorFlag, ecomerrorFlag, poserrorFlag;
        private ImageButton backbutton;
        private FinTypography title, maximumatmlimit, maximumecomlimit, maximumposlimit;
        private StackLayout OTPDiv;
        private FinButton ResendOTPBtn, CreatFDBtn;
        private FinTextFieldSmall atmentry, ecomentry, Posentry;
        private Slider atmAmountSlider, ecomAmountSlider, posAmountSlider;
        private Label atmError, ecomError, posError;

        public CardLimitScreen(CardDetailListModel cardresponse)
        {
            atmerrorFlag = ecomerrorFlag = poserrorFlag = false;
            InitializeComponent();
            // Set after InitializeComponent; the bindings created there resolve against this model
            // once it is assigned.
            BindingContext = new CardLimitViewModel(cardresponse);
        }

        async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        void atmentry_TextChange(object sender, TextChangedEventArgs e)
        {
            atmerrorFlag = CheckLimit(e.NewTextValue, (BindingContext as CardLimitViewModel)?.MaxATMLimit, maximumatmlimit, atmAmountSlider, atmError);
        }

        void ecomentry_TextChange(object sender, TextChangedEventArgs e)
        {
            ecomerrorFlag = CheckLimit(e.NewTextValue, (BindingContext as CardLimitViewModel)?.MaxECOMLimit, maximumecomlimit, ecomAmountSlider, ecomError);
        }

        void Posentry_TextChange(object sender, TextChangedEventArgs e)
        {
            poserrorFlag = CheckLimit(e.NewTextValue, (BindingContext as CardLimitViewModel)?.MaxPOSLimit, maximumposlimit, posAmountSlider, posError);
        }

        // Shows the card's maximum (once loaded) and an error when the entered limit is above it.
        private bool CheckLimit(string text, string max, FinTypography maxLabel, Slider slider, Label error)
        {
            // A null or unparsable maximum leaves the label, slider and error untouched and
            // reports no error. This happens before the model supplies a value, or when the
            // context is not a CardLimitViewModel.
            if (!double.TryParse(max, out var maxValue))
            {
                return false;
            }
            maxLabel.Text = "Max Limit: " + max;
            slider.Maximum = maxValue;
            // Text that fails to parse, including empty text, counts as 0 and so never shows the
            // error. Example: with max "50000", text "60000" shows the error and returns true,
            // while "40000" hides it.
            double.TryParse(text, out var value);
            error.Text = "Limit should not exceed " + max;
            error.IsVisible = value > maxValue;
            return error.IsVisible;
        }

        private void InitializeComponent()
        {
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = (Color)FindStaticResource("BackgroundColorWhite");
            SetValue(NavigationPage.HasNavigationBarProperty, false);
            SetValue(Shell.FlyoutBehaviorProperty, FlyoutBehavior.Disabled);
            SetValue(Shell.NavBarIsVisibleProperty, false);

            var mainDiv = new StackLayout
            {
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            // Header bar
            var header = new StackLayout
            {
                Padding = new Thickness(20, 0, 0, 0),
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                HeightRequest = 55,
                Orientation = StackOrientation.Horizontal
            };

            backbutton = new ImageButton
            {
                BackgroundColor = Color.Transparent,
                HeightRequest = 25,
                Source = "backbutton.png",
                WidthRequest = 25
            };
            backbutton.Clicked += Backbutton_Clicked;
            header.Children.Add(backbutton);

            title = new FinTypography
            {
                FontStyle = "h5",
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                TextColor = (Color)FindStaticResource("White2"),
                TranslationX = -20,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            title.SetValue(FinTypography.TextProperty, "Card Limit");
            header.Children.Add(title);
            mainDiv.Children.Add(header);

            // OTP section
            OTPDiv = new StackLayout();
            OTPDiv.SetBinding(VisualElement.IsVisibleProperty, new Binding("Otpvisiblevalue"));

            var otpContent = new StackLayout
            {
                Padding = new Thickness(16, 0, 16, 0),
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var otpFrame = new Frame
            {
                IsVisible = true,
                Style = (Style)FindStaticResource("FrameElevation1")
            };

            var otpEntryLayout = new StackLayout();

            var otpField = new FinNumField
            {
                IsPassword = true,
                LabelBackground = (Color)FindStaticResource("White2"),
                MaxLength = 6
            };
            otpField.SetBinding(FinNumField.EntryTextProperty, new Binding("OTPEntered"));
            otpField.SetBinding(FinNumField.ErrorTextProperty, new Binding("OTPErrorText"));
            otpField.SetBinding(FinNumField.IsErrorProperty, new Binding("OTPHasError"));
            otpField.SetValue(FinNumField.KeyboardProperty, Keyboard.Numeric);
            otpField.SetValue(FinNumField.TextProperty, "Enter OTP");
            otpEntryLayout.Children.Add(otpField);

            ResendOTPBtn = new FinButton
            {
                Variant = "Secondary"
            };
            ResendOTPBtn.SetBinding(FinButton.CommandProperty, new Binding("OnclickChangeLimit"));
            ResendOTPBtn.SetBinding(VisualElement.IsEnabledProperty, new Binding("BtnEnable"));
            ResendOTPBtn.SetBinding(VisualElement.IsVisibleProperty, new Binding("ResendOtp"));
            ResendOTPBtn.SetBinding(FinButton.TextProperty, new Binding("Seconds"));
            otpEntryLayout.Children.Add(ResendOTPBtn);

            otpFrame.Content = otpEntryLayout;
            otpContent.Children.Add(otpFrame);

            CreatFDBtn = new FinButton
            {
                VerticalOptions = LayoutOptions.EndAndExpand
            };
            CreatFDBtn.SetValue(Layout.PaddingProperty, new Thickness(0, 0, 0, 20));
            CreatFDBtn.SetBinding(FinButton.CommandProperty, new Binding("OnOTPSubmit"));
            CreatFDBtn.SetBinding(VisualElement.IsEnabledProperty, new Binding("OTPBtnEnable"));
            CreatFDBtn.SetValue(FinButton.TextProperty, "Submit");
            otpContent.Children.Add(CreatFDBtn);

            OTPDiv.Children.Add(otpContent);
            mainDiv.Children.Add(OTPDiv);

            // Card details section
            var detailsScroll = new ScrollView();
            detailsScroll.SetBinding(VisualElement.IsVisibleProperty, new Binding("Carddetailvisiblevalue"));

            var detailsLayout = new StackLayout
            {
                Padding = new Thickness(16, 0, 16, 0),
                Spacing = 20
            };

            // Card status and account number
            var statusFrame = new Frame
            {
                Style = (Style)FindStaticResource("FrameElevation1")
            };
            var statusLayout = new StackLayout
            {
                Spacing = 20
            };

            var cardStatusField = new FinTextField
            {
                Margin = new Thickness(0, 20, 0, 0),
                FontColor = (Color)FindStaticResource("UiElementBlackText"),
                FontEntryColor = (Color)FindStaticResource("UiElementGrayTextBody"),
                IsEnabled = false,
                LabelBackground = (Color)FindStaticResource("White2")
            };
            cardStatusField.SetValue(FinTextField.DisableProperty, false);
            cardStatusField.SetBinding(FinTextField.EntryTextProperty, new Binding("CardStatus"));
            cardStatusField.SetValue(FinTextField.TextProperty, "Card Status");
            statusLayout.Children.Add(cardStatusField);

            var accountNumberField = new FinTextField
            {
                FontColor = (Color)FindStaticResource("UiElementBlackText"),
                FontEntryColor = (Color)FindStaticResource("UiElementGrayTextBody"),
                IsEnabled = false,
                IsVisible = false,
                LabelBackground = (Color)FindStaticResource("White2")
            };
            accountNumberField.SetBinding(FinTextField.EntryTextProperty, new Binding("AccountNo"));
            accountNumberField.SetValue(FinTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 95, 20));
            accountNumberField.SetValue(FinTextField.TextProperty, "Account Number");
            statusLayout.Children.Add(accountNumberField);

            statusFrame.Content = statusLayout;
            detailsLayout.Children.Add(statusFrame);

            // Card number
            var cardNumberFrame = new Frame
            {
                Style = (Style)FindStaticResource("FrameElevation1")
            };
            var cardNumberLayout = new StackLayout();

            var cardNumberField = new FinTextField
            {
                Margin = new Thickness(0, 30, 0, 10),
                FontColor = (Color)FindStaticResource("UiElementBlackText"),
                FontEntryColor = (Color)FindStaticResource("UiElementGrayTextBody"),
                IsEnabled = false,
                LabelBackground = (Color)FindStaticResource("White2"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            cardNumberField.SetValue(FinTextField.DisableProperty, false);
            cardNumberField.SetBinding(FinTextField.EntryTextProperty, new Binding("CardNo1"));
            cardNumberField.SetValue(FinTextField.LabelWidthProperty, new Rectangle(0.1, 0.7, 95, 20));
            cardNumberField.SetValue(FinTextField.TextProperty, "Card Number");
            cardNumberLayout.Children.Add(cardNumberField);

            cardNumberFrame.Content = cardNumberLayout;
            detailsLayout.Children.Add(cardNumberFrame);

            // Limits
            var cardLimitFrame = new Frame
            {
                Padding = new Thickness(15, 10, 15, 10),
                Style = (Style)FindStaticResource("FrameElevation1")
            };
            var limitsOuterLayout = new StackLayout
            {
                Spacing = 30
            };
            var limitsLayout = new StackLayout
            {
                Spacing = 30
            };

            // ATM limit
            var atmFrame = new Frame
            {
                Padding = new Thickness(15, 5, 15, 10),
                Style = (Style)FindStaticResource("FrameElevation1")
            };
            var atmLayout = new StackLayout();

            var atmCheckboxRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            var atmCheckbox = new FinCheckbox
            {
                Text = "ATM Limit"
            };
            atmCheckbox.SetBinding(FinCheckbox.CommandProperty, new Binding("ATMCheckedValue"));
            atmCheckbox.SetBinding(VisualElement.IsEnabledProperty, new Binding("AtmIsEnaled"));
            atmCheckboxRow.Children.Add(atmCheckbox);

            atmentry = new FinTextFieldSmall
            {
                Margin = new Thickness(0, 30, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                MaxLength = 10
            };
            atmentry.SetBinding(FinTextFieldSmall.EntryTextProperty, new Binding("SetATMValue"));
            atmentry.SetBinding(VisualElement.IsEnabledProperty, new Binding("ATMentry"));
            atmentry.SetValue(FinTextFieldSmall.KeyboardProperty, Keyboard.Numeric);
            atmentry.TextChange += atmentry_TextChange;
            atmCheckboxRow.Children.Add(atmentry);
            atmLayout.Children.Add(atmCheckboxRow);

            atmAmountSlider = new Slider
            {
                MaximumTrackColor = (Color)FindStaticResource("PrimaryColor"),
                MinimumTrackColor = (Color)FindStaticResource("PrimaryColor"),
                ThumbColor = (Color)FindStaticResource("PrimaryColor")
            };
            atmAmountSlider.SetBinding(VisualElement.IsEnabledProperty, new Binding("ATMslider"));
            atmAmountSlider.SetBinding(Slider.ValueProperty, new Binding("SetATMValue"));
            atmLayout.Children.Add(atmAmountSlider);

            atmError = new Label
            {
                IsVisible = false,
                TextColor = Color.Red
            };
            atmLayout.Children.Add(atmError);

            var atmLimitRow = new StackLayout
            {
                Margin = new Thickness(0, -5, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            var currentAtmLimit = new FinTypography
            {
                Margin = new Thickness(5, 10, 0, 0),
                FontColor = (Color)FindStaticResource("UiElementBlackText"),
                FontStyle = "BodySmall",
                TextSize = 12
            };
            currentAtmLimit.SetBinding(FinTypography.TextProperty, new Binding("CurrentATMLimit"));
            atmLimitRow.Children.Add(currentAtmLimit);

            maximumatmlimit = new FinTypography
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontStyle = "h5",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextSize = 11
            };
            maximumatmlimit.SetBinding(FinTypography.TextProperty, new Binding("MaxATMLimit"));
            atmLimitRow.Children.Add(maximumatmlimit);
            atmLayout.Children.Add(atmLimitRow);

            atmFrame.Content = atmLayout;
            limitsLayout.Children.Add(atmFrame);

            // E-commerce limit
            var ecomFrame = new Frame
            {
                Padding = new Thickness(15, 5, 15, 10),
                Style = (Style)FindStaticResource("FrameElevation1")
            };
            var ecomLayout = new StackLayout();

            var ecomCheckboxRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            var ecomCheckbox = new FinCheckbox
            {
                Text = "E-Commerce Limit"
            };
            ecomCheckbox.SetBinding(FinCheckbox.CommandProperty, new Binding("EcomCheckedValue"));
            ecomCheckbox.SetBinding(VisualElement.IsEnabledProperty, new Binding("ecomIsEnaled"));
            ecomCheckboxRow.Children.Add(ecomCheckbox);

            ecomentry = new FinTextFieldSmall
            {
                Margin = new Thickness(0, 30, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                MaxLength = 10
            };
            ecomentry.SetBinding(FinTextFieldSmall.EntryTextProperty, new Binding("SetEcomValue"));
            ecomentry.SetBinding(VisualElement.IsEnabledProperty, new Binding("Ecomentry"));
            ecomentry.SetValue(FinTextFieldSmall.KeyboardProperty, Keyboard.Numeric);
            ecomentry.TextChange += ecomentry_TextChange;
            ecomCheckboxRow.Children.Add(ecomentry);
            ecomLayout.Children.Add(ecomCheckboxRow);

            ecomAmountSlider = new Slider
            {
                MaximumTrackColor = (Color)FindStaticResource("PrimaryColor"),
                MinimumTrackColor = (Color)FindStaticResource("PrimaryColor"),
                ThumbColor = (Color)FindStaticResource("PrimaryColor")
            };
            ecomAmountSlider.SetBinding(VisualElement.IsEnabledProperty, new Binding("Ecomslider"));
            ecomAmountSlider.SetBinding(Slider.ValueProperty, new Binding("SetEcomValue"));
            ecomLayout.Children.Add(ecomAmountSlider);

            ecomError = new Label
            {
                IsVisible = false,
                TextColor = Color.Red
            };
            ecomLayout.Children.Add(ecomError);

            var ecomLimitRow = new StackLayout
            {
                Margin = new Thickness(0, -5, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            var currentEcomLimit = new FinTypography
            {
                Margin = new Thickness(5, 10, 0, 0),
                FontColor = (Color)FindStaticResource("UiElementBlackText"),
                FontStyle = "BodySmall",
                TextSize = 12
            };
            currentEcomLimit.SetBinding(FinTypography.TextProperty, new Binding("CurrentEcomLimit"));
            ecomLimitRow.Children.Add(currentEcomLimit);

            maximumecomlimit = new FinTypography
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontStyle = "h5",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextSize = 11
            };
            ecomLimitRow.Children.Add(maximumecomlimit);
            ecomLayout.Children.Add(ecomLimitRow);

            ecomFrame.Content = ecomLayout;
            limitsLayout.Children.Add(ecomFrame);

            // POS limit
            var posFrame = new Frame
            {
                Padding = new Thickness(15, 5, 15, 10),
                Style = (Style)FindStaticResource("FrameElevation1")
            };
            var posLayout = new StackLayout();

            var posCheckboxRow = new StackLayout
            {
                Orientation = StackOrientation.Horizontal
            };
            var posCheckbox = new FinCheckbox
            {
                Text = "POS Limit"
            };
            posCheckbox.SetBinding(FinCheckbox.CommandProperty, new Binding("PosCheckedValue"));
            posCheckbox.SetBinding(VisualElement.IsEnabledProperty, new Binding("PosIsEnaled"));
            posCheckboxRow.Children.Add(posCheckbox);

            Posentry = new FinTextFieldSmall
            {
                Margin = new Thickness(0, 30, 0, 0),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                MaxLength = 10
            };
            Posentry.SetBinding(FinTextFieldSmall.EntryTextProperty, new Binding("SetPOSValue"));
            Posentry.SetBinding(VisualElement.IsEnabledProperty, new Binding("Posentry"));
            Posentry.SetValue(FinTextFieldSmall.KeyboardProperty, Keyboard.Numeric);
            Posentry.TextChange += Posentry_TextChange;
            posCheckboxRow.Children.Add(Posentry);
            posLayout.Children.Add(posCheckboxRow);

            posAmountSlider = new Slider
            {
                MaximumTrackColor = (Color)FindStaticResource("PrimaryColor"),
                MinimumTrackColor = (Color)FindStaticResource("PrimaryColor"),
                ThumbColor = (Color)FindStaticResource("PrimaryColor")
            };
            posAmountSlider.SetBinding(VisualElement.IsEnabledProperty, new Binding("POSslider"));
            posAmountSlider.SetBinding(Slider.ValueProperty, new Binding("SetPOSValue"));
            posLayout.Children.Add(posAmountSlider);

            posError = new Label
            {
                IsVisible = false,
                TextColor = Color.Red
            };
            posLayout.Children.Add(posError);

            var posLimitRow = new StackLayout
            {
                Margin = new Thickness(0, -5, 0, 0),
                Orientation = StackOrientation.Horizontal
            };
            var currentPosLimit = new FinTypography
            {
                Margin = new Thickness(5, 10, 0, 0),
                FontColor = (Color)FindStaticResource("UiElementBlackText"),
                FontStyle = "BodySmall",
                TextSize = 12
            };
            currentPosLimit.SetBinding(FinTypography.TextProperty, new Binding("CurrentPOSLimit"));
            posLimitRow.Children.Add(currentPosLimit);

            maximumposlimit = new FinTypography
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontStyle = "h5",
                HorizontalOptions = LayoutOptions.EndAndExpand,
                TextSize = 11
            };
            posLimitRow.Children.Add(maximumposlimit);
            posLayout.Children.Add(posLimitRow);

            posFrame.Content = posLayout;
            limitsLayout.Children.Add(posFrame);

            limitsOuterLayout.Children.Add(limitsLayout);
            cardLimitFrame.Content = limitsOuterLayout;
            detailsLayout.Children.Add(cardLimitFrame);

            var changeLimitButton = new FinButton
            {
                Margin = new Thickness(0, 0, 0, 20)
            };
            changeLimitButton.SetBinding(FinButton.CommandProperty, new Binding("OnclickChangeLimit"));
            changeLimitButton.SetBinding(VisualElement.IsEnabledProperty, new Binding("ChangeLimitBtnEnable"));
            changeLimitButton.SetValue(FinButton.TextProperty, "Change Limit");
            detailsLayout.Children.Add(changeLimitButton);

            detailsScroll.Content = detailsLayout;
            mainDiv.Children.Add(detailsScroll);

            Content = mainDiv;
        }

        /// <summary>
        /// Looks in the page's own resources first, then the application's, and returns null when
        /// neither has the key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            return null;
        }
    }
}
