/*
 * Builds the FD/RD account detail page entirely in code. It lays out a header with a back button
 * and title, a summary card, a horizontally scrolling row of action buttons, a detail card of
 * caption/value rows, and a hidden share button. Most value labels bind to property paths on the
 * page's BindingContext. Others are created unbound and kept in fields, so their text must be set
 * from code. Small static helpers build each caption, value, row, wrapper and button so every row
 * is styled the same way.
 */
using OblaVo.Helpers;
using PrineRo.Components;

using System;
using System.Linq;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

using static Xamarin.Essentials.Permissions;

namespace OblaVo.Views.OtherServices.FD
{
  public partial class DetailedFDViewScreen : ContentPage
  {
    private ImageButton backbutton;
    private FinTypography title;
    private StackLayout Details;
    private FinTypography accnumber;
    private FinTypography cifid;
    private FinTypography accname;
    private Button downloadadv;
    private Button paybtn;
    /// <summary>
    /// These value labels have no binding path, so they stay empty until their text is assigned in
    /// code.
    /// </summary>
    private FinTypography depoday;
    private FinTypography depomonth;
    private FinTypography RateOfInterest;
    private FinTypography depositamt;
    private FinTypography Maturityamount;
    private FinTypography DisburseAmount;
    private FinTypography EMIAmount;
    private FinTypography overDueAmount;
    /// <summary>
    /// The joint-holder wrappers are kept in fields so their visibility can be changed after
    /// construction.
    /// </summary>
    private StackLayout join1;
    private StackLayout join2;
    private StackLayout join3;
    private Button sharebtn;

