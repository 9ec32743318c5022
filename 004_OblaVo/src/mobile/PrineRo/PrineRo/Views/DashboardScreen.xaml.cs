/*
 * Code-behind for the dashboard page, which sets up the page, a view model and a code-built
 * account overview card. The constructor inflates the XAML, assigns a new DashboardViewModel as
 * the binding context, and writes status bar settings into the shared AppInstances values. The
 * Edit/Done handler and the card's string-path bindings both depend on that view model being the
 * page's binding context. CreateAccountOverviewCard layers a balance panel beneath a sliding card
 * image and wires its taps and clicks to the page's handlers. GetStaticResource looks up styles
 * and colours in the page resources first, then in the application resources.
 */
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FIN.Common.Screen;
using PrineRo.Views.MyAccountScreen;
using PrineRo.Views.TransferScreen;
using PrineRo.Views.LoanScreen;
using PrineRo.Services.Implementations;
using PrineRo.Views.CardScreen;
using PrineRo.Views.SettingsScreen;
using PrineRo.Views.FundsScreen;
using PrineRo.Services.Interfaces;
using PrineRo.DTO.Requests;   
using PrineRo.PopUpPages;
using static PrineRo.ViewModels.DashboardViewModel;
using PrineRo.Services.Implementations.Accounts;
using Lottie.Forms;
using FinCommon;
using Rg.Plugins.Popup.Services;
using PrineRo.Views.NewServiceScreen;
using PrineRo.Services;
using PrineRo.Components;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardScreen : ContentPage
    {
        public DashboardScreen()
        {
            // Any exception from inflating the XAML or building the view model is shown as an
            // alert instead of crashing the page. DisplayAlert's task is not awaited, so the
            // constructor returns before the alert is dismissed.
            try
            {
                InitializeComponent();
                // favmenu_Clicked casts BindingContext back to this type, so assigning a different
                // context type would make that cast throw.
                BindingContext = new PrineRo.ViewModels.DashboardViewModel();
                disablestatuvbarstyle();
            }
            catch(Exception ex)
            {
                DisplayAlert("",ex.Message,"Ok");
            }
        }
        /// <summary>
        /// Sets a fixed colour and turns off light status bar content, so dark status bar text sits
        /// over that colour.
        /// </summary>
        public void disablestatuvbarstyle()
        {
            AppInstances.StatusBarLayoutColor = "#4E00FF";
            AppInstances.StatusBarStyleLightContent = false;
        }

        /// <summary>
        /// Flips the button label between "Edit" and "Done" and then toggles the view model's
        /// quick-service selection. The comparison is exact, so any label other than "Edit" becomes
        /// "Edit". Nothing is awaited despite the async signature.
        /// </summary>
        private async void favmenu_Clicked(object sender, EventArgs e)
        {
            if(((Button)sender).Text=="Edit")
            {
                ((Button)sender).Text = "Done";
            }
            else
            {
                ((Button)sender).Text = "Edit";
            }
            // If the constructor failed before BindingContext was set, this cast yields null and
            // the next call throws NullReferenceException.
            var dashboardWithQuickServices = ((PrineRo.ViewModels.DashboardViewModel)BindingContext);
            dashboardWithQuickServices.SwitchSelectAllQuickService();
        }

        /// <summary>
        /// Falls back to Application.Current.Resources when the page dictionary lacks the key. The
        /// indexer throws KeyNotFoundException if neither dictionary has it.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out object value))
            {
                return value;
            }
            return Application.Current.Resources[key];
        }

        /// <summary>
        /// Returns a detached 200-high layout. Every SetBinding here uses a string path, so the
        /// labels resolve only after the card inherits a binding context from wherever it is added.
        /// A mistyped path leaves the text blank without throwing.
        /// </summary>
        private View CreateAccountOverviewCard()
        {
            var cardLayout = new AbsoluteLayout { HeightRequest = 200 };

            var balanceFrame = new Frame
            {
                BackgroundColor = Color.White,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Style = (Style)GetStaticResource("FrameElevation1"),
                WidthRequest = 260
            };
            // With PositionProportional, x is 0.55 of the free horizontal space. For example, a
            // 400-wide parent and a 260-wide frame give 0.55 × (400 − 260) = 77. Y is worked out
            // the same way against the 200 height.
            AbsoluteLayout.SetLayoutBounds(balanceFrame, new Rectangle(0.55, 0.45, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(balanceFrame, AbsoluteLayoutFlags.PositionProportional);

            var balanceStack = new StackLayout { HorizontalOptions = LayoutOptions.EndAndExpand };

            var balanceCaption = new FinTypography { FontStyle = "BodySmall" };
            balanceCaption.SetValue(FinTypography.TextProperty, "Balance");
            balanceStack.Children.Add(balanceCaption);

            var totalBalance = new FinTypography { FontStyle = "BodySmall", StyleId = "Balance" };
            totalBalance.SetBinding(FinTypography.TextProperty, "TotalBalanceLabel");
            balanceStack.Children.Add(totalBalance);

            var monthCaption = new FinTypography { FontStyle = "BodySmall" };
            monthCaption.SetValue(FinTypography.TextProperty, "This month");
            balanceStack.Children.Add(monthCaption);

            var debitStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            // The red arrow marks the debit line and the green arrow marks the credit line below
            // it.
            debitStack.Children.Add(new Image { HeightRequest = 15, Source = "downredarrow.png", WidthRequest = 15 });
            var debitedBalance = new FinTypography
            {
                FontColor = (Color)GetStaticResource("UiElementBlackText"),
                FontStyle = "BodyMedium",
                TextSize = 10,
                StyleId = "debitedbalance"
            };
            debitedBalance.SetBinding(FinTypography.TextProperty, "DebitBalanceLabel");
            debitStack.Children.Add(debitedBalance);
            balanceStack.Children.Add(debitStack);

            var creditStack = new StackLayout { Orientation = StackOrientation.Horizontal };
            creditStack.Children.Add(new Image { HeightRequest = 15, Source = "upgreenarrow.png", WidthRequest = 15 });
            var creditedBalance = new FinTypography
            {
                FontColor = (Color)GetStaticResource("UiElementBlackText"),
                FontStyle = "BodyMedium",
                TextSize = 10,
                StyleId = "credited"
            };
            creditedBalance.SetBinding(FinTypography.TextProperty, "CreditBalanceLabel");
            creditStack.Children.Add(creditedBalance);
            balanceStack.Children.Add(creditStack);

            balanceFrame.Content = balanceStack;
            cardLayout.Children.Add(balanceFrame);

            var cardStack = new StackLayout
            {
                IsVisible = true,
                WidthRequest = 370,
                StyleId = "stackcard"
            };
            // A proportional x of 0.5 centres the card, and y 0 pins it to the top of the layout.
            AbsoluteLayout.SetLayoutBounds(cardStack, new Rectangle(0.5, 0, AbsoluteLayout.AutoSize, AbsoluteLayout.AutoSize));
            AbsoluteLayout.SetLayoutFlags(cardStack, AbsoluteLayoutFlags.PositionProportional);
            // The card is added after the balance frame, so it draws on top of it. Shifting it
            // horizontally through BalTansX uncovers the frame beneath.
            cardStack.SetBinding(VisualElement.TranslationXProperty, "BalTansX");
            cardStack.Children.Add(new Image { HeightRequest = 195, Source = "homeCard.png", VerticalOptions = LayoutOptions.Center });

            // TranslationY of −162 lifts the text stack up over the 195-high card image that
            // precedes it in cardStack, so the labels render on the image.
            var overviewStack = new StackLayout
            {
                HorizontalOptions = LayoutOptions.Start,
                TranslationX = 30,
                TranslationY = -162,
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = 300,
                StyleId = "accovrviewStack"
            };

            var overviewTitle = new FinTypography
            {
                Margin = new Thickness(0, -10, 0, 0),
                FontColor = Color.White,
                FontStyle = "h7",
                IsVisible = true,
                TextSize = 14
            };
            overviewTitle.SetValue(FinTypography.TextProperty, "Account Overview");
            overviewStack.Children.Add(overviewTitle);

            var accountType = new FinTypography
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontColor = Color.White,
                TextSize = 11
            };
            accountType.SetBinding(FinTypography.TextProperty, "AccountType");
            overviewStack.Children.Add(accountType);

            var accountNumber = new FinTypography
            {
                Margin = new Thickness(0, 10, 0, 0),
                FontColor = Color.White,
                FontStyle = "h7",
                TextSize = 19,
                StyleId = "accountnumber"
            };
            // Tapping the account number runs the page's TapGestureRecognizer_Tapped_1 handler.
            accountNumber.Tapped += TapGestureRecognizer_Tapped_1;
            accountNumber.SetBinding(FinTypography.TextProperty, "AccountNumberLabel");
            overviewStack.Children.Add(accountNumber);

            var actionsContainer = new StackLayout();
            var actionsStack = new StackLayout { Orientation = StackOrientation.Horizontal };

            // This label starts hidden and gets no binding or text here.
            var hiddenBalance = new FinTypography
            {
                Margin = new Thickness(10, 15, 0, 0),
                FontColor = Color.White,
                FontStyle = "h3",
                IsVisible = false,
                StyleId = "balance"
            };
            actionsStack.Children.Add(hiddenBalance);

            var checkBalanceImage = new Image
            {
                Margin = new Thickness(10, 10, 0, 0),
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Source = "button.png",
                WidthRequest = 130
            };
            var checkBalanceTap = new TapGestureRecognizer();
            // The command is taken from slideCard's binding context rather than the card's own.
            // The "." parameter passes the card's inherited binding context. The Tapped handler on
            // the next lines also fires on each tap, alongside the command.
            checkBalanceTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("BindingContext.OnChangeCheckBalance", source: slideCard));
            checkBalanceTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
            checkBalanceTap.Tapped += debitcardbtn_Clicked_1;
            checkBalanceImage.GestureRecognizers.Add(checkBalanceTap);
            actionsStack.Children.Add(checkBalanceImage);

            var viewDetailsButton = new Button
            {
                Margin = new Thickness(10, 10, 0, 0),
                CornerRadius = 60,
                FontAttributes = FontAttributes.Bold,
                FontFamily = "",
                HeightRequest = 35,
                HorizontalOptions = LayoutOptions.EndAndExpand,
                Style = (Style)GetStaticResource("SecondaryButton"),
                Text = "View Details",
                WidthRequest = 110
            };
            // View Details runs FinButton_Clicked_2; no command is bound to this button.
            viewDetailsButton.Clicked += FinButton_Clicked_2;
            actionsStack.Children.Add(viewDetailsButton);

            actionsContainer.Children.Add(actionsStack);
            overviewStack.Children.Add(actionsContainer);

            var hideButton = new Button
            {
                Margin = new Thickness(0, 0, 0, 50),
                FontSize = 10,
                HeightRequest = 30,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                IsVisible = false,
                Style = (Style)GetStaticResource("PrimaryButton"),
                Text = "Hide",
                TranslationY = 25,
                WidthRequest = 120,
                StyleId = "debithidecardbtn"
            };
            hideButton.Clicked += debithidecardbtn_Clicked;
            // The Clicked handler and the bound HideBalanceClick command both run on each click.
            // The button starts invisible.
            hideButton.SetBinding(Button.CommandProperty, "HideBalanceClick");
            hideButton.SetBinding(Button.CommandParameterProperty, ".");
            overviewStack.Children.Add(hideButton);

            var radioButton = new CheckBox { IsVisible = false, StyleId = "radiobtn" };
            // The handler is attached before IsChecked is set to true. Because of that order,
            // radiobtn_CheckedChanged runs once while the card is being built, even though the
            // checkbox is never visible.
            radioButton.CheckedChanged += radiobtn_CheckedChanged;
            radioButton.IsChecked = true;
            overviewStack.Children.Add(radioButton);

            cardStack.Children.Add(overviewStack);
            // The card stack is added last so it sits above the balance frame in the
            // AbsoluteLayout's drawing order.
            cardLayout.Children.Add(cardStack);

            return cardLayout;
        }
    }
}
