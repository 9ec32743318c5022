/*
 * Shows a popup page with the caller's message text, and can make its frame's background
 * transparent.
 */
using PrineRo.Components;
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.Helpers;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class LoadingPopup : PopupPage
    {
        public LoadingPopup(string text,string visibility)
        {
            // Must run first, since it creates customsg and frame.
            InitializeComponent();

            customsg.Text = text;

            // Only the exact lowercase "transparent" matches, so any other value keeps the frame's
            // existing background.
            if (visibility == "transparent")
            {
                frame.BackgroundColor = Color.Transparent;
            }
        }

    }
}
