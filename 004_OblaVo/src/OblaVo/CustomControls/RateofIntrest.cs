/*
 * Exposes one Xamarin.Forms Command per loan or deposit category, and each one opens a fixed web
 * page for that category through Device.OpenUri when a bound control runs it. The constructor
 * stores the page it was created for and wires every command to its handler. The commands are
 * ready before any binding reads them. The handlers ignore the command parameter and share no
 * state.
 */
using PrineRo.Views;
using Xamarin.Essentials;
using Xamarin.Forms;
using System;

namespace OblaVo.ViewModels
{
    class RateofInterestViewModel : BaseViewModel
    {
        /// <summary>
        /// Set once in the constructor; readonly, so it cannot be replaced later.
        /// </summary>
        readonly RateOfIntrest screen;

        /// <summary>
        /// The command properties have no setters, so the constructor is the only place they can be
        /// assigned.
        /// </summary>
        public Command DomesticappOnClick { get; }
        public Command FixedDepositOnClick { get; }

        public Command AgainstGoldOnClick { get; }
        public Command AgainstlandOnClick { get; }
        public Command SelfSuretyOnClick { get; }
        public Command StockOnClick { get; }
        public Command AgainstVehicleOnClick { get; }
        public Command AgainstDematOnClick { get; }

        public Command AgainstOverdraftOnClick { get; }



        /// <summary>
        /// Every command must be created here; one left unassigned would bind as null and its
        /// control would do nothing.
        /// </summary>
        public RateofInterestViewModel(RateOfIntrest screen)
        {
            this.screen = screen;


            DomesticappOnClick = new Command(OnClickDomesticappOnClick);

            FixedDepositOnClick = new Command(OnClickFixedDepositOnClick);

            AgainstGoldOnClick = new Command(OnClickAgainstGoldOnClick);

            AgainstlandOnClick = new Command(OnClickAgainstlandOnClick);

            SelfSuretyOnClick = new Command(OnClickSelfSuretyOnClick);

            StockOnClick = new Command(OnClickStockOnClick);
            AgainstVehicleOnClick = new Command(OnClickAgainstVehicleOnClick);

            AgainstDematOnClick = new Command(OnClickAgainstDematOnClick);

            AgainstOverdraftOnClick = new Command(OnClickAgainstOverdraftOnClick);

        }

        /// <summary>
        /// Each handler builds an absolute Uri from a constant string and passes it to
        /// Device.OpenUri. The targets differ only in their page and subid query values.
        /// </summary>
        async void OnClickDomesticappOnClick(object obj)
        {

            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=domestic_appliances&id=1&subid=da"));

        }
        async void OnClickFixedDepositOnClick(object obj)
        {

            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=fix_deposits&id=1&subid=afd"));

        }

        async void OnClickAgainstGoldOnClick(object obj)

        {
         
            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=gold_ornaments&id=1&subid=ago"));
          
        }

        async void OnClickAgainstlandOnClick(object obj)
        {

            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=land_building&id=1&subid=alb"));

        }

        async void OnClickSelfSuretyOnClick(object obj)
        {
         
            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=self_serity&id=1&subid=ass"));
           

        }

        async void OnClickStockOnClick(object obj)

        {
          
            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=stock_trade&id=1&subid=asit"));
          

        }

        async void OnClickAgainstVehicleOnClick(object obj)
        {

            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=vehicle&id=1&subid=av"));

        }

        async void OnClickAgainstDematOnClick(object obj)
        {
           
            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=demat_securities&id=1&subid=ads"));

        }


        /// <summary>
        /// Follows the same pattern as the handlers above; only the query values select the
        /// overdraft page.
        /// </summary>
        async void OnClickAgainstOverdraftOnClick(object obj)
        {
            Device.OpenUri(new Uri("http://www.citybank.example/site/index.aspx?page=over_draft&id=1&subid=aod"));
        }

    }
}
