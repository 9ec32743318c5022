// Stand-in for the bank's FSwitch middleware (not available here): device binding, customer identification (MOBVAL),
// online registration by debit card or branch token, and MPIN/TPIN set and change.
using System;
using ElveTro.Models;
using Newtonsoft.Json;

namespace BankServer
{
    public static partial class Handlers
    {
        public const int SetMpin = 0, NotRegistered = 5051, ForgotPin = 5052, AlreadyRegistered = 5053;

        static void Onboarding(Registry registry, Bank bank)
        {
            // Device binding: a GUID for the device, which the app sends back by SMS from the SIM to be bound.
            registry.Handle<FSwitchInitDeviceRequest>((request, headers) =>
            {
                var guid = Guid.NewGuid().ToString("N");
                bank.Devices[request.DeviceId] = guid;
                return Ok(new InitializeDeviceResponse { DeviceBindingGuid = guid });
            });

            // The number of the SIM that sent the GUID; none sent: no number (the app says so).
            registry.Handle<FSwitchGetPhoneNumberRequest>((request, headers) =>
            {
                var mobile = bank.BoundMobile(request.Guid);
                return Ok(new FSwitchGetPhoneNumberResponse
                {
                    MobileNo = mobile,
                    MBRegister = mobile != null && bank.OnMobile(mobile).Exists(c => c.Registration == "Active"),
                    ResponseMessage = mobile == null ? "Mobile number not found for this device" : "Success"
                });
            });

            // The customer ID typed for the bound mobile number: "Success" when it is one of the number's customers; when the
            // number has one customer only and another ID was typed, that customer (the app takes the ID and shows the message).
            registry.Handle<GetAccountDetailsRequest>((request, headers) =>
            {
                var mobile = string.IsNullOrEmpty(request.MobileNumber) ? headers.MobileNo : request.MobileNumber;
                var customer = bank.ByCustNo(request.CustNo);
                var onMobile = bank.OnMobile(mobile);
                string message = "Success";
                if (customer == null || customer.MobileNo != mobile)
                {
                    if (onMobile.Count != 1) return Fail(InvalidCustomer, "Invalid customer");
                    customer = onMobile[0];
                    message = $"Customer ID {request.CustNo} is not linked to your mobile number. Your customer ID is {customer.CustNo}";
                }
                var data = LoginData(customer);
                data.AccessToken = null;
                return Ok(data, message);
            });

            // Mobile banking registration state of the customer on the caller's mobile number; Message is "text~name~cards".
            registry.Handle<FSwitchMobileValidationRequest>((request, headers) =>
            {
                var customer = bank.ByCustNo(request.CustNo);
                if (customer == null || customer.MobileNo != headers.MobileNo) return Fail(InvalidCustomer, "Invalid customer");
                var (code, text) = customer.Registration switch
                {
                    "Unregistered" => (NotRegistered, "You are not registered for mobile banking"),
                    "Registered" => (SetMpin, "Please set your MPIN and TPIN"),
                    _ when request.isForgotPassword => (ForgotPin, "Please verify your debit card to continue"),
                    _ => (AlreadyRegistered, "You are already registered for mobile banking"),
                };
                var message = text + "~" + customer.Name + "~" + JsonConvert.SerializeObject(customer.DebitCards());
                return code == SetMpin ? Ok(new ResponseStatus { resultCode = 0, Message = text }, message) : Fail(code, message);
            });

            // Card check of registration / forgot PIN: the customer's active card with its expiry; the OTP goes to the customer's mobile.
            registry.Handle<FSwitchOnlineCardValidationRequest>((request, headers) =>
            {
                var customer = bank.ByCustNo(request.CustNo);
                if (customer == null || customer.MobileNo != headers.MobileNo) return Fail(InvalidCustomer, "Invalid customer");
                var card = customer.Cards.Find(c => c.Number == request.CardNo);
                if (card == null || card.Expiry != request.ExpiryDt) return Fail(Failed, "Invalid debit card details");
                if (card.Status != "Active") return Fail(Failed, "Your debit card is not active");
                var refused = RegistrationRefused(customer, request.RequestType);
                if (refused != null) return refused;
                customer.Validated = request.RequestType;
                bank.IssueOtp(customer.MobileNo, request.RequestType, OtpPurposes[request.RequestType]);
                return Ok(Validation(customer, "OTP has been sent to your registered mobile number"));
            });

            // Branch-token check of registration / forgot PIN; the app asks for the OTP next.
            registry.Handle<FSwitchBranchValidateRequest>((request, headers) =>
            {
                var customer = bank.ByCustNo(request.CustNo);
                if (customer == null || customer.MobileNo != headers.MobileNo || customer.MobileNo != request.MobNo) return Fail(InvalidCustomer, "Invalid customer");
                if (string.IsNullOrEmpty(customer.BranchToken) || customer.BranchToken != request.BranchToken?.Trim()) return Fail(Failed, "Invalid branch token");
                var type = request.isForgotPassword ? "FORGOTPASSREGISTER" : "MBREGISTER";
                var refused = RegistrationRefused(customer, type);
                if (refused != null) return refused;
                customer.Validated = type;
                return Ok(Validation(customer, "Branch token validated"));
            });

            // Registration (or PIN reset) with the OTP sent after the check: the customer then sets a new MPIN and TPIN.
            registry.Handle<FSwitchOnlineMobileRegisterRequest>((request, headers) =>
            {
                var customer = bank.ByCustNo(request.CustAccountDetails?.Count > 0 ? request.CustAccountDetails[0].CustNo : null);
                if (customer == null || customer.MobileNo != headers.MobileNo) return Fail(InvalidCustomer, "Invalid customer");
                if (customer.Validated != request.RequestType) return Fail(Failed, "Please verify your debit card or branch token first");
                if (!bank.UseOtp(customer.MobileNo, request.RequestType, request.OTP)) return Fail(InvalidOtp, "Invalid OTP");
                customer.Validated = null;
                customer.Registration = "Registered";
                customer.MpinHash = customer.TpinHash = customer.AccessToken = null;
                return Ok(new ResponseStatus
                {
                    resultCode = 0,
                    Message = request.RequestType == "MBREGISTER" ? "You are registered for mobile banking. Please set your MPIN and TPIN"
                        : "Your details are verified. Please set your new MPIN and TPIN"
                });
            });

            registry.Handle<FSwitchMPINChangeRequest>((request, headers) =>
                ChangePin(bank.Caller(headers, request.CustNo), "MPIN", request.OldMPin, request.NewMpin, (c, hash) => c.MpinHash = hash, c => c.MpinHash));

            registry.Handle<FSwitchTPINChangeRequest>((request, headers) =>
                ChangePin(bank.Caller(headers, request.CustNo), "TPIN", request.OldTPin, request.NewTpin, (c, hash) => c.TpinHash = hash, c => c.TpinHash));
        }

