/*
 * Shows one existing standing instruction passed in by the caller and works out its end date for
 * display. The constructor copies the instruction's fields into the page's entry controls and
 * ticks the frequency option that matches its one-letter code. It then adds period times the
 * months per frequency step to the next execution date to fill the end date field. The view model
 * is the binding context, and the finish button hands the original details object to it for
 * cancellation.
 */
using OblaVo.ViewModels;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.OtherServices.StandingInstruction
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ModifyStandingInstruction : ContentPage
    {
        /// <summary>
        /// The view model is bound to the page, and the details field is replaced in the
        /// constructor by the object the caller passes.
        /// </summary>
        StandingInstructionViewModel sivm = new StandingInstructionViewModel();
        StandingInstructionViewnew sideta = new StandingInstructionViewnew();
        public ModifyStandingInstruction(StandingInstructionViewnew details)
        {
            InitializeComponent();
            BindingContext = sivm;
            sideta = details;

            accountlist.EntryText = details.DebitAcctNo;
            // Null or empty days and period become "0", so the month arithmetic below gets a
            // number instead of an empty string.
            Days.EntryText = (details.Days == "" || details.Days == null) ? "0" : details.Days;
            period.EntryText = (details.Period == "" || details.Period == null) ? "0" : details.Period;
            creditacc.EntryText = details.CreditAcctNo;
            Executiondate.EntryText = details.NextExecuDt;

            BeneAmount.EntryText = Convert.ToString(details.Amount);
            reamrk.EntryText = details.Remarks;
            SiValue.EntryText = details.SiNo;
            // Only the codes M, Y, H and Q tick an option; any other code leaves all four
            // unticked, so no end date is computed and enddate1 stays unset.
            if (details.Frequency == "M")
            {
                monthly.IsChecked = true;
            }
            else if (details.Frequency == "Y")
            {
                year.IsChecked = true;
            }
            else if (details.Frequency == "H")
            {
                halfyear.IsChecked = true;
            }
            else if (details.Frequency == "Q")
            {
                quarterly.IsChecked = true;
            }


            // Months added are period times the months per step, so half-yearly with period "2"
            // adds 12 months.
            if (halfyear.IsChecked)
            {
                
                int mon = Convert.ToInt32(period.EntryText) * 6;
                
                // The execution date text is parsed with the current culture's date rules.
                DateTime da = Convert.ToDateTime(Executiondate.EntryText);
                // AddMonths keeps the day of month where it exists, otherwise it moves back to
                // that month's last day.
                da = da.AddMonths(mon);
                // The date is written as day, month and four-digit year, with slash separators
                // swapped for hyphens.
                string enddatevalue = da.ToString("dd/MM/yyyy").Replace("/", "-");
                
                enddate1.EntryText = enddatevalue;

            }
            else if (monthly.IsChecked)
            {
               
                DateTime da = Convert.ToDateTime(Executiondate.EntryText);
                // For monthly, the period is already a count of months.
                da = da.AddMonths(Convert.ToInt32(period.EntryText));
                string enddatevalue = da.ToString("dd/MM/yyyy").Replace("/", "-");
                
                enddate1.EntryText = enddatevalue;
            }
            else if (quarterly.IsChecked)
            {
               
                DateTime da = Convert.ToDateTime(Executiondate.EntryText);
                // For quarterly, each period is 3 months, so period "4" adds 12 months.
                da = da.AddMonths(Convert.ToInt32(period.EntryText) * 3);
                string enddatevalue = da.ToString("dd/MM/yyyy").Replace("/", "-");
                
                enddate1.EntryText = enddatevalue;
            }
            else if (year.IsChecked)
            {
                
                DateTime da = Convert.ToDateTime(Executiondate.EntryText);
                // For yearly, each period is 12 months.
                da = da.AddMonths(Convert.ToInt32(period.EntryText) * 12);
                string enddatevalue = da.ToString("dd/MM/yyyy").Replace("/", "-");
               
                enddate1.EntryText = enddatevalue;
            }


        }

        private async void backbutton_Clicked(object sender, EventArgs e)
        {
            // Returns to the previous page on the navigation stack.
            await Navigation.PopAsync();
        }
        private void daily_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {

        }
        private void monthly_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
           
        }
        private void year_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
            
        }
        private void halfyear_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
           
        }
        private void quarterly_CheckedChanged(object sender, CheckedChangedEventArgs e)
        {
           
        }
        
        private void Days_SelectedIndexchanged(object sender, EventArgs e)
        {

        }
        private void period_SelectedIndexchanged(object sender, EventArgs e)
        {

        }
        


        private void transferlist_SelectedIndexchanged(object sender, EventArgs e)
        {
         
        }

        private void BenePicker_Changed(object sender, EventArgs e)
        {
           
        }



        private void FinButton_Clicked(object sender, EventArgs e)
        {
            // Sends the details object given to the constructor, not the values now in the entry
            // fields.
            sivm.CancelInstructionCommandTapped(sideta);
        }
    }
}
