// Stand-in for the bank's FSwitch middleware (not available here): help and information — FAQs, the customers'
// notifications, the banners the app shows after login, and the bank's ATMs and branches.
using System;
using System.Collections.Generic;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public partial class Bank
    {
        public List<FAQ> Faqs { get; set; } = new List<FAQ>();
        /// <summary>Bank name (as the app sends it) -> its banners, base64 PNGs.</summary>
        public Dictionary<string, List<string>> Banners { get; set; } = new Dictionary<string, List<string>>();
        public List<Atm> Atms { get; set; } = new List<Atm>();
        public List<Branch> Branches { get; set; } = new List<Branch>();
        public List<Notification> Notifications { get; set; } = new List<Notification>();

        /// <summary>Keeps a notification for the customer, dated now.</summary>
        public void Notify(Customer customer, string text) =>
            Notifications.Add(new Notification { CustNo = customer.CustNo, Date = DateTime.Now, Text = text });

        /// <summary>The customer's notifications, newest first.</summary>
        public IEnumerable<Notification> NotificationsOf(Customer customer) =>
            Notifications.Where(n => n.CustNo == customer.CustNo).OrderByDescending(n => n.Date);
    }

    public class Notification
    {
        public string CustNo { get; set; }
        public DateTime Date { get; set; }
        public string Text { get; set; }
    }
}
