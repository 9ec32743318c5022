// Stand-in for the bank's FSwitch middleware (not available here): FAQs, notifications, banners, ATM and branch locators.
using System;
using System.Collections.Generic;
using System.Linq;
using ElveTro.Models;

namespace BankServer
{
    public static partial class Handlers
    {
        static void Misc(Registry registry, Bank bank)
        {
            registry.Handle<FSwitchFAQRequest>((request, headers) =>
                request.Key != "FAQService" ? Fail(Failed, "Invalid Key") : Ok(bank.Faqs));

            registry.Handle<FSwitchGetNotificationRequest>((request, headers) =>
            {
                var customer = bank.Caller(headers, request.CustNo);
                if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
                return Ok(bank.NotificationsOf(customer).Select(n => new GetNotificationRecord
                {
                    DbtrCreatedOn = n.Date,
                    DbCreatedDay = n.Date.ToString("dddd"),
                    NotificationMsg = n.Text
                }).ToList());
            });

            registry.Handle<FSwitchAdvertisementRequest>((request, headers) =>
                bank.Banners.TryGetValue(request.BankName ?? "", out var banners) && banners.Count > 0
                    ? Ok(banners.Select(b => new GetImageForFlashScreenLst { image = b }).ToList())
                    : Fail(Failed, "No advertisements"));

            registry.Handle<FSwitchAllAtmLocatorRequest>((request, headers) => Ok(bank.Atms));

            registry.Handle<FSwitchAllBranchLocatorRequest>((request, headers) => Ok(bank.Branches));
        }
    }
}
