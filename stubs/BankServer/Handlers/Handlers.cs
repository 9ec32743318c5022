// Stand-in for the bank's FSwitch middleware (not available here): the handler registry, one handler per request type.
using System;
using System.Collections.Generic;
using ElveTro.Models;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BankServer
{
    /// <summary>Request type name -> handler of the request's JSON and headers.</summary>
    public class Registry : Dictionary<string, Func<JObject, FSwitchInputHeaders, FResponse>>
    {
        /// <summary>A request whose model validates itself (IValidate) is refused with its first complaint before the handler runs.</summary>
        public void Handle<TRequest>(Func<TRequest, FSwitchInputHeaders, FResponse> handler) =>
            this[typeof(TRequest).Name] = (json, headers) =>
            {
                var request = json.ToObject<TRequest>();
                var errors = (request as IValidate)?.Validate();
                return errors?.Count > 0 ? Handlers.Fail(Handlers.Failed, errors[0]) : handler(request, headers);
            };
    }

    public static partial class Handlers
    {
        public const int Failed = 1;

        public static Registry For(Bank bank)
        {
            var registry = new Registry();
            Auth(registry, bank);
            Otp(registry, bank);
            Accounts(registry, bank);
            Onboarding(registry, bank);
            Profile(registry, bank);
            AccountAggregator(registry, bank);
            Misc(registry, bank);
            Transfers(registry, bank);
            Payees(registry, bank);
            Bbps(registry, bank);
            Cheques(registry, bank);
            Cards(registry, bank);
            return registry;
        }

        public static FResponse Ok(object body, string message = "Success") =>
            new FResponse { Body = JsonConvert.SerializeObject(body), Error = new FError { Code = 0, Message = message } };

        public static FResponse Fail(int code, string message) =>
            new FResponse { Error = new FError { Code = code, Message = message } };
    }
}
