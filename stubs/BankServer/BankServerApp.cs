// Stand-in for the bank's FSwitch middleware (not available here): routes POST /{RequestTypeName} and POST /sms.
using System;
using System.IO;
using System.Linq;
using ElveTro.Models;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BankServer
{
    public static class BankServerApp
    {
        /// <summary>Builds the app (not started) on the state loaded from seedPath (default: seed.json beside the program).</summary>
        public static (WebApplication App, Bank Bank) Create(string[] args, string seedPath = null)
        {
            var builder = WebApplication.CreateBuilder(args);
            builder.Logging.SetMinimumLevel(LogLevel.Warning);
            var app = builder.Build();
            var bank = Bank.Load(seedPath ?? Path.Combine(AppContext.BaseDirectory, "seed.json"));
            var handlers = Handlers.For(bank);

            app.MapPost("/sms", (Sms sms) => { lock (bank) bank.Sms.Add(sms); return Results.Ok(); });
            // The messages the gateway has for a phone number, oldest first: the phone picks up its new ones.
            app.MapGet("/sms", (string recipient) => { lock (bank) return Results.Json(bank.Sms.Where(s => s.Recipient == recipient).ToList()); });
            Handlers.AccountAggregatorPages(app, bank);
            app.MapPost("/{type}", async (string type, HttpRequest http) =>
            {
                if (!handlers.TryGetValue(type, out var handle))
                    return Results.Text($"Unknown request type {type}", statusCode: 404);
                var text = await new StreamReader(http.Body).ReadToEndAsync();
                var request = string.IsNullOrWhiteSpace(text) ? new JObject() : JObject.Load(new JsonTextReader(new StringReader(text)) { DateParseHandling = DateParseHandling.None });
                var headers = new FSwitchInputHeaders();
                foreach (var property in typeof(FSwitchInputHeaders).GetProperties())
                    if (http.Headers.TryGetValue(property.Name, out var value)) property.SetValue(headers, value.ToString());
                FResponse response;
                lock (bank) { bank.BaseUrl = $"{http.Scheme}://{http.Host}/"; response = handle(request, headers); }
                return Results.Content(JsonConvert.SerializeObject(response), "application/json");
            });
            return (app, bank);
        }

        /// <summary>Starts the app on url (port 0 picks a free port: read App.Urls).</summary>
        public static (WebApplication App, Bank Bank) Start(string url, string seedPath = null)
        {
            var server = Create(new[] { "--urls", url }, seedPath);
            server.App.StartAsync().GetAwaiter().GetResult();
            return server;
        }
    }
}
