using System;
using System.IO;
using System.Linq;
using BankServer;
using Microsoft.AspNetCore.Builder;
using PrineRo.FHttpClient;
using Xunit;

namespace OblaVo.Tests
{
    /// <summary>The bank stand-in, started in-process on a free loopback port, with the app's setting and RestClient pointed at it.</summary>
    public class BankFixture : IDisposable
    {
        public WebApplication App { get; }
        public Bank Bank { get; }
        public string Url { get; }

        public BankFixture()
        {
            (App, Bank) = BankServerApp.Start("http://127.0.0.1:0");
            Url = App.Urls.First() + "/";
            Environment.SetEnvironmentVariable("OBLAVO_SERVICE_URL", Url); // the app's setting (AppGlobals.ServiceURL), and the phone's SMS gateway
            RestClient.ServiceURL = Url;
        }

        /// <summary>Puts the bank back to its seed, so that each test starts from the same state.</summary>
        public BankFixture Reset()
        {
            var seed = Bank.Load(Path.Combine(AppContext.BaseDirectory, "seed.json"));
            lock (Bank)
                foreach (var property in typeof(Bank).GetProperties().Where(p => p.CanWrite))
                    property.SetValue(Bank, property.GetValue(seed));
            return this;
        }

        public void Dispose() => App.DisposeAsync().AsTask().GetAwaiter().GetResult();
    }

    /// <summary>Tests that share the one bank (RestClient.ServiceURL is static) run in this collection, one at a time.</summary>
    [CollectionDefinition("Bank")]
    public class BankCollection : ICollectionFixture<BankFixture> { }
}
