/*
 * Shows the billers for the category picked on BbpsDetailsScreen, lets the user filter them by
 * name prefix, and returns the tapped name through a static field before popping the page.
 * OnAppearing sets BillPaymentScreen.Flag to "true", resolves the category id, loads billers
 * through the view model and binds them. OnDisappearing resets the flag to "false".
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Acr.UserDialogs;
using PrineRo.Views.OtherServices;
using OblaVo.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.BBPS;

[XamlCompilation(XamlCompilationOptions.Compile)]
public partial class BillerNameScreen : ContentPage
{
    /// <summary>
    /// Set to the tapped row's string just before the page pops, so the calling page can read the
    /// choice.
    /// </summary>
    public static string BillerNamevalue;

    /// <summary>
    /// Holds the category id resolved in OnAppearing.
    /// </summary>
    public static string idNo;

    private BBPSViewModel bbpsvm = new BBPSViewModel();

    private LoaderViewModel lovm = new LoaderViewModel();

    public BillerNameScreen()
    {
        InitializeComponent();
        InitializeScreen();
        billernamelist.ItemTapped += Complaintlist_ItemTapped;
        Search_Bene.TextChanged += Search_Bene_TextChanged;
    }

    private void Search_Bene_TextChanged(object sender, TextChangedEventArgs e)
    {
        if (!string.IsNullOrEmpty(Search_Bene.Text))
        {
            billernamelist.ItemsSource = null;
            // Case-insensitive prefix match: typing "ab" keeps "Abc Power" but not "Tabc". Setting
            // ItemsSource to null first forces a rebind.
            billernamelist.ItemsSource = BBPSViewModel.Billername.Where((string x) => x.ToUpper().StartsWith(e.NewTextValue.ToUpper()));
        }
        else
        {
            billernamelist.ItemsSource = null;
            billernamelist.ItemsSource = BBPSViewModel.Billername;
        }
    }

    protected override void OnDisappearing()
    {
        base.OnDisappearing();
        BillPaymentScreen.Flag = "false";
    }

    private void Complaintlist_ItemTapped(object sender, ItemTappedEventArgs e)
    {
        BillerNamevalue = e.Item as string;
        base.Navigation.PopAsync();
    }

    private void InitializeScreen()
    {
    }

    protected override async void OnAppearing()
    {
        base.OnAppearing();
        try
        {
            string category_id = BbpsDetailsScreen.category;
            BillPaymentScreen.Flag = "true";
            string text = bbpsvm.GetBillerCategoryId(category_id);
            idNo = text;
            await bbpsvm.GetBillerByCategory(text, "");
            billernamelist.ItemsSource = bbpsvm.Biller_Name_Data.ToList();
            UserDialogs.Instance.HideLoading();
        }
        catch (Exception ex)
        {
            UserDialogs.Instance.HideLoading();
            // Any exception only hides the loader; the list keeps its previous source.
            ex.ToString();
        }
    }

    private async void backbutton_Clicked(object sender, EventArgs e)
    {
        await base.Navigation.PopAsync();
    }
}
