/*
 * Exposes three commands that each open a calculator. Every handler first runs the session-timeout
 * check against the last activity time and then records the current time. The EMI and RD handlers
 * push in-app pages through NavigationService. The TD handler uses Xamarin.Essentials Launcher to
 * open a web address outside the app.
 */
using PrineRo.Helpers;
using PrineRo.FHttpClient.AppState;
using System;
using Xamarin.Essentials;
using Xamarin.Forms;
using System.Net.Http;

namespace OblaVo.ViewModels
{
    class CalculatorViewModel : BaseViewModel
    {
       
        
        public Command EMICalculatorCommand { get; set; }
        public Command TDCalculatorCommand { get; set; }
        public Command RDCalculatorCommand { get; set; }
        
        /// <summary>
        /// The commands are created in the constructor, so they exist before any view binds to
        /// them.
        /// </summary>
        public CalculatorViewModel()
        {
            EMICalculatorCommand = new Command(EMICalculatorCommandClicked);
            TDCalculatorCommand = new Command(TDCalculatorCommandClicked);
            RDCalculatorCommand = new Command(RDCalculatorCommandClicked);
            
        }

        async void RDCalculatorCommandClicked(Object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new Views.Calculator.RDcalculater());
        }

        async void EMICalculatorCommandClicked(Object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            await NavigationService.PushAsync(new Views.OtherServices.EMICalculator.EmiCalculatorScreen());
        }

        async void TDCalculatorCommandClicked(Object obj)
        {
            TSession.sessionTimeOut(AppState.setOlderDate);
            AppState.setOlderDate = DateTime.Now;
            
            // OpenAsync hands the address to the device's handler, usually the browser, instead of
            // showing an in-app page.
            await Launcher.OpenAsync("https://bank.example/calculators/fixed-deposit-calculator");
        }

      
    }
}