    /// <summary>
    /// Children are added in display order, and Content is assigned last, so the page shows nothing
    /// until the whole tree is built.
    /// </summary>
    private void InitializeComponent()
    {
      var pageLayout = new StackLayout();

      var headerLayout = new StackLayout
      {
        Padding = new Thickness(20, 0, 20, 0),
        BackgroundColor = ResourceColor("PrimaryColor"),
        HeightRequest = 55,
        IsVisible = true,
        Orientation = StackOrientation.Horizontal
      };

      backbutton = new ImageButton
      {
        BackgroundColor = Color.Transparent,
        HeightRequest = 25,
        Source = "backbutton.png",
        WidthRequest = 25
      };
      backbutton.Clicked += backbutton_Clicked;
      headerLayout.Children.Add(backbutton);

      title = new FinTypography
      {
        FontStyle = "h5",
        HorizontalOptions = LayoutOptions.CenterAndExpand,
        TranslationX = -5,
        VerticalOptions = LayoutOptions.CenterAndExpand
      };
      title.SetValue(FinTypography.TextProperty, "View FD/RD");
      title.SetValue(FinTypography.TextColorProperty, Color.White);
      headerLayout.Children.Add(title);
      pageLayout.Children.Add(headerLayout);

      Details = new StackLayout();

      // Summary card
      var summaryFrame = new Frame
      {
        Margin = new Thickness(10, 10, 10, 10),
        Padding = new Thickness(10),
        CornerRadius = 15
      };
      var summaryLayout = new StackLayout
      {
        HorizontalOptions = LayoutOptions.FillAndExpand,
        Orientation = StackOrientation.Vertical
      };

      accnumber = new FinTypography
      {
        FontStyle = "h5",
        HorizontalOptions = LayoutOptions.EndAndExpand,
        TextSize = 11
      };
      accnumber.SetBinding(FinTypography.TextProperty, "AccNo");
      summaryLayout.Children.Add(CreateSummaryRow(CreateSummaryCaption("Account No. "), accnumber));

      cifid = new FinTypography
      {
        FontStyle = "h5",
        HorizontalOptions = LayoutOptions.EndAndExpand,
        TextSize = 11
      };
      summaryLayout.Children.Add(CreateSummaryRow(CreateSummaryCaption("Customer ID "), cifid));

      accname = new FinTypography
      {
        FontColor = Color.Black,
        FontStyle = "h5",
        HorizontalOptions = LayoutOptions.EndAndExpand,
        TextAlignment = TextAlignment.End,
        TextSize = 11
      };
      var nameRow = CreateSummaryRow(CreateSummaryCaption("Account Holder Name."), accname);
      nameRow.Margin = new Thickness(0, 0, 0, 0);
      summaryLayout.Children.Add(nameRow);

      var balanceCaption = CreateSummaryCaption("Outstanding Balance");
      balanceCaption.HorizontalOptions = LayoutOptions.StartAndExpand;
      var balanceValue = new FinTypography
      {
        FontColor = Color.Black,
        FontStyle = "h5",
        HorizontalOptions = LayoutOptions.EndAndExpand,
        TextSize = 11
      };
      balanceValue.SetBinding(FinTypography.TextProperty, "principleIntAmt");
      var balanceRow = CreateSummaryRow(balanceCaption, balanceValue);
      balanceRow.Margin = new Thickness(0, 0, 0, 0);
      balanceRow.IsVisible = true;
      summaryLayout.Children.Add(balanceRow);

      summaryFrame.Content = summaryLayout;
      Details.Children.Add(summaryFrame);

      // Action buttons
      var actionsScroll = new Xamarin.Forms.ScrollView { Orientation = ScrollOrientation.Horizontal };
      var actionsLayout = new StackLayout { Orientation = StackOrientation.Horizontal };

      downloadadv = CreateActionButton("Download Advice", ResourceColor("White3"), sharebtn_Clicked);
      actionsLayout.Children.Add(downloadadv);

      paybtn = CreateActionButton("Pay RD", ResourceColor("White3"), paybtn_Clicked);
      paybtn.IsVisible = false;
      actionsLayout.Children.Add(paybtn);

      actionsLayout.Children.Add(CreateActionButton("Deposit Closure", Color.White, Button_Clicked));

      actionsScroll.Content = actionsLayout;
      Details.Children.Add(actionsScroll);

      // Detail card
      var detailsFrame = new Frame
      {
        Margin = new Thickness(10, 10, 10, 10),
        CornerRadius = 20,
        HasShadow = true
      };
      detailsFrame.SetValue(ShadowEffect.ColorProperty, Color.Black);
      detailsFrame.SetValue(ShadowEffect.RadiusProperty, 10d);

      var detailsLayout = new StackLayout { Spacing = 10 };

      var branchRow = CreateDetailRow("Branch Code: ", CreateDetailValue("BrchCd"));
      branchRow.IsVisible = false;
      detailsLayout.Children.Add(branchRow);

      var holderValue = CreateDetailValue("LongName");
      holderValue.TextSize = 12;
      var holderRow = CreateDetailRow("Account Holder Name: ", holderValue);
      holderRow.IsVisible = true;
      detailsLayout.Children.Add(holderRow);

      detailsLayout.Children.Add(CreateDetailRow("Outstanding Amount: ", CreateDetailValue("principleIntAmt")));

      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Account Type: ", CreateDetailValue("accountType"))));
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Account Product: ", CreateDetailValue("AccountProduct"))));
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Account Opening Date: ", CreateDetailValue("OpenDate"))));

      depoday = CreateDetailValue();
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Deposit Period: ", depoday), true));

      depomonth = CreateDetailValue();
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Deposit Period Months: ", depomonth), false));

      RateOfInterest = CreateDetailValue();
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Interest Rate: ", RateOfInterest)));

      depositamt = CreateDetailValue();
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Deposit Amount: ", depositamt), true));

      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Maturity Date: ", CreateDetailValue("MaturityDate")), true));

      Maturityamount = CreateDetailValue();
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Maturity Amount: ", Maturityamount), true));

      DisburseAmount = CreateDetailValue();
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Disbursed Amount: ", DisburseAmount), false, 170));

      EMIAmount = CreateDetailValue();
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Next EMI Amount: ", EMIAmount), false, 170));

      overDueAmount = CreateDetailValue();
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Overdue: ", overDueAmount), false, 170));

      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Status: ", CreateDetailValue("ReceiptStatus")), true));
      detailsLayout.Children.Add(WrapDetailRow(CreateDetailRow("Nominee: ", CreateDetailValue("Nominee")), false));

      join1 = WrapDetailRow(CreateDetailRow("Joint Holder Name1:", CreateDetailValue("JointHolder1")));
      detailsLayout.Children.Add(join1);

      join2 = WrapDetailRow(CreateDetailRow("Joint Holder Name2:", CreateDetailValue("JointHolder2")));
      detailsLayout.Children.Add(join2);

      join3 = WrapDetailRow(CreateDetailRow("Joint Holder Name3:", CreateDetailValue("JointHolder3")));
      detailsLayout.Children.Add(join3);

      detailsFrame.Content = detailsLayout;
      Details.Children.Add(detailsFrame);

      sharebtn = CreateActionButton("Share Details", ResourceColor("White3"), Button_Clicked_1);
      sharebtn.IsVisible = false;
      Details.Children.Add(sharebtn);

      pageLayout.Children.Add(Details);
      Content = pageLayout;
    }