        /// <summary>Registration is for customers not yet active; a PIN reset for registered ones.</summary>
        static FResponse RegistrationRefused(Customer customer, string requestType) =>
            requestType == "MBREGISTER" && customer.Registration == "Active" ? Fail(AlreadyRegistered, "You are already registered for mobile banking")
            : requestType == "FORGOTPASSREGISTER" && customer.Registration == "Unregistered" ? Fail(NotRegistered, "You are not registered for mobile banking")
            : requestType != "MBREGISTER" && requestType != "FORGOTPASSREGISTER" ? Fail(Failed, "Invalid request type")
            : null;

        static FSwitchOnlineCardValidationResponse Validation(Customer customer, string message) =>
            new FSwitchOnlineCardValidationResponse { responseStatus = new ResponseStatus { resultCode = 0, Message = message }, CustomerDetails = customer.Details() };

        /// <summary>Sets a PIN hash: the first time (none set yet, after registration or a reset) whatever the current PIN typed;
        /// later only with the current one. Mobile banking is active once both PINs are set.</summary>
        static FResponse ChangePin(Customer customer, string pin, string oldHash, string newHash, Action<Customer, string> set, Func<Customer, string> current)
        {
            if (customer == null) return Fail(InvalidCustomer, "Invalid customer");
            if (customer.Registration == "Unregistered") return Fail(NotRegistered, "You are not registered for mobile banking");
            if (current(customer) != null && current(customer) != oldHash) return Fail(Failed, $"Invalid current {pin}");
            set(customer, newHash);
            if (customer.MpinHash != null && customer.TpinHash != null) customer.Registration = "Active";
            return Ok(new ResponseStatus { resultCode = 0, Message = $"{pin} changed successfully" });
        }
    }
}
