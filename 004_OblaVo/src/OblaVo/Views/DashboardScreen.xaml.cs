/*
 * Code-behind for the dashboard page. It builds the controls defined in XAML and binds the page to
 * its own view model. It also holds a static, settable action that other code can assign and
 * invoke.
 */
using ElveTro.Models;
using PrineRo;
using PrineRo.Components;
using PrineRo.Popup;
using OblaVo.ViewModels;
using System;
using System.Net.Http;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace PrineRo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class DashboardScreen : ContentPage
    {
        DashBoardViewModel _dashboardviewmodel = new DashBoardViewModel();

        public static Action CloseAppAction
        {
            get;
            set;
        }

        public DashboardScreen()
        {
            InitializeComponent();
            InitializeScreen();
        }

        private void InitializeScreen()
        {
            BindingContext = _dashboardviewmodel;
        }

        /// <summary>
        /// Builds a template that creates, for each item, a stack layout holding one image with a
        /// 5-unit right margin, with the image source bound to the item's ImagePath property.
        /// </summary>
        private static DataTemplate CreateImageItemTemplate()
        {
            return new DataTemplate(() =>
            {
                var image = new Image
                {
                    Margin = new Thickness(0, 0, 5, 0)
                };
                image.SetBinding(Image.SourceProperty, "ImagePath");

                var layout = new StackLayout();
                layout.Children.Add(image);
                return layout;
            });
        }
    }
}
