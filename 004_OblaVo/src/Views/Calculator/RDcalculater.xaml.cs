/*
 * Computes recurring-deposit maturity for a Xamarin.Forms page from three inputs (installment
 * amount, annual interest rate and tenure in months) plus a compounding frequency picked from a
 * list. Sliders mirror their values into entries, and the entry text-changed handlers parse the
 * text into the shared fields pri, inter and tenu. They then call RDCalculator with those fields
 * and N, and show the maturity value and interest as rupee currency through method. Changing the
 * picker sets N and recomputes from whatever values the fields already hold.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace OblaVo.Views.Calculator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class RDcalculater : ContentPage
    {
        /// <summary>
        /// Picker choices, added in the constructor; index 1 is "Monthly", which matches the
        /// initial N of 12 only after the picker handler runs.
        /// </summary>
        List<string> tenureList = new List<string>();
        public double emi;
        /// <summary>
        /// Installment amount parsed from the amount entry; it is multiplied by tenu to get the
        /// total deposited.
        /// </summary>
        public double pri;
        /// <summary>
        /// Annual interest rate in percent, e.g. 10 for 10%.
        /// </summary>
        public double inter;
        public double finalemi;
        public double totalinterest;
        public double totalpayment;
        public double finalMaturityValue;
        public double fdpri;
        public double rateofinterest;
        public double numOfMonths;
        /// <summary>
        /// Tenure in months, parsed as a whole number.
        /// </summary>
        public int tenu;
        /// <summary>
        /// Compounding periods per year: 1, 2, 4 or 12, set by the picker handler.
        /// </summary>
        public int N = 1;
        public RDcalculater()
        {
            InitializeComponent();
            loanAmountEntry.EntryText = "10000";
            loamAmountSlider.Value = 10000;
            InterestRateEntry.EntryText = "10";
            InterestRateSlider.Value = 10;
            TenureEntry.EntryText = "10";
            TenureSlider.Value = 10;
            tenureList.Add("Yearly");
            tenureList.Add("Monthly");
            tenureList.Add("Half-Yearly");
            tenureList.Add("Quarterly");
            tenurePicker.ItemsSource = tenureList;
            tenurePicker.SelectedValue = "Monthly";
            tenurePicker.SelectedIndex = 1;

        }

        /// <summary>
        /// Copies the slider value into the rate entry and the percent label; this handler does no
        /// calculation itself.
        /// </summary>
        private void InterestRateSlider_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            try
            {
                InterestRateEntry.EntryText = e.NewValue.ToString();
                roi.Text = e.NewValue.ToString() + "%";
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Maps the selected frequency to N and recomputes; the four branches differ only in the
        /// value given to N.
        /// </summary>
        private void tenurePicker_FinSelectionIndexChanged(object sender, EventArgs e)
        {
            if (tenurePicker.SelectedValue == "Yearly")
            {
                N = 1;
                finalemi = Convert.ToDouble(RDCalculator(pri, inter, tenu, N));
                totalinterest = Math.Round((finalemi) - ((pri) * tenu));
                totalInterestLabel.Text = method(totalinterest.ToString());
                totalLoanLabel.Text = method(finalemi.ToString());
            }
            else if (tenurePicker.SelectedValue == "Monthly")
            {
                N = 12;
                finalemi = Convert.ToDouble(RDCalculator(pri, inter, tenu, N));
                totalinterest = Math.Round((finalemi) - ((pri) * tenu));
                totalInterestLabel.Text = method(totalinterest.ToString());
                totalLoanLabel.Text = method(finalemi.ToString());
            }
            else if (tenurePicker.SelectedValue == "Half-Yearly")
            {
                N = 2;
                finalemi = Convert.ToDouble(RDCalculator(pri, inter, tenu, N));
                totalinterest = Math.Round((finalemi) - ((pri) * tenu));
                totalInterestLabel.Text = method(totalinterest.ToString());
                totalLoanLabel.Text = method(finalemi.ToString());
            }
            else if (tenurePicker.SelectedValue == "Quarterly")
            {
                N = 4;
                finalemi = Convert.ToDouble(RDCalculator(pri, inter, tenu, N));
                totalinterest = Math.Round((finalemi) - ((pri) * tenu));
                totalInterestLabel.Text = method(totalinterest.ToString());
                totalLoanLabel.Text = method(finalemi.ToString());
            }
        }

        /// <summary>
        /// Recomputes when the tenure text changes. Non-integer text makes Convert.ToInt32 throw,
        /// the exception is swallowed, and tenu and the labels keep their old values; empty or null
        /// text shows an alert instead.
        /// </summary>
        private async void TenureEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue != null && e.NewTextValue != "")
            {
                try
                {
                    tenu = Convert.ToInt32(e.NewTextValue);
                    tenure.Text = e.NewTextValue.ToString() + " Months";
                    finalemi = Convert.ToDouble(RDCalculator(pri, inter, tenu, N));
                    // Interest is maturity minus all deposits, so with pri 10000 and tenu 10 it
                    // subtracts 100000.
                    totalinterest = Math.Round((finalemi) - ((pri) * tenu));
                    totalInterestLabel.Text = method(totalinterest.ToString());
                    totalLoanLabel.Text = method(finalemi.ToString());
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            else {
                await DisplayAlert("Info", "Value cannot be null", "Ok");
            }

        }

        /// <summary>
        /// Only mirrors the slider into the tenure entry and label; RDCalculator is called only
        /// from the entry and picker handlers.
        /// </summary>
        private void TenureSlider_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            try
            {
                TenureEntry.EntryText = e.NewValue.ToString();
                tenure.Text = e.NewValue.ToString() + " Months";
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Same flow as the tenure handler, but parses a double, so fractional rates such as 7.5
        /// are accepted.
        /// </summary>
        private async void InterestRateEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue != null && e.NewTextValue != "")
            {
                try
                {

                    inter = Convert.ToDouble(e.NewTextValue);
                    roi.Text = e.NewTextValue.ToString() + "%";
                    finalemi = Convert.ToDouble(RDCalculator(pri, inter, tenu, N));
                    totalinterest = Math.Round((finalemi) - ((pri) * tenu));
                    totalInterestLabel.Text = method(totalinterest.ToString());
                    totalLoanLabel.Text = method(finalemi.ToString());
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            else
            {
                await DisplayAlert("Info", "Value cannot be null", "Ok");
            }

        }

        private void LoamAmountSlider_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            try
            {
                loanAmountEntry.EntryText = e.NewValue.ToString();
                principalamt.Text = method(e.NewValue.ToString());
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        /// <summary>
        /// Leaves the calculator by popping this page off the navigation stack.
        /// </summary>
        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }
        /// <summary>
        /// Treats t as months and n as compounding periods per year, with i = r/n/100 as the
        /// per-period rate. It returns p times ((1+i)^(t/12·n) − 1) divided by (1 − (1+i)^(−n/12)).
        /// For example, p=10000, r=10, t=10 and n=12 give i≈0.008333 and a numerator factor of
        /// 1.008333^10 − 1 ≈ 0.0865. The denominator is 1 − 1/1.008333 ≈ 0.00826, so the result is
        /// about 104700.
        /// </summary>
        private double RDCalculator(double p, double r, double t, double n)
        {
            double perper = r / n;
            double pertenure = t / 12;
            double result = (p * (Math.Pow(1 + (perper / 100), pertenure * n) - 1)) / (1 - Math.Pow(1 + (perper / 100), -n / 12));
            return result;

        }
        /// <summary>
        /// Parses the number text with the invariant culture and formats it as hi-IN currency,
        /// which groups digits the Indian way. If parsing fails, it falls back to "₹" followed by
        /// the raw text.
        /// </summary>
        private string method(string fare)
        {
            string finalfare;
            try
            {
                decimal de = decimal.Parse(fare, CultureInfo.InvariantCulture);
                finalfare = String.Format(new CultureInfo("hi-IN"), "{0:c}", de);

            }
            catch (Exception exec)
            {
                finalfare = "₹" + fare.ToString();
                exec.ToString();
            }
            return finalfare;
        }

        /// <summary>
        /// The amount label is updated before parsing, so text that does not convert still shows
        /// through the fallback in method while pri keeps its old value. Only the empty string is
        /// tested here; a null value reaches the try block, where the call to ToString throws and
        /// the exception is swallowed.
        /// </summary>
        private async void LoanAmountEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (e.NewTextValue != "")
            {
                // Writes the entry's own text back into it before the amount is parsed.
                loanAmountEntry.EntryText = e.NewTextValue;
                try
                {
                    principalamt.Text = method(e.NewTextValue.ToString());
                    pri = Convert.ToDouble(e.NewTextValue);
                    finalemi = Convert.ToDouble(RDCalculator(pri, inter, tenu, N));
                    totalinterest = Math.Round((finalemi) - ((pri) * tenu));
                    totalInterestLabel.Text = method(totalinterest.ToString());
                    totalLoanLabel.Text = method(finalemi.ToString());
                }
                catch (Exception ex)
                {
                    ex.ToString();
                }
            }
            else {
                await DisplayAlert("Info", "Value cannot be null", "Ok");
            }
        }
    }
}
