// Stand-in for the bank's FSwitch middleware (not available here): the state of onboarding — device binding, registration, PINs.
using System.Collections.Generic;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public partial class Bank
    {
        /// <summary>The mobile number whose SIM sent the device-binding SMS carrying the GUID to the gateway (the latest such SMS), else null.</summary>
        public string BoundMobile(string guid) =>
            string.IsNullOrEmpty(guid) || !Devices.ContainsValue(guid) ? null
            : Sms.LastOrDefault(s => s.Recipient == Gateway && s.Text != null && s.Text.EndsWith("-" + guid))?.Sender;

        /// <summary>The customers whose registered mobile number is the given one.</summary>
        public List<Customer> OnMobile(string mobile) => Customers.Where(c => c.MobileNo == mobile).ToList();
    }

    public partial class Customer
    {
        /// <summary>The registration request type ("MBREGISTER" / "FORGOTPASSREGISTER") whose card or branch-token check the
        /// customer passed last; the OTP step of that request needs it.</summary>
        public string Validated { get; set; }

        /// <summary>The customer's active debit cards as MOBVAL lists them (Message~[2]): one line per card, primary account
        /// first; a customer without one gets the primary account's line with no card.</summary>
        public List<CCAccountDetails> DebitCards()
        {
            var cards = Cards.Where(c => c.Status == "Active").OrderByDescending(c => c.Account == Primary?.Number).ToList();
            return (cards.Count > 0 ? cards.Select(c => (c.Number, Accounts.FirstOrDefault(a => a.Number == c.Account) ?? Primary))
                                    : new[] { ((string)null, Primary) })
                .Select(x => new CCAccountDetails
                {
                    DebitCardNo = x.Item1, AccountNo = x.Item2?.Number, AccountNo15Dig = x.Item2?.Number, AccountType = x.Item2?.Type,
                    BranchCode = x.Item2?.BranchCode ?? 0, IFSCCode = x.Item2?.Ifsc, MMID = x.Item2?.Mmid,
                    CustNo = CustNo, CustName = Name, CustomerName = Name, MobileNo = MobileNo, EmailId = EmailId, PanNo = Pan,
                    CustomerAddress1 = Address, City = City, State = State, PinCode = PinCode, Country = "India"
                }).ToList();
        }

        /// <summary>The customer and accounts as the card and branch-token checks answer them.</summary>
        public List<CustomerDetails> Details() => Accounts.Select(a => new CustomerDetails
        {
            AccountNo = a.Number, AccountNo15Dig = a.Number, BranchCode = a.BranchCode, IFSCode = a.Ifsc, AccountType = a.Type,
            primaryYN = a.Primary ? "Y" : "N", CustNo = CustNo, CustName = Name, Mobile = MobileNo, Email = EmailId, panNo = Pan,
            Address1 = Address, City = City, State = State, PinCode = PinCode, Country = "India"
        }).ToList();
    }
}
