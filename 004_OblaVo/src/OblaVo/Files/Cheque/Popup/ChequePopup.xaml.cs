/*
 * A cheque-services page that picks one of three layouts by comparing the title text: cheque
 * status, chequebook request or stop request. For each layout it shows or hides controls, sets the
 * frame height and replaces the mode it was passed. It then binds a ChequeViewModel for that mode,
 * fills the account picker from a second ChequeViewModel and fills the reason picker from a fixed
 * code-to-text dictionary. Choosing a reason stores its code in the static reasonValue. Back,
 * swipe and the button all close the page, and back closes an open popup first.
 */
using Rg.Plugins.Popup.Animations;
using Rg.Plugins.Popup.Services;
using System;
using System.Collections.Generic;
using System.Linq;
using Xamarin.Forms;
using Xamarin.Forms.PancakeView;
using Xamarin.Forms.Xaml;

namespace PrineRo.Popup
{
    /// <summary>
    /// ChequePopup is used to manage all the actions come under cheque services.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ChequePopup : ContentPage
    {
        /// <summary>
        /// reasonValue
        /// </summary>
        public static string reasonValue;

        /// <summary>
        /// Maps reason codes to display texts. The reason picker shows only the texts, so
        /// reason_SelectedIndexchanged maps the chosen text back to its code.
        /// </summary>
        IDictionary<string, string> d = new Dictionary<string, string>();
        /// <summary>
        /// Options for the Leaves picker. The parameterised constructor adds only "25".
        /// </summary>
        List<string> no_leaves = new List<string>();

        /// <summary>
        /// Default Constructor
        /// </summary>
        public ChequePopup()
        {
            // Sets no layout, bindings or lists, so the pickers stay empty.
            InitializeComponent();
            
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ChequePopup"/> class.
        /// </summary>
        /// <param name="chequetypeMode">The chequetype mode.</param>
        /// <param name="title">The title.</param>
        /// <param name="btntext">The btntext.</param>
        public ChequePopup(ChequeTypeMode chequetypeMode, string title, string btntext)
        {
            InitializeComponent();
            no_leaves.Add("25");
            Titletext.Text = title;
            btn.Text = btntext;

            //to display popup based on selected banking option.
            if (title == "Cheque Status")
            {
                tpin.IsVisible = false;
                Leaves.IsVisible = false;
                reason.IsVisible = false;
                ProfileImage.IsVisible = false;
                // Every branch overwrites chequetypeMode, so the title decides the mode given to
                // both view models, not the argument.
                chequetypeMode = ChequeTypeMode.FateofCheque;
                frame.HeightRequest = 500;

            }

            else if (title == "Chequebook Request")
            {
                Leaves.IsVisible = true;
                tpin.IsVisible = true;
                reason.IsVisible = false;
                chequeno.IsVisible = false;
                ProfileImage.IsVisible = false;
                Leaves.ItemsSource=no_leaves;
                frame.HeightRequest = 500;
                chequetypeMode = ChequeTypeMode.ChequeRequest;
            }

            else
            {
                // Any title other than the two above, such as "Stop Cheque", gets the stop-request
                // layout.
                tpin.IsVisible = true;
                reason.IsVisible = true;
                Leaves.IsVisible = false;
                chequeno.IsVisible = true;
                ProfileImage.IsVisible = false;
                frame.HeightRequest = 580;
                chequetypeMode = ChequeTypeMode.StopRequest;

            }

            // Runs after the branches so that BindingContext uses the mode the title chose.
            InitializeScreen(chequetypeMode);


            //to fill the account and reason lists
            OblaVo.ViewModels.ChequeViewModel CHRC = new OblaVo.ViewModels.ChequeViewModel(chequetypeMode);

            // These keys are added once per instance in the constructor. Adding a duplicate key to
            // a Dictionary would throw.
            d.Add(new KeyValuePair<string, string>("2", "PAYMENT STOPPED BY DRAWER"));
            d.Add(new KeyValuePair<string, string>("1", "INSTRUMENT REPORTED LOST"));
            accountlist.ItemsSource = CHRC.AccountsourceList_Data;
            reason.ItemsSource = d.Values.ToList();
        }

        void InitializeScreen(ChequeTypeMode chequetypeMode)
        {
            BindingContext = new OblaVo.ViewModels.ChequeViewModel(chequetypeMode);
        }

        /// <summary>
        /// Called on hardware Back Button press.
        /// </summary>
        protected override bool OnBackButtonPressed()
        {

            // Handles only the three known titles. Each one pops the top popup if the popup stack
            // has any, otherwise pops this modal page, and returns true to consume the press. Any
            // other title returns false, leaving the default back handling.
            if (Titletext.Text == "Cheque Status")
            {
                if (PopupNavigation.PopupStack.Count != 0)
                {
                    PopupNavigation.PopAsync(true);
                }
                else
                {
                    this.Navigation.PopModalAsync(false);
                }
                return true;
                
            }
            else if (Titletext.Text == "Chequebook Request")
            {
                if (PopupNavigation.PopupStack.Count != 0)
                {
                    PopupNavigation.PopAsync(true);
                }
                else
                {
                    this.Navigation.PopModalAsync(false);
                }
                return true;
                

            }
            else if (Titletext.Text == "Stop Cheque")
            {
                if (PopupNavigation.PopupStack.Count != 0)
                {
                    PopupNavigation.PopAsync(true);
                }
                else
                {
                    this.Navigation.PopModalAsync(false);
                }

                return true;

            }
            return false;
        }

        /// <summary>
        /// Swiped Event
        /// </summary>
        private async void SwipeGestureRecognizer_Swiped(object sender, SwipedEventArgs e)
        {
            await Navigation.PopModalAsync(false);
        }


        //to handle popup on click event of button
        private async void btn_ButtonClicked(object sender, EventArgs e)
        {
            await Navigation.PopModalAsync(false);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Sets a static flag on DashboardScreen each time this page appears.
            PrineRo.Views.DashboardScreen.DashCheck = "1";
        }
        private void reason_SelectedIndexchanged(object sender, System.EventArgs e)
        {
            // Compares the selected value with each reason text. For example, "INSTRUMENT REPORTED
            // LOST" sets reasonValue to "1". If no text matches, reasonValue keeps its previous
            // value.
            foreach (var data in d)
            {
                if (reason.SelectedValue == data.Value)
                {
                    reasonValue = data.Key;
                }
            }

        }
    }
}
