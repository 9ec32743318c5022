/*
 * Shows a fetched bill's details on a Xamarin.Forms page. The constructor stores its two string
 * arguments in static fields, creates a view model as the binding context, and then fills the
 * labels once by calling DisplayAllData. DisplayAllData reads only static members of
 * BBPSViewModel: six fixed header fields, then three banks of label pairs holding up to five
 * customer parameters, six bill detail entries and ten additional-info entries. For each bank it
 * shows as many pairs as the matching count says, and it hides and blanks the rest. That shared
 * static state must be filled before this page is constructed, and each list must hold at least as
 * many items as its count. The labels are set once, at construction, and this code does not
 * refresh them if the statics change afterwards.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using OblaVo.ViewModels;
using OblaVo.Helpers;
using Acr.UserDialogs;
using System.Threading.Tasks;
using ElveTro.Models;
using PrineRo.Crypto;
using System.Net.Http;
using Newtonsoft.Json;

namespace OblaVo.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class BillResponce : ContentPage
    {
        /// <summary>
        /// Set from the constructor's billerName each time a page is built. Because it is static,
        /// every instance and any other code that reads it sees the value from the most recently
        /// constructed page.
        /// </summary>
        public static string BillerNameStatic;
        /// <summary>
        /// Holds the billAmtEnaDisFlag argument as shared static state. Like BillerNameStatic, it
        /// is overwritten by each construction, so it always reflects the latest page that was
        /// created.
        /// </summary>
        public static string billAmtEnaDisFlagStatic;

        /// <summary>
        /// Takes the biller name and the amount flag as plain strings and stores them statically.
        /// It then fills every label before returning. Either argument may be null, and it is
        /// stored as it is.
        /// </summary>
        public BillResponce(string billerName, string billAmtEnaDisFlag)
        {
            // Must run first: it builds the XAML tree and assigns the named label fields such as
            // CustomerName, Text1 and additval10. Those fields stay null until this call, so
            // calling DisplayAllData before it would throw a NullReferenceException.
            InitializeComponent();
            // This is a static assignment, so a second page replaces the first page's values
            // instead of keeping its own copy.
            BillerNameStatic = billerName;
            // The flag is stored untouched; nothing here parses, validates or reads it back.
            billAmtEnaDisFlagStatic = billAmtEnaDisFlag;
            // A new view model becomes the page's binding source for any XAML bindings. The code
            // below does not read this instance. It reads static members through the BBPSViewModel
            // type, so the values shown are the shared state as it stands once this line has run.
            BindingContext = new BBPSViewModel();
            // DisplayAllData contains no await, so it runs to completion synchronously inside this
            // call, and all labels are filled before the constructor returns. The returned task is
            // discarded with _. Any exception raised inside it, for example an out-of-range index
            // on a short list, is stored in that task instead of propagating out of the
            // constructor, and assignments after the failing line do not happen.
            _ = DisplayAllData();
        }

        /// <summary>
        /// Copies the bill header fields, then fills three banks of label pairs. Each bank uses an
        /// if/else-if chain on a count from BBPSViewModel. For count n, it makes pairs 1 to n
        /// visible, fills pair k from list element k-1, and hides and empties pairs n+1 upward. The
        /// lists are indexed directly, so each must hold at least as many items as the matched
        /// branch reads.
        /// </summary>
        async Task DisplayAllData()
        {
            // The six header labels are filled unconditionally, whatever the counts below say.
            // Each takes its static string as it is, and a null value is passed straight to the
            // label.
            CustomerName.Text = BBPSViewModel.customername;
            // No date parsing or formatting happens here, so bill number, period and dates appear
            // in whatever format the view model holds.
            BillNumber.Text = BBPSViewModel.billnumber;
            Billperiod.Text = BBPSViewModel.billperiod;
            BillDate.Text = BBPSViewModel.billdate;
            BillDueDate.Text = BBPSViewModel.bilduedt;
            // Billamount takes billamountOndate as a string. This code neither parses nor formats
            // it, so the amount is shown exactly as stored.
            Billamount.Text = BBPSViewModel.billamountOndate;

            // The customer parameter bank has five Text/value pairs fed from authlist, with
            // parameter_name as the label and value as the content. Only counts 1 to 5 match a
            // branch. For 0, a negative count or anything above 5, no branch runs, and the ten
            // labels keep whatever visibility and text the XAML gave them.
            if (BBPSViewModel.customerparamsCount == 1)
            {
                // Count 1: only pair 1 is visible. Pairs 2 to 5 are hidden here and given empty
                // text a few lines down.
                Text1.IsVisible = true;
                value1.IsVisible = true;
                Text2.IsVisible = false;
                value2.IsVisible = false;
                Text3.IsVisible = false;
                value3.IsVisible = false;
                Text4.IsVisible = false;
                value4.IsVisible = false;
                Text5.IsVisible = false;
                value5.IsVisible = false;

                // authlist entries map by position: element 0 goes to pair 1, element 1 to pair 2,
                // and so on. The list's order therefore decides the order on screen.
                Text1.Text = BBPSViewModel.authlist[0].parameter_name;
                value1.Text = BBPSViewModel.authlist[0].value;

                // Hidden pairs are also set to empty strings, so none of them keeps text from the
                // XAML, even if its visibility is turned back on later.
                Text2.Text = "";
                value2.Text = "";
                Text3.Text = "";
                value3.Text = "";
                Text4.Text = "";
                value4.Text = "";
                Text5.Text = "";
                value5.Text = "";
            }
            else if (BBPSViewModel.customerparamsCount == 2)
            {
                // Count 2: pairs 1 and 2 are shown from authlist[0] and authlist[1], and pairs 3
                // to 5 are hidden and emptied. authlist must hold at least two entries for this
                // branch.
                Text1.IsVisible = true;
                value1.IsVisible = true;
                Text2.IsVisible = true;
                value2.IsVisible = true;
                Text3.IsVisible = false;
                value3.IsVisible = false;
                Text4.IsVisible = false;
                value4.IsVisible = false;
                Text5.IsVisible = false;
                value5.IsVisible = false;

                // If authlist held only one entry while the count said 2, reading index 1 would
                // throw an out-of-range exception, and every label assignment after it would be
                // skipped.
                Text1.Text = BBPSViewModel.authlist[0].parameter_name;
                value1.Text = BBPSViewModel.authlist[0].value;
                Text2.Text = BBPSViewModel.authlist[1].parameter_name;
                value2.Text = BBPSViewModel.authlist[1].value;

                Text3.Text = "";
                value3.Text = "";
                Text4.Text = "";
                value4.Text = "";
                Text5.Text = "";
                value5.Text = "";
            }
            else if (BBPSViewModel.customerparamsCount == 3)
            {
                // Count 3, traced: Text1 to Text3 and value1 to value3 become visible and read
                // authlist[0], [1] and [2]. Text4, Text5 and their value labels are hidden and set
                // to empty strings.
                Text1.IsVisible = true;
                value1.IsVisible = true;
                Text2.IsVisible = true;
                value2.IsVisible = true;
                Text3.IsVisible = true;
                value3.IsVisible = true;
                Text4.IsVisible = false;
                value4.IsVisible = false;
                Text5.IsVisible = false;
                value5.IsVisible = false;

                Text1.Text = BBPSViewModel.authlist[0].parameter_name;
                value1.Text = BBPSViewModel.authlist[0].value;
                Text2.Text = BBPSViewModel.authlist[1].parameter_name;
                value2.Text = BBPSViewModel.authlist[1].value;
                Text3.Text = BBPSViewModel.authlist[2].parameter_name;
                value3.Text = BBPSViewModel.authlist[2].value;

                Text4.Text = "";
                value4.Text = "";
                Text5.Text = "";
                value5.Text = "";
            }
            else if (BBPSViewModel.customerparamsCount == 4)
            {
                // Count 4: only pair 5 stays hidden and blank, and authlist[3] is the highest
                // index read.
                Text1.IsVisible = true;
                value1.IsVisible = true;
                Text2.IsVisible = true;
                value2.IsVisible = true;
                Text3.IsVisible = true;
                value3.IsVisible = true;
                Text4.IsVisible = true;
                value4.IsVisible = true;
                Text5.IsVisible = false;
                value5.IsVisible = false;

                Text1.Text = BBPSViewModel.authlist[0].parameter_name;
                value1.Text = BBPSViewModel.authlist[0].value;
                Text2.Text = BBPSViewModel.authlist[1].parameter_name;
                value2.Text = BBPSViewModel.authlist[1].value;
                Text3.Text = BBPSViewModel.authlist[2].parameter_name;
                value3.Text = BBPSViewModel.authlist[2].value;
                Text4.Text = BBPSViewModel.authlist[3].parameter_name;
                value4.Text = BBPSViewModel.authlist[3].value;

                Text5.Text = "";
                value5.Text = "";
            }
            else if (BBPSViewModel.customerparamsCount == 5)
            {
                // Count 5 fills every pair in the bank, reading authlist[0] through authlist[4],
                // so nothing is blanked. There is no sixth pair, so a larger count falls through
                // all branches as described above.
                Text1.IsVisible = true;
                value1.IsVisible = true;
                Text2.IsVisible = true;
                value2.IsVisible = true;
                Text3.IsVisible = true;
                value3.IsVisible = true;
                Text4.IsVisible = true;
                value4.IsVisible = true;
                Text5.IsVisible = true;
                value5.IsVisible = true;

                // The five pairs follow the same positional mapping as the smaller counts, with
                // pair 5 reading authlist[4].
                Text1.Text = BBPSViewModel.authlist[0].parameter_name;
                value1.Text = BBPSViewModel.authlist[0].value;
                Text2.Text = BBPSViewModel.authlist[1].parameter_name;
                value2.Text = BBPSViewModel.authlist[1].value;
                Text3.Text = BBPSViewModel.authlist[2].parameter_name;
                value3.Text = BBPSViewModel.authlist[2].value;
                Text4.Text = BBPSViewModel.authlist[3].parameter_name;
                value4.Text = BBPSViewModel.authlist[3].value;
                Text5.Text = BBPSViewModel.authlist[4].parameter_name;
                value5.Text = BBPSViewModel.authlist[4].value;
            }
    
            // The bill detail bank has six amountparam/amountval pairs fed from billDetailss.
            // Counts 1 to 6 show exactly that many pairs. Any count above 6 shows the first six,
            // and the rest have no label. A count of 0 or below matches nothing and leaves the
            // twelve labels as the XAML set them.
            if (BBPSViewModel.billerdetailsCount == 1)
            {
                // Count 1: only pair 1 is visible, from billDetailss[0]. Pairs 2 to 6 are hidden
                // here and blanked just below.
                amountparam1.IsVisible = true;
                amountval1.IsVisible = true;
                amountparam2.IsVisible = false;
                amountval2.IsVisible = false;
                amountparam3.IsVisible = false;
                amountval3.IsVisible = false;
                amountparam4.IsVisible = false;
                amountval4.IsVisible = false;
                amountparam5.IsVisible = false;
                amountval5.IsVisible = false;
                amountparam6.IsVisible = false;
                amountval6.IsVisible = false;

                // billDetailss items are read through Name and Value, whereas authlist and addInfo
                // items are read through parameter_name and value.
                amountparam1.Text = BBPSViewModel.billDetailss[0].Name;
                amountval1.Text = BBPSViewModel.billDetailss[0].Value;

                // Emptying the five hidden pairs overwrites any text the XAML placed in them.
                amountparam2.Text = "";
                amountval2.Text = "";
                amountparam3.Text = "";
                amountval3.Text = "";
                amountparam4.Text = "";
                amountval4.Text = "";
                amountparam5.Text = "";
                amountval5.Text = "";
                amountparam6.Text = "";
                amountval6.Text = "";
            }
            else if (BBPSViewModel.billerdetailsCount == 2)
            {
                // Count 2: pairs 1 and 2 read billDetailss[0] and billDetailss[1], and pairs 3 to
                // 6 are hidden and blanked.
                amountparam1.IsVisible = true;
                amountval1.IsVisible = true;
                amountparam2.IsVisible = true;
                amountval2.IsVisible = true;
                amountparam3.IsVisible = false;
                amountval3.IsVisible = false;
                amountparam4.IsVisible = false;
                amountval4.IsVisible = false;
                amountparam5.IsVisible = false;
                amountval5.IsVisible = false;
                amountparam6.IsVisible = false;
                amountval6.IsVisible = false;

                // Pair order follows list order, so billDetailss[1] always lands in amountparam2
                // and amountval2.
                amountparam1.Text = BBPSViewModel.billDetailss[0].Name;
                amountval1.Text = BBPSViewModel.billDetailss[0].Value;
                amountparam2.Text = BBPSViewModel.billDetailss[1].Name;
                amountval2.Text = BBPSViewModel.billDetailss[1].Value;

                amountparam3.Text = "";
                amountval3.Text = "";
                amountparam4.Text = "";
                amountval4.Text = "";
                amountparam5.Text = "";
                amountval5.Text = "";
                amountparam6.Text = "";
                amountval6.Text = "";
            }
            else if (BBPSViewModel.billerdetailsCount == 3)
            {
                // Count 3: pairs 1 to 3 are shown, and pairs 4 to 6 are hidden and emptied, so
                // half the bank is in use.
                amountparam1.IsVisible = true;
                amountval1.IsVisible = true;
                amountparam2.IsVisible = true;
                amountval2.IsVisible = true;
                amountparam3.IsVisible = true;
                amountval3.IsVisible = true;
                amountparam4.IsVisible = false;
                amountval4.IsVisible = false;
                amountparam5.IsVisible = false;
                amountval5.IsVisible = false;
                amountparam6.IsVisible = false;
                amountval6.IsVisible = false;

                // billDetailss must hold at least three items here, because index 2 is read
                // directly.
                amountparam1.Text = BBPSViewModel.billDetailss[0].Name;
                amountval1.Text = BBPSViewModel.billDetailss[0].Value;
                amountparam2.Text = BBPSViewModel.billDetailss[1].Name;
                amountval2.Text = BBPSViewModel.billDetailss[1].Value;
                amountparam3.Text = BBPSViewModel.billDetailss[2].Name;
                amountval3.Text = BBPSViewModel.billDetailss[2].Value;

                amountparam4.Text = "";
                amountval4.Text = "";
                amountparam5.Text = "";
                amountval5.Text = "";
                amountparam6.Text = "";
                amountval6.Text = "";
            }
            else if (BBPSViewModel.billerdetailsCount == 4)
            {
                // Count 4: billDetailss[3] is the highest index read, and pairs 5 and 6 are hidden
                // and blank.
                amountparam1.IsVisible = true;
                amountval1.IsVisible = true;
                amountparam2.IsVisible = true;
                amountval2.IsVisible = true;
                amountparam3.IsVisible = true;
                amountval3.IsVisible = true;
                amountparam4.IsVisible = true;
                amountval4.IsVisible = true;
                amountparam5.IsVisible = false;
                amountval5.IsVisible = false;
                amountparam6.IsVisible = false;
                amountval6.IsVisible = false;

                amountparam1.Text = BBPSViewModel.billDetailss[0].Name;
                amountval1.Text = BBPSViewModel.billDetailss[0].Value;
                amountparam2.Text = BBPSViewModel.billDetailss[1].Name;
                amountval2.Text = BBPSViewModel.billDetailss[1].Value;
                amountparam3.Text = BBPSViewModel.billDetailss[2].Name;
                amountval3.Text = BBPSViewModel.billDetailss[2].Value;
                amountparam4.Text = BBPSViewModel.billDetailss[3].Name;
                amountval4.Text = BBPSViewModel.billDetailss[3].Value;

                amountparam5.Text = "";
                amountval5.Text = "";
                amountparam6.Text = "";
                amountval6.Text = "";
            }
            else if (BBPSViewModel.billerdetailsCount == 5)
            {
                // Count 5: only pair 6 is left hidden and given empty text.
                amountparam1.IsVisible = true;
                amountval1.IsVisible = true;
                amountparam2.IsVisible = true;
                amountval2.IsVisible = true;
                amountparam3.IsVisible = true;
                amountval3.IsVisible = true;
                amountparam4.IsVisible = true;
                amountval4.IsVisible = true;
                amountparam5.IsVisible = true;
                amountval5.IsVisible = true;
                amountparam6.IsVisible = false;
                amountval6.IsVisible = false;

                amountparam1.Text = BBPSViewModel.billDetailss[0].Name;
                amountval1.Text = BBPSViewModel.billDetailss[0].Value;
                amountparam2.Text = BBPSViewModel.billDetailss[1].Name;
                amountval2.Text = BBPSViewModel.billDetailss[1].Value;
                amountparam3.Text = BBPSViewModel.billDetailss[2].Name;
                amountval3.Text = BBPSViewModel.billDetailss[2].Value;
                amountparam4.Text = BBPSViewModel.billDetailss[3].Name;
                amountval4.Text = BBPSViewModel.billDetailss[3].Value;
                amountparam5.Text = BBPSViewModel.billDetailss[4].Name;
                amountval5.Text = BBPSViewModel.billDetailss[4].Value;

                amountparam6.Text = "";
                amountval6.Text = "";
            }
            else if (BBPSViewModel.billerdetailsCount == 6)
            {
                // Count 6 uses the whole bank, reading billDetailss[0] through billDetailss[5], so
                // nothing is hidden or blanked.
                amountparam1.IsVisible = true;
                amountval1.IsVisible = true;
                amountparam2.IsVisible = true;
                amountval2.IsVisible = true;
                amountparam3.IsVisible = true;
                amountval3.IsVisible = true;
                amountparam4.IsVisible = true;
                amountval4.IsVisible = true;
                amountparam5.IsVisible = true;
                amountval5.IsVisible = true;
                amountparam6.IsVisible = true;
                amountval6.IsVisible = true;

                amountparam1.Text = BBPSViewModel.billDetailss[0].Name;
                amountval1.Text = BBPSViewModel.billDetailss[0].Value;
                amountparam2.Text = BBPSViewModel.billDetailss[1].Name;
                amountval2.Text = BBPSViewModel.billDetailss[1].Value;
                amountparam3.Text = BBPSViewModel.billDetailss[2].Name;
                amountval3.Text = BBPSViewModel.billDetailss[2].Value;
                amountparam4.Text = BBPSViewModel.billDetailss[3].Name;
                amountval4.Text = BBPSViewModel.billDetailss[3].Value;
                amountparam5.Text = BBPSViewModel.billDetailss[4].Name;
                amountval5.Text = BBPSViewModel.billDetailss[4].Value;
                amountparam6.Text = BBPSViewModel.billDetailss[5].Name;
                amountval6.Text = BBPSViewModel.billDetailss[5].Value;
            }
            else if (BBPSViewModel.billerdetailsCount > 6)
            {
                // Counts above 6 behave exactly like 6. With 9 details, for example, entries 0 to
                // 5 are shown, while entries 6, 7 and 8 have no label and never reach the screen.
                // The list must still hold at least six items.
                amountparam1.IsVisible = true;
                amountval1.IsVisible = true;
                amountparam2.IsVisible = true;
                amountval2.IsVisible = true;
                amountparam3.IsVisible = true;
                amountval3.IsVisible = true;
                amountparam4.IsVisible = true;
                amountval4.IsVisible = true;
                amountparam5.IsVisible = true;
                amountval5.IsVisible = true;
                amountparam6.IsVisible = true;
                amountval6.IsVisible = true;
                // As in the count-6 branch, no empty strings are assigned, because every pair in
                // the bank receives a value.
                amountparam1.Text = BBPSViewModel.billDetailss[0].Name;
                amountval1.Text = BBPSViewModel.billDetailss[0].Value;
                amountparam2.Text = BBPSViewModel.billDetailss[1].Name;
                amountval2.Text = BBPSViewModel.billDetailss[1].Value;
                amountparam3.Text = BBPSViewModel.billDetailss[2].Name;
                amountval3.Text = BBPSViewModel.billDetailss[2].Value;
                amountparam4.Text = BBPSViewModel.billDetailss[3].Name;
                amountval4.Text = BBPSViewModel.billDetailss[3].Value;
                amountparam5.Text = BBPSViewModel.billDetailss[4].Name;
                amountval5.Text = BBPSViewModel.billDetailss[4].Value;
                amountparam6.Text = BBPSViewModel.billDetailss[5].Name;
                amountval6.Text = BBPSViewModel.billDetailss[5].Value;
            }

            ///additional info fields displaying part

            if (BBPSViewModel.addinfoCount == 1)
            {
                // The additional-info bank has ten additparam/additval pairs fed from addInfo,
                // using parameter_name and value. Each count from 1 to 10 has its own branch, and
                // counts above 10 show the first ten. A count of 0 or below leaves all twenty
                // labels as the XAML set them. Count 1 shows pair 1 only and hides pairs 2 to 10.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = false;
                additval2.IsVisible = false;
                additparam3.IsVisible = false;
                additval3.IsVisible = false;
                additparam4.IsVisible = false;
                additval4.IsVisible = false;
                additparam5.IsVisible = false;
                additval5.IsVisible = false;
                additparam6.IsVisible = false;
                additval6.IsVisible = false;
                additparam7.IsVisible = false;
                additval7.IsVisible = false;
                additparam8.IsVisible = false;
                additval8.IsVisible = false;
                additparam9.IsVisible = false;
                additval9.IsVisible = false;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                // addInfo[0] feeds pair 1. addInfo must hold at least one element here, or this
                // line throws and the blanking below is skipped.
                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                // Pairs 2 to 10 receive empty strings, so the hidden rows hold no leftover text
                // from the XAML.
                additparam2.Text = "";
                additval2.Text = "";
                additparam3.Text = "";
                additval3.Text = "";
                additparam4.Text = "";
                additval4.Text = "";
                additparam5.Text = "";
                additval5.Text = "";
                additparam6.Text = "";
                additval6.Text = "";
                additparam7.Text = "";
                additval7.Text = "";
                additparam8.Text = "";
                additval8.Text = "";
                additparam9.Text = "";
                additval9.Text = "";
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 2)
            {
                // Count 2: pairs 1 and 2 are shown from addInfo[0] and addInfo[1], and the other
                // eight pairs are hidden and blanked.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = false;
                additval3.IsVisible = false;
                additparam4.IsVisible = false;
                additval4.IsVisible = false;
                additparam5.IsVisible = false;
                additval5.IsVisible = false;
                additparam6.IsVisible = false;
                additval6.IsVisible = false;
                additparam7.IsVisible = false;
                additval7.IsVisible = false;
                additparam8.IsVisible = false;
                additval8.IsVisible = false;
                additparam9.IsVisible = false;
                additval9.IsVisible = false;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                // Positional mapping again: addInfo[k] always goes to pair k+1.
                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = "";
                additval3.Text = "";
                additparam4.Text = "";
                additval4.Text = "";
                additparam5.Text = "";
                additval5.Text = "";
                additparam6.Text = "";
                additval6.Text = "";
                additparam7.Text = "";
                additval7.Text = "";
                additparam8.Text = "";
                additval8.Text = "";
                additparam9.Text = "";
                additval9.Text = "";
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 3)
            {
                // Count 3: addInfo[0] to addInfo[2] fill pairs 1 to 3, and pairs 4 to 10 are
                // hidden and empty.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = false;
                additval4.IsVisible = false;
                additparam5.IsVisible = false;
                additval5.IsVisible = false;
                additparam6.IsVisible = false;
                additval6.IsVisible = false;
                additparam7.IsVisible = false;
                additval7.IsVisible = false;
                additparam8.IsVisible = false;
                additval8.IsVisible = false;
                additparam9.IsVisible = false;
                additval9.IsVisible = false;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = "";
                additval4.Text = "";
                additparam5.Text = "";
                additval5.Text = "";
                additparam6.Text = "";
                additval6.Text = "";
                additparam7.Text = "";
                additval7.Text = "";
                additparam8.Text = "";
                additval8.Text = "";
                additparam9.Text = "";
                additval9.Text = "";
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 4)
            {
                // Count 4: pairs 1 to 4 are visible, and the six pairs from 5 to 10 are hidden and
                // emptied.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = true;
                additval4.IsVisible = true;
                additparam5.IsVisible = false;
                additval5.IsVisible = false;
                additparam6.IsVisible = false;
                additval6.IsVisible = false;
                additparam7.IsVisible = false;
                additval7.IsVisible = false;
                additparam8.IsVisible = false;
                additval8.IsVisible = false;
                additparam9.IsVisible = false;
                additval9.IsVisible = false;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = BBPSViewModel.addInfo[3].parameter_name;
                additval4.Text = BBPSViewModel.addInfo[3].value;
                additparam5.Text = "";
                additval5.Text = "";
                additparam6.Text = "";
                additval6.Text = "";
                additparam7.Text = "";
                additval7.Text = "";
                additparam8.Text = "";
                additval8.Text = "";
                additparam9.Text = "";
                additval9.Text = "";
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 5)
            {
                // Count 5: exactly half the bank is in use, and pairs 6 to 10 are hidden and
                // blank.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = true;
                additval4.IsVisible = true;
                additparam5.IsVisible = true;
                additval5.IsVisible = true;
                additparam6.IsVisible = false;
                additval6.IsVisible = false;
                additparam7.IsVisible = false;
                additval7.IsVisible = false;
                additparam8.IsVisible = false;
                additval8.IsVisible = false;
                additparam9.IsVisible = false;
                additval9.IsVisible = false;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = BBPSViewModel.addInfo[3].parameter_name;
                additval4.Text = BBPSViewModel.addInfo[3].value;
                additparam5.Text = BBPSViewModel.addInfo[4].parameter_name;
                additval5.Text = BBPSViewModel.addInfo[4].value;
                additparam6.Text = "";
                additval6.Text = "";
                additparam7.Text = "";
                additval7.Text = "";
                additparam8.Text = "";
                additval8.Text = "";
                additparam9.Text = "";
                additval9.Text = "";
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 6)
            {
                // Count 6: pairs 1 to 6 come from addInfo[0] to addInfo[5], and pairs 7 to 10 are
                // hidden and empty.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = true;
                additval4.IsVisible = true;
                additparam5.IsVisible = true;
                additval5.IsVisible = true;
                additparam6.IsVisible = true;
                additval6.IsVisible = true;
                additparam7.IsVisible = false;
                additval7.IsVisible = false;
                additparam8.IsVisible = false;
                additval8.IsVisible = false;
                additparam9.IsVisible = false;
                additval9.IsVisible = false;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = BBPSViewModel.addInfo[3].parameter_name;
                additval4.Text = BBPSViewModel.addInfo[3].value;
                additparam5.Text = BBPSViewModel.addInfo[4].parameter_name;
                additval5.Text = BBPSViewModel.addInfo[4].value;
                additparam6.Text = BBPSViewModel.addInfo[5].parameter_name;
                additval6.Text = BBPSViewModel.addInfo[5].value;
                additparam7.Text = "";
                additval7.Text = "";
                additparam8.Text = "";
                additval8.Text = "";
                additparam9.Text = "";
                additval9.Text = "";
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 7)
            {
                // Count 7: addInfo[6] is the highest index read, and pairs 8 to 10 are hidden and
                // blank.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = true;
                additval4.IsVisible = true;
                additparam5.IsVisible = true;
                additval5.IsVisible = true;
                additparam6.IsVisible = true;
                additval6.IsVisible = true;
                additparam7.IsVisible = true;
                additval7.IsVisible = true;
                additparam8.IsVisible = false;
                additval8.IsVisible = false;
                additparam9.IsVisible = false;
                additval9.IsVisible = false;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = BBPSViewModel.addInfo[3].parameter_name;
                additval4.Text = BBPSViewModel.addInfo[3].value;
                additparam5.Text = BBPSViewModel.addInfo[4].parameter_name;
                additval5.Text = BBPSViewModel.addInfo[4].value;
                additparam6.Text = BBPSViewModel.addInfo[5].parameter_name;
                additval6.Text = BBPSViewModel.addInfo[5].value;
                additparam7.Text = BBPSViewModel.addInfo[6].parameter_name;
                additval7.Text = BBPSViewModel.addInfo[6].value;
                additparam8.Text = "";
                additval8.Text = "";
                additparam9.Text = "";
                additval9.Text = "";
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 8)
            {
                // Count 8: only pairs 9 and 10 stay hidden and receive empty text.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = true;
                additval4.IsVisible = true;
                additparam5.IsVisible = true;
                additval5.IsVisible = true;
                additparam6.IsVisible = true;
                additval6.IsVisible = true;
                additparam7.IsVisible = true;
                additval7.IsVisible = true;
                additparam8.IsVisible = true;
                additval8.IsVisible = true;
                additparam9.IsVisible = false;
                additval9.IsVisible = false;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = BBPSViewModel.addInfo[3].parameter_name;
                additval4.Text = BBPSViewModel.addInfo[3].value;
                additparam5.Text = BBPSViewModel.addInfo[4].parameter_name;
                additval5.Text = BBPSViewModel.addInfo[4].value;
                additparam6.Text = BBPSViewModel.addInfo[5].parameter_name;
                additval6.Text = BBPSViewModel.addInfo[5].value;
                additparam7.Text = BBPSViewModel.addInfo[6].parameter_name;
                additval7.Text = BBPSViewModel.addInfo[6].value;
                additparam8.Text = BBPSViewModel.addInfo[7].parameter_name;
                additval8.Text = BBPSViewModel.addInfo[7].value;
                additparam9.Text = "";
                additval9.Text = "";
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 9)
            {
                // Count 9: every pair except pair 10 is shown. addInfo must hold at least nine
                // entries, because index 8 is read directly.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = true;
                additval4.IsVisible = true;
                additparam5.IsVisible = true;
                additval5.IsVisible = true;
                additparam6.IsVisible = true;
                additval6.IsVisible = true;
                additparam7.IsVisible = true;
                additval7.IsVisible = true;
                additparam8.IsVisible = true;
                additval8.IsVisible = true;
                additparam9.IsVisible = true;
                additval9.IsVisible = true;
                additparam10.IsVisible = false;
                additval10.IsVisible = false;

                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = BBPSViewModel.addInfo[3].parameter_name;
                additval4.Text = BBPSViewModel.addInfo[3].value;
                additparam5.Text = BBPSViewModel.addInfo[4].parameter_name;
                additval5.Text = BBPSViewModel.addInfo[4].value;
                additparam6.Text = BBPSViewModel.addInfo[5].parameter_name;
                additval6.Text = BBPSViewModel.addInfo[5].value;
                additparam7.Text = BBPSViewModel.addInfo[6].parameter_name;
                additval7.Text = BBPSViewModel.addInfo[6].value;
                additparam8.Text = BBPSViewModel.addInfo[7].parameter_name;
                additval8.Text = BBPSViewModel.addInfo[7].value;
                additparam9.Text = BBPSViewModel.addInfo[8].parameter_name;
                additval9.Text = BBPSViewModel.addInfo[8].value;
                additparam10.Text = "";
                additval10.Text = "";
            }

            else if (BBPSViewModel.addinfoCount == 10)
            {
                // Count 10 fills the whole bank from addInfo[0] through addInfo[9], so nothing is
                // hidden or blanked.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = true;
                additval4.IsVisible = true;
                additparam5.IsVisible = true;
                additval5.IsVisible = true;
                additparam6.IsVisible = true;
                additval6.IsVisible = true;
                additparam7.IsVisible = true;
                additval7.IsVisible = true;
                additparam8.IsVisible = true;
                additval8.IsVisible = true;
                additparam9.IsVisible = true;
                additval9.IsVisible = true;
                additparam10.IsVisible = true;
                additval10.IsVisible = true;

                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = BBPSViewModel.addInfo[3].parameter_name;
                additval4.Text = BBPSViewModel.addInfo[3].value;
                additparam5.Text = BBPSViewModel.addInfo[4].parameter_name;
                additval5.Text = BBPSViewModel.addInfo[4].value;
                additparam6.Text = BBPSViewModel.addInfo[5].parameter_name;
                additval6.Text = BBPSViewModel.addInfo[5].value;
                additparam7.Text = BBPSViewModel.addInfo[6].parameter_name;
                additval7.Text = BBPSViewModel.addInfo[6].value;
                additparam8.Text = BBPSViewModel.addInfo[7].parameter_name;
                additval8.Text = BBPSViewModel.addInfo[7].value;
                additparam9.Text = BBPSViewModel.addInfo[8].parameter_name;
                additval9.Text = BBPSViewModel.addInfo[8].value;
                additparam10.Text = BBPSViewModel.addInfo[9].parameter_name;
                additval10.Text = BBPSViewModel.addInfo[9].value;
            }

            else if (BBPSViewModel.addinfoCount > 10)
            {
                // Counts above 10 are handled like 10. With 12 entries, addInfo[0] to addInfo[9]
                // are shown, while addInfo[10] and addInfo[11] have no label. Like the last branch
                // of the bill detail bank, this branch sets no empty strings, because every pair
                // is filled.
                additparam1.IsVisible = true;
                additval1.IsVisible = true;
                additparam2.IsVisible = true;
                additval2.IsVisible = true;
                additparam3.IsVisible = true;
                additval3.IsVisible = true;
                additparam4.IsVisible = true;
                additval4.IsVisible = true;
                additparam5.IsVisible = true;
                additval5.IsVisible = true;
                additparam6.IsVisible = true;
                additval6.IsVisible = true;
                additparam7.IsVisible = true;
                additval7.IsVisible = true;
                additparam8.IsVisible = true;
                additval8.IsVisible = true;
                additparam9.IsVisible = true;
                additval9.IsVisible = true;
                additparam10.IsVisible = true;
                additval10.IsVisible = true;
                additparam1.Text = BBPSViewModel.addInfo[0].parameter_name;
                additval1.Text = BBPSViewModel.addInfo[0].value;
                additparam2.Text = BBPSViewModel.addInfo[1].parameter_name;
                additval2.Text = BBPSViewModel.addInfo[1].value;
                additparam3.Text = BBPSViewModel.addInfo[2].parameter_name;
                additval3.Text = BBPSViewModel.addInfo[2].value;
                additparam4.Text = BBPSViewModel.addInfo[3].parameter_name;
                additval4.Text = BBPSViewModel.addInfo[3].value;
                additparam5.Text = BBPSViewModel.addInfo[4].parameter_name;
                additval5.Text = BBPSViewModel.addInfo[4].value;
                additparam6.Text = BBPSViewModel.addInfo[5].parameter_name;
                additval6.Text = BBPSViewModel.addInfo[5].value;
                additparam7.Text = BBPSViewModel.addInfo[6].parameter_name;
                additval7.Text = BBPSViewModel.addInfo[6].value;
                additparam8.Text = BBPSViewModel.addInfo[7].parameter_name;
                additval8.Text = BBPSViewModel.addInfo[7].value;
                additparam9.Text = BBPSViewModel.addInfo[8].parameter_name;
                additval9.Text = BBPSViewModel.addInfo[8].value;
                additparam10.Text = BBPSViewModel.addInfo[9].parameter_name;
                // This is the last assignment of the page setup. After it, the code does not read
                // the counts or lists again, so later changes to them do not reach these labels.
                additval10.Text = BBPSViewModel.addInfo[9].value;
            }
        }
    }
}