    /// <summary>
    /// The resource indexer throws if the key is absent, and the cast fails if the resource is not
    /// a Color.
    /// </summary>
    private static Color ResourceColor(string key)
    {
      return (Color)Xamarin.Forms.Application.Current.Resources[key];
    }

    private static FinTypography CreateSummaryCaption(string text)
    {
      var caption = new FinTypography
      {
        FontColor = Color.Black,
        FontStyle = "BodySmall"
      };
      caption.SetValue(FinTypography.TextProperty, text);
      return caption;
    }

    private static StackLayout CreateSummaryRow(FinTypography caption, FinTypography value)
    {
      var row = new StackLayout { Orientation = StackOrientation.Horizontal };
      row.Children.Add(caption);
      row.Children.Add(value);
      return row;
    }

    /// <summary>
    /// A null path leaves the label unbound, which is how the field-held labels are created.
    /// </summary>
    private static FinTypography CreateDetailValue(string bindingPath = null)
    {
      var value = new FinTypography
      {
        FontColor = Color.Black,
        FontFamily = "Jost500",
        HorizontalOptions = LayoutOptions.EndAndExpand
      };
      if (bindingPath != null)
      {
        value.SetBinding(FinTypography.TextProperty, bindingPath);
      }
      return value;
    }

    private static StackLayout CreateDetailRow(string captionText, FinTypography value)
    {
      var caption = new FinTypography { FontStyle = "BodySmall" };
      caption.SetValue(FinTypography.TextProperty, captionText);

      var row = new StackLayout
      {
        HorizontalOptions = LayoutOptions.FillAndExpand,
        Orientation = StackOrientation.Horizontal
      };
      row.Children.Add(caption);
      row.Children.Add(value);
      return row;
    }

    /// <summary>
    /// Null arguments keep the StackLayout defaults; for example, (row, false, 170) hides the
    /// wrapper and sets its spacing to 170.
    /// </summary>
    private static StackLayout WrapDetailRow(View row, bool? isVisible = null, double? spacing = null)
    {
      var container = new StackLayout { Orientation = StackOrientation.Horizontal };
      if (isVisible.HasValue)
      {
        container.IsVisible = isVisible.Value;
      }
      if (spacing.HasValue)
      {
        container.Spacing = spacing.Value;
      }
      container.Children.Add(row);
      return container;
    }

    /// <summary>
    /// The 10-unit right margin separates adjacent buttons in the horizontal scroll row.
    /// </summary>
    private static Button CreateActionButton(string text, Color textColor, EventHandler clicked)
    {
      var button = new Button
      {
        Margin = new Thickness(0, 0, 10, 0),
        BackgroundColor = ResourceColor("SecondaryColor"),
        BorderColor = ResourceColor("SecondaryColor"),
        CornerRadius = 60,
        FontAttributes = FontAttributes.Bold,
        FontSize = 11,
        HeightRequest = 35,
        HorizontalOptions = LayoutOptions.EndAndExpand,
        Text = text,
        TextColor = textColor,
        WidthRequest = 150
      };
      button.Clicked += clicked;
      return button;
    }
  }
}
