/*
 * An EMI calculator page: each entry's TextChanged handler parses its value into the shared fields
 * pri, inter or tenu, recomputes the monthly instalment with CallMonthly, and writes the EMI,
 * total payment and total interest as rupee strings. Each handler reads the other two fields as
 * last stored, so results depend on all three having been parsed. The loan and tenure sliders only
 * set the entry text. If parsing or formatting throws, it is caught and the labels keep their
 * previous text.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using System.Globalization;

namespace OblaVo.Views.OtherServices.EMICalculator
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class EmiCalculatorScreen : ContentPage
    {
        public double emi, pri, inter, finalemi, totalinterest, totalpayment, finalMaturityValue, fdpri, rateofinterest, numOfMonths;
        public int tenu;
        public EmiCalculatorScreen()
        {
            InitializeComponent();
            // Defaults go into the entries. The principal and rate labels are set directly here,
            // but the tenure label is not.
            loanAmountEntry.EntryText = "10000";
            InterestRateEntry.EntryText = "10";
            TenureEntry.EntryText = "10";
            principalamt.Text = "₹" + 10000.ToString();
            roi.Text = 10.ToString() + "%";
        }

        private void LoanAmountEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                loanAmountEntry.EntryText = e.NewTextValue.ToString();
                pri = Convert.ToDouble(e.NewTextValue);
                // The second argument is always 0, so the principal passed to the formula is just
                // pri.
                finalemi = CallMonthly(inter, 0, pri, tenu);

                // tenu is a count of months, so total payment is EMI times months, and interest is
                // whatever that total exceeds the principal by.
                totalpayment = finalemi * tenu;
                totalinterest = totalpayment - pri;
                totalInterestLabel.Text = method(Math.Round(totalinterest, 0).ToString());
                totalLoanLabel.Text = method(Math.Round(totalpayment, 0).ToString());
                emiLabel.Text = method(Math.Round(finalemi, 0).ToString()) + "/mo";
                principalamt.Text = "₹" + e.NewTextValue.ToString();

            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void LoamAmountSlider_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            loanAmountEntry.EntryText = e.NewValue.ToString();
        }

        private void InterestRateEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                inter = Convert.ToDouble(e.NewTextValue);
                finalemi = CallMonthly(inter, 0, pri, tenu);
                totalpayment = finalemi * tenu;
                totalinterest = totalpayment - pri;
                totalInterestLabel.Text = method(Math.Round(totalinterest, 0).ToString());
                totalLoanLabel.Text = method(Math.Round(totalpayment, 0).ToString());
                emiLabel.Text = method(Math.Round(finalemi, 0).ToString()) + "/mo";
                roi.Text = e.NewTextValue.ToString() + "%";
            }
            catch (Exception ex)
            {
                ex.ToString();
            }

        }

        private async void Backbutton_Clicked(object sender, EventArgs e)
        {
            await Navigation.PopAsync();
        }

        private void InterestRateSlider_ValueChanged(object sender, ValueChangedEventArgs e)
        {

        }

        private void TenureEntry_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // With tenure 0, CallMonthly divides by zero. The resulting non-finite value fails
                // decimal.Parse in method, so the labels are left unchanged.
                tenu = Convert.ToInt32(e.NewTextValue);
                finalemi = CallMonthly(inter, 0, pri, tenu);
                totalpayment = finalemi * tenu;
                totalinterest = totalpayment - pri;
                totalInterestLabel.Text = method(Math.Round(totalinterest, 0).ToString());
                totalLoanLabel.Text = method(Math.Round(totalpayment, 0).ToString());
                emiLabel.Text = method(Math.Round(finalemi, 0).ToString()) + "/mo";
                tenure.Text = e.NewTextValue.ToString() + " Months";
            }
            catch (Exception ex)
            {
                ex.ToString();
            }
        }

        private void TenureSlider_ValueChanged(object sender, ValueChangedEventArgs e)
        {
            TenureEntry.EntryText = e.NewValue.ToString();
        }

        /// <summary>
        /// Standard annuity payment P·r·(1+r)^n/((1+r)^n−1) on a monthly rate. Example: 10000 at
        /// 10% over 10 months gives IntRt≈1.008333, N≈1.08653 and Pmt≈1046.4.
        /// </summary>
        private double CallMonthly(double SlabRate, double SlabSancAmt, double AmtWithIntFundYes, int NoOfInstl)
        {
            double Pmt;

            double prinamt = SlabSancAmt + AmtWithIntFundYes;

            double SlabIntRt, IntRt;
            int SlabNG, inst;
            inst = NoOfInstl;
            SlabIntRt = SlabRate;
            // Builds the monthly growth factor 1 + annual%/1200. A 0% rate makes N equal 1 and the
            // result 0/0, which is NaN.
            IntRt = ((12.00 * 100) + SlabIntRt) / (12.00 * 100);
            SlabNG = inst;
            double N = Math.Pow(IntRt, SlabNG);
            Pmt = (N * (prinamt * (IntRt - 1)) / (N - 1));
            return Pmt;
        }

        private string method(string fare)
        {
            // The input is the rounded value's text. It is parsed as a decimal so it can be
            // formatted as currency under hi-IN, which gives the ₹ symbol and Indian digit
            // grouping.
            decimal result = decimal.Parse(fare, CultureInfo.InvariantCulture);

            var customCulture = new System.Globalization.CultureInfo("hi-IN");

            return String.Format(customCulture, "{0:c}", result);
        }

        /// <summary>
        /// Quarterly compounding. Each pass overwrites ft, so only the last year counts:
        /// p·(1+i/400)^(4·term). For example, 10000 at 10% for 1 year gives ≈11038. A term below 1
        /// returns 0.
        /// </summary>
        double FDCalculator(double p, double i, double term)
        {
            double ft = 0;
            double principalamt = p;
            double roi = i / (100);
            double y = term;
            Console.Write("Number of Times the Interest will be Compounded : ");
            for (int x = 1; x < y + 1; x++)
            {
                ft = principalamt * Math.Pow((1 + roi / 4), 4 * x);
            }
            return ft;
        }
    }
}
