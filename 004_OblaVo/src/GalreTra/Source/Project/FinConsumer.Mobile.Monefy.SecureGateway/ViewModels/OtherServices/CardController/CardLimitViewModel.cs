/*
 * Drives a card limit screen: it shows a card's current ATM, e-commerce and POS limits, lets the
 * user pick new values, and applies the change through a two-step OTP flow. Construction binds the
 * passed card model and starts a request for the maximum allowed limits. Checkbox commands set
 * per-channel flags and slider values, the change-limit command turns them into a pending update
 * held in updatedcarddata and requests an OTP, and the OTP-submit command checks that OTP and then
 * sends the stored update. The fields fresponse and updatedcarddata and the channel flags carry
 * state between these steps, so the change-limit command must run before the OTP submit. Each user
 * command first checks the session timeout against AppState.setOlderDate and then refreshes that
 * timestamp.
 */
using System;
using System.Net;
using System.Threading.Tasks;
using Acr.UserDialogs;
using ElveTro.Models;
using PrineRo.FHttpClient;
using PrineRo.FHttpClient.AppState;
using PrineRo.Helpers;
using PrineRo.Popup;
using PrineRo.ViewModels;
using PrineRo.Views.OtherServices.CardController;
using OblaVo.Globals;
using OblaVo.Popup;
using Newtonsoft.Json;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using static System.Net.Mime.MediaTypeNames;

namespace PrineRo.ViewModels
{
	internal class CardLimitViewModel : OblaVo.ViewModels.BaseViewModel
	{
		/// <summary>
		/// Holds the response of whichever request ran most recently. Each request sets it to null
		/// and then reassigns it, so it does not keep one call's result across calls.
		/// </summary>
		private FResponse fresponse;
		private ResponseStatus ResponseStatusresponse;
		private string _cardstatus = "";
		public string CardStatus { get => _cardstatus; set => SetProperty(ref _cardstatus, value); }
		/// <summary>
		/// Countdown label for the OTP screen. OnTimeEvent rewrites it once a second from 99 down
		/// to 0 and then sets it to "Resend OTP".
		/// </summary>
		private string _seconds = "Resend OTP in 100 Sec";
		public string Seconds { get => _seconds; set => SetProperty(ref _seconds, value); }
		private string _cvvhaserrortext = "";
		public string CVVHaserrorText { get => _cvvhaserrortext; set => SetProperty(ref _cvvhaserrortext, value); }
		private string _datehaserrortext = "";
		public string DateHasErrorText { get => _datehaserrortext; set => SetProperty(ref _datehaserrortext, value); }
		private bool _resendOtp = true;
		public bool ResendOtp { get => _resendOtp; set => SetProperty(ref _resendOtp, value); }
		private bool _btnenable = true;
		public bool BtnEnable { get => _btnenable; set => SetProperty(ref _btnenable, value); }
		private string _accountno = "";
		public string AccountNo { get => _accountno; set => SetProperty(ref _accountno, value); }
		private string _cardno = "";
		public string CardNo1 { get => _cardno; set => SetProperty(ref _cardno, value); }
		private string _currentatmlimit = "0";
		public string CurrentATMLimit { get => _currentatmlimit; set => SetProperty(ref _currentatmlimit, value); }
		private string _currentatmlimit1 = "0";
		public string CurrentATMLimit1 { get => _currentatmlimit1; set => SetProperty(ref _currentatmlimit1, value); }
		private string _currentecomlimit = "0";
		public string CurrentEcomLimit { get => _currentecomlimit; set => SetProperty(ref _currentecomlimit, value); }
		private string _currentposlimit = "0";
		public string CurrentPOSLimit { get => _currentposlimit; set => SetProperty(ref _currentposlimit, value); }
		private string _currentcontactlesslimit = "0";
		public string CurrentContactlessLimit { get => _currentcontactlesslimit; set => SetProperty(ref _currentcontactlesslimit, value); }
		/// <summary>
		/// Slider values for each channel. Clearing a channel checkbox resets the value to the
		/// card's current limit. When the channel is checked, the value the user chose is sent as
		/// the new limit.
		/// </summary>
		private int _atmvalue;
		public int SetATMValue { get => _atmvalue; set => SetProperty(ref _atmvalue, value); }
		private int _ecomvalue;
		public int SetEcomValue { get => _ecomvalue; set => SetProperty(ref _ecomvalue, value); }
		private int _posvalue;
		public int SetPOSValue { get => _posvalue; set => SetProperty(ref _posvalue, value); }
		private int contactlessvalue;
		public int SetContactlessValue { get => contactlessvalue; set => SetProperty(ref contactlessvalue, value); }
		private string _expirydate = "";
		public string ExpiryDate { get => _expirydate; set => SetProperty(ref _expirydate, value); }
		private string _cvvcode = "";
		public string CVVEntry { get => _cvvcode; set => SetProperty(ref _cvvcode, value); }
		private string _atmentryvalue = "";
		public string atmEntryValue { get => _atmentryvalue; set => SetProperty(ref _atmentryvalue, value); }
		/// <summary>
		/// These visibility flags are the strings "true" and "false", not bools. OnClickCardLimit
		/// compares Otpvisiblevalue with "true" to tell a resend from a first OTP request.
		/// </summary>
		private string _otpdiv = "";
		public string Otpvisiblevalue { get => _otpdiv; set => SetProperty(ref _otpdiv, value); }
		private string _cardetaildiv = "";
		public string Carddetailvisiblevalue { get => _cardetaildiv; set => SetProperty(ref _cardetaildiv, value); }
		private bool _atmentry = true;
		public bool ATMentry { get => _atmentry; set => SetProperty(ref _atmentry, value); }
		private bool _atmslider = true;
		public bool ATMslider { get => _atmslider; set => SetProperty(ref _atmslider, value); }
		private bool _ecomslider = true;
		public bool Ecomslider { get => _ecomslider; set => SetProperty(ref _ecomslider, value); }
		private bool _ecomentry = true;
		public bool Ecomentry { get => _ecomentry; set => SetProperty(ref _ecomentry, value); }
		private bool _posslider = true;
		public bool POSslider { get => _posslider; set => SetProperty(ref _posslider, value); }
		private bool _posentry = true;
		public bool Posentry { get => _posentry; set => SetProperty(ref _posentry, value); }
		private bool _contactlessslider = true;
		public bool Contactlessslider { get => _contactlessslider; set => SetProperty(ref _contactlessslider, value); }
		private bool _contactlessentry = true;
		public bool Contactlessentryentry { get => _contactlessentry; set => SetProperty(ref _contactlessentry, value); }
		private bool _cvvhaserror = false;
		public bool CVVHaserror { get => _cvvhaserror; set => SetProperty(ref _cvvhaserror, value); }

		public Command OnclickChangeLimit { get; }
		/// <summary>
		/// Only the checkbox commands set these flags. OnClickCardLimit reads them to decide which
		/// channel's new limit is sent. Contactless has no such flag.
		/// </summary>
		public bool atmCheck = false;
		public bool ecomCheck = false;
		public bool posCheck = false;
		public CardDetailListModel cardresponse;
		private string adi;
		private CardLimitDto limitDetails;
		/// <summary>
		/// Maximum limits filled by ValidateAllCardLimit. They stay null until that request
		/// completes, and the constructor does not await it.
		/// </summary>
		public string MaxATMLimit;
		public string MaxECOMLimit;
		public string MaxPOSLimit;
		private bool _otphaserror = false;
		public bool OTPHasError { get => _otphaserror; set => SetProperty(ref _otphaserror, value); }
		private bool _otpbtnenable = true;
		public bool OTPBtnEnable { get => _otpbtnenable; set => SetProperty(ref _otpbtnenable, value); }
		private bool _changelimitbtnenable = true;
		public bool ChangeLimitBtnEnable { get => _changelimitbtnenable; set => SetProperty(ref _changelimitbtnenable, value); }
		private string oTPErrorText = "";
		public string OTPErrorText
		{
			get => oTPErrorText;
			set => SetProperty(ref oTPErrorText, value);
		}
		/// <summary>
		/// Pending update, built in OnClickCardLimit and sent in OnClickOTPSubmit. It is one
		/// instance for the view model's lifetime, so fields set by an earlier submit remain unless
		/// a later one overwrites them.
		/// </summary>
		public UpdatedCardDetailModel updatedcarddata = new UpdatedCardDetailModel();

		public string atmlimitvalue { get; set;}
		public string poslimitvalue { get; set; }
		public string ecomlimitvalue { get; set; }
		public string contactleslimitvalue { get; set; }
		public Command ATMCheckedValue { get; }
		public Command EcomCheckedValue { get; }
		public Command PosCheckedValue { get; }
		public Command ContactlessCheckedValue { get; }
		
		private string _otpcode = "";
		public string OTPEntered { get => _otpcode; set => SetProperty(ref _otpcode, value); }
		private bool _datehaserror = true;
		public bool DateHasError { get => _datehaserror; set => SetProperty(ref _datehaserror, value); }
		public Command OnOTPSubmit { get; }

		/// <summary>
		/// Whether each channel's controls are enabled. BindCardDetail sets them by comparing each
		/// channel status with "Active", exact case.
		/// </summary>
		private bool _AtmIsEnaled = true;
		public bool AtmIsEnaled { get => _AtmIsEnaled; set => SetProperty(ref _AtmIsEnaled, value); }
		private bool _ecomIsEnaled = true;
		public bool ecomIsEnaled { get => _ecomIsEnaled; set => SetProperty(ref _ecomIsEnaled, value); }
		private bool _PosIsEnaled = true;
		public bool PosIsEnaled { get => _PosIsEnaled; set => SetProperty(ref _PosIsEnaled, value); }
	
		/// <summary>
		/// New limits computed by OnClickCardLimit: the slider value for a checked channel, or the
		/// card's current limit otherwise.
		/// </summary>
		private string NewAtmlimit;
		private string NewPoslimit;
		private string NewContactlesslimit = "0";
		private string NewEcomlimit;

		/// <summary>
		/// The commands are created after BindCardDetail. ValidateAllCardLimit is started without
		/// being awaited, so the constructor returns while the maximum-limit request is still
		/// running, and that request's error popups can appear after the page opens.
		/// </summary>
		public CardLimitViewModel(CardDetailListModel detailsListModel)
		{
			cardresponse = detailsListModel;
			Otpvisiblevalue = "false";
			BindCardDetail();
			this.OnclickChangeLimit = new Command(OnClickCardLimit);
			this.ATMCheckedValue = new Command(OnCheckChangeATM);
			this.EcomCheckedValue = new Command(OnCheckChangeECOM);
			this.PosCheckedValue = new Command(OnCheckChangePOS);
			this.ContactlessCheckedValue = new Command(OnCheckChangeContactless);
			this.OnOTPSubmit = new Command(OnClickOTPSubmit);
			ValidateAllCardLimit(cardresponse.CardNo, cardresponse.AccountNo, cardresponse.EnrollmentId);
		}

		/// <summary>
		/// Formats an amount string as currency using the hi-IN culture. The input is parsed with
		/// the invariant culture. On any parse failure the raw text is prefixed with the rupee sign
		/// instead, so "N/A" becomes "₹N/A". A null fare also reaches the fallback, where calling
		/// ToString on it throws out of this method.
		/// </summary>
		private string method(string fare)
		{
			string s;
			try
			{
				var amount = decimal.Parse(fare, System.Globalization.CultureInfo.InvariantCulture);
				s = string.Format(new System.Globalization.CultureInfo("hi-IN"), "{0:c}", amount);
			}
			catch (Exception ex)
			{
				s = "₹" + fare.ToString();
				ex.ToString();
			}
			return s;
		}
		/// <summary>
		/// Copies card fields into the bound properties and resets the edit controls. It runs at
		/// construction and again after a successful update. The empty catch swallows any
		/// exception, such as the one thrown by ToUpper on a null CardStatus. The properties after
		/// the failing line then keep their previous values.
		/// </summary>
		public void BindCardDetail()
		{
			try
			{
				this.CardNo1 = cardresponse.CardNo;
				this.AccountNo = cardresponse.AccountNo;
				this.CurrentATMLimit = "Current Limit: " + method(cardresponse.ATMLimit);
				this.CurrentEcomLimit = "Current Limit: " + method(cardresponse.ECOMLimit);
				this.CurrentPOSLimit = "Current Limit: " + method(cardresponse.POSLimit);

				// This comparison ignores case, so "active" and "ACTIVE" both show "Active". Any
				// other value, including an empty one, shows "Inactive".
				if (cardresponse.CardStatus.ToUpper() == "ACTIVE")
				{
					this.CardStatus = "Active";
				}
				else
				{
					this.CardStatus = "Inactive";
				}
				// Hides every entry and slider so that no channel is in edit mode; the checkbox
				// commands turn them back on. The atmCheck, ecomCheck and posCheck flags are not
				// reset here.
				this.ATMentry = false;
				this.ATMslider = false;
				this.POSslider = false;
				this.Posentry = false;
				this.Ecomentry = false;
				this.Ecomslider = false;
				this.Contactlessentryentry = false;
				this.Contactlessslider = false;
				// Unlike CardStatus, these comparisons are case-sensitive, so a status of "ACTIVE"
				// disables the channel.
				if (cardresponse.ATMStatus == "Active")
				{
					AtmIsEnaled = true;
				}
				else
				{
					AtmIsEnaled = false;
				}

				if (cardresponse.POSStatus == "Active")
				{
					PosIsEnaled = true;
				}
				else
				{
					PosIsEnaled = false;
				}
				if (cardresponse.ECOMStatus == "Active")
				{
					ecomIsEnaled = true;
				}
				else
				{
					ecomIsEnaled = false;
				}
			}
			catch (Exception)
			{ }
		}
		/// <summary>
		/// Checkbox handler for the ATM channel. obj is the checked state and is cast directly to
		/// bool, so a parameter that is not a bool throws. Unchecking clears the flag and resets
		/// the slider to the current limit. Convert.ToInt32 returns 0 for a null limit and throws
		/// for a value with decimals such as "500.00".
		/// </summary>
		private void OnCheckChangeATM(object obj)
		{
			TSession.sessionTimeOut(AppState.setOlderDate);
			AppState.setOlderDate = DateTime.Now;
			if ( (bool)obj == false)
			{
				this.atmCheck = false;
				this.SetATMValue = Convert.ToInt32(this.cardresponse.ATMLimit);
				this.ATMentry = false;
				this.ATMslider = false;
			}
			else
			{
				this.ATMentry = true;
				this.atmCheck = true;
				this.ATMslider = true;
			}
		}
		private void OnCheckChangeECOM(object obj)
		{
			TSession.sessionTimeOut(AppState.setOlderDate);
			AppState.setOlderDate = DateTime.Now;
			if ((bool)obj == false)
			{
				// The first assignment is overwritten at once; only the last value of ecomCheck
				// takes effect.
				this.ecomCheck = true;
				this.ecomCheck = false;
				this.SetEcomValue = Convert.ToInt32(this.cardresponse.ECOMLimit);
				this.Ecomentry = false;
				this.Ecomslider = false;
				
			}
			else
			{
				this.ecomCheck = false;
				this.ecomCheck = true;
				this.Ecomentry = true;
				this.Ecomslider = true;
			}
		}
		private void OnCheckChangePOS(object obj)
		{
			TSession.sessionTimeOut(AppState.setOlderDate);
			AppState.setOlderDate = DateTime.Now;
			if ((bool)obj == false)
			{
				this.posCheck = false;
				this.SetPOSValue = Convert.ToInt32(this.cardresponse.POSLimit);
				this.Posentry = false;
				this.POSslider = false;
			}
			else
			{
				this.posCheck = true;
				this.Posentry = true;
				this.POSslider = true;
			}
		}
		/// <summary>
		/// Only toggles visibility. No flag or value is recorded, so OnClickCardLimit never sends a
		/// contactless change.
		/// </summary>
		private void OnCheckChangeContactless(object obj)
		{
			TSession.sessionTimeOut(AppState.setOlderDate);
			AppState.setOlderDate = DateTime.Now;
			if ((bool)obj == false)
			{
				this.Contactlessentryentry = false;
				this.Contactlessslider = false;
			}
			else
			{
				this.Contactlessentryentry = true;
				this.Contactlessslider = true;
			}
		}

		/// <summary>
		/// Checks the chosen limits, stages them in updatedcarddata and requests an OTP for the
		/// change. For ATM, e-commerce and POS in turn, a set error flag on CardLimitScreen ends
		/// the whole command without a message. Otherwise the channel's new limit is the slider
		/// value if it is checked, or the current limit if not.
		/// </summary>
		private async void OnClickCardLimit(object obj)
		{
			TSession.sessionTimeOut(AppState.setOlderDate);
			AppState.setOlderDate = DateTime.Now;
			if (this.atmCheck == true)
			{
				if (CardLimitScreen.atmerrorFlag == false)
				{
					this.NewAtmlimit = this.SetATMValue.ToString();
				}
				else
				{
					return;
				}

			}
			else 
			{
				// atmCheck is a bool, so this inner test always holds whenever the outer one
				// fails.
				if (this.atmCheck == false)
				{
					if (CardLimitScreen.atmerrorFlag == false)
					{
						this.NewAtmlimit = this.cardresponse.ATMLimit;
					}
					else { return; }
				}
			}
			
			if (this.ecomCheck == true)
			{
				if (CardLimitScreen.ecomerrorFlag == false)
				{
					this.NewEcomlimit = this.SetEcomValue.ToString();
				}
				else { return; }
			}
			else if (this.ecomCheck == false)
			{
				if (CardLimitScreen.ecomerrorFlag == false)
				{
					this.NewEcomlimit = this.cardresponse.ECOMLimit;
				}
				else { return; }
			}
			if (this.posCheck == true)
			{
				if (CardLimitScreen.poserrorFlag == false)
				{
					this.NewPoslimit = this.SetPOSValue.ToString();
				}
				else { return; }
			}
			else if (this.posCheck == false)
			{
				if (CardLimitScreen.poserrorFlag == false)
				{
					this.NewPoslimit = this.cardresponse.POSLimit;
				}
				else { return; }
			}
			// Reached only when no error flag is set. With nothing checked there is no change to
			// send.
			if (atmCheck == false && ecomCheck == false && posCheck == false)
			{
				await AlertService.ShowDisplayAlert(AppState.BankName, "Please Change Limit.", "Ok", " ");
				return;
			}
			this.updatedcarddata.mobileNumber = AppState.Current.LoginResponse.CustomerNumber;
			this.updatedcarddata.CardNo = this.cardresponse.CardNo;
			this.updatedcarddata.otp = "";
			string cardlimittype;
			// Only the first checked channel is staged, in the order ATM, e-commerce, POS. For
			// example, with ATM and POS both checked, only the ATM status, limit and maximum are
			// copied and the OTP request names the ATM limit; the POS choice is not sent.
			if (this.atmCheck)
			{
				this.updatedcarddata.atmStatus = this.cardresponse.ATMStatus;
				this.updatedcarddata.ATMLimit = NewAtmlimit;
				this.updatedcarddata.MaxLimit = MaxATMLimit;
				cardlimittype = "ATM Withdrawal limit";
			}
			else if (this.ecomCheck)
			{
				this.updatedcarddata.ECOMStatus = this.cardresponse.ECOMStatus;
				this.updatedcarddata.ECOMLimit = NewEcomlimit;
				this.updatedcarddata.MaxLimit = MaxECOMLimit;
				cardlimittype = "E-comm limit";
			}

			else if (this.posCheck) 
			{
				this.updatedcarddata.POSStatus = this.cardresponse.POSStatus;
				this.updatedcarddata.POSLimit = NewPoslimit;
				this.updatedcarddata.MaxLimit = MaxPOSLimit;
				cardlimittype = "POS limit";
			}
			else
			{
				// At least one flag is true by this point, so the check above never lets control
				// reach this branch.
				cardlimittype = "POS limit";
			}
			this.updatedcarddata.intAction = "s";
			this.updatedcarddata.LbrCode = this.cardresponse.LbrCode;
			this.updatedcarddata.PrdAccountNumber = this.cardresponse.PrdAccountNumber;
			this.updatedcarddata.contactlessLimit = "0";
			this.updatedcarddata.contactlessStatus = "1";
			try
			{
				// The button stays disabled until a failure or a first successful OTP request
				// re-enables it. On a successful resend it is left disabled.
				this.ChangeLimitBtnEnable = false;
				FHttpClient.RestClient client = new FHttpClient.RestClient();
				FSwitchOTPGenerationRequest aadharverify = new FSwitchOTPGenerationRequest()
				{
					RequestType = "CARDLIMITPIN",
					variable1 = cardlimittype, variable2 = updatedcarddata.CardNo
				};
				fresponse = null;
				UserDialogs.Instance.ShowLoading("", null);
				fresponse = await client.Invoke<FSwitchOTPGenerationRequest, FResponse>(aadharverify, HeaderGlobal.Headers, "N");
				if (fresponse != null)
				{
					if (fresponse.Error != null)
					{
						// Replaces an empty or null message with the generic text, so the popups
						// below always have something to show.
						fresponse.Error.Message = ((fresponse.Error.Message == "") || (string.IsNullOrEmpty(fresponse.Error.Message)) ? AppState.Something_Went_Wrong : fresponse.Error.Message);
						// An Error.Code equal to Error.NoError means the call itself succeeded.
						// The resultCode in the body then decides whether the OTP was sent.
						if (fresponse.Error.Code == (int)Error.NoError)
						{
							this.ResponseStatusresponse = null;
							this.ResponseStatusresponse = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
							if (ResponseStatusresponse.resultCode == 0)
							{
								// A visible OTP section means this call is a resend. The entered
								// OTP is cleared and a success popup is shown instead of switching
								// sections.
								if (Otpvisiblevalue == "true")
								{
									OTPEntered = "";
									await PopupNavigation.Instance.PushAsync(new SuccessPopup("OTP resend successfully", 0), true);
								}
								else
								{
									ChangeLimitBtnEnable = true;
									this.Otpvisiblevalue = "true";
									this.Carddetailvisiblevalue = "false";
									OTPEntered = "";
								}
								UserDialogs.Instance.HideLoading();
								// Starts a new countdown on each success. A resend while a
								// countdown is running starts a second loop, and both loops write
								// to Seconds.
								OnTimeEvent();
							}
							else
							{
								UserDialogs.Instance.HideLoading();
								ChangeLimitBtnEnable = true;
								await PopupNavigation.Instance.PushAsync(new InfoPopup(string.IsNullOrEmpty(ResponseStatusresponse.Message) ? AppState.Something_Went_Wrong : ResponseStatusresponse.Message, 1), true);
							}
						}
						else
						{
							UserDialogs.Instance.HideLoading();
							ChangeLimitBtnEnable = true;
							if (fresponse.Error.Message == "")
							{
								await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 1), true);
							}
							else
							{
								await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, 1), true);
							}
						}
					}
					else
					{
						// Error is null in this branch, so Error?.Message is null and the generic
						// message is always shown.
						UserDialogs.Instance.HideLoading();
						ChangeLimitBtnEnable = true;
						if (string.IsNullOrEmpty(fresponse.Error?.Message))
						{
							await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 1), true);
						}
						else
						{
							await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, 1), true);
						}
					}
				}
				else
				{
					// fresponse is null here, so the generic message is always shown.
					UserDialogs.Instance.HideLoading();
					ChangeLimitBtnEnable = true;
					if (string.IsNullOrEmpty(fresponse?.Error?.Message))
					{
						await PopupNavigation.Instance.PushAsync(new InfoPopup(AppState.Something_Went_Wrong, 1), true);
					}
					else
					{
						await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, 1), true);
					}
				}
			}
			catch (RestClientException apiException)
			{
				ChangeLimitBtnEnable = true;
				UserDialogs.Instance.HideLoading();
				// Status 500 shows the generic message. Status 400, 401 and any other status show
				// the server's message.
				if (apiException.StatusCode == (int)HttpStatusCode.BadRequest) // 400
				{
					await AlertService.ShowErrorAlert(apiException.ServerMessage);
				}
				else if (apiException.StatusCode == (int)HttpStatusCode.Unauthorized)
				{
					await AlertService.ShowErrorAlert(apiException.ServerMessage);
				}
				else if (apiException.StatusCode == (int)HttpStatusCode.InternalServerError)
				{
					await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
				}
				else
				{
					await AlertService.ShowErrorAlert(apiException.ServerMessage);
				}
			}

			catch (Exception EX)
			{
				UserDialogs.Instance.HideLoading();
				ChangeLimitBtnEnable = true;
				await AlertService.ShowErrorAlert(EX.Message);
			}
		}

		/// <summary>
		/// Counts down about 100 seconds for the resend label. After each one-second delay the
		/// post-decrement yields 99, 98 and so on down to 0, so the label reads "Resend OTP in 99
		/// Sec" after the first second. On the last pass time is 0, the label becomes "Resend OTP"
		/// and BtnEnable is set to true; every earlier pass holds it at false.
		/// </summary>
		private async void OnTimeEvent()
		{
			int resendTime = 99;
			for (int i = 0; i <= 99; i++)
			{
				await Task.Delay(1000);
				{
					var time = resendTime--;
					Seconds = "Resend OTP in " + time.ToString() + " Sec";
					BtnEnable = false;
					if (time == 0)
					{
						Seconds = "Resend OTP";
						BtnEnable = true;

					}
				}
			}
		}
		/// <summary>
		/// Fetches the card's maximum ATM, e-commerce and POS limits and stores them in the Max
		/// fields, which OnClickCardLimit copies into MaxLimit. It returns limitDetails, which
		/// after a failure still holds any earlier successful result, or null if there was none.
		/// Failures are reported by popups rather than thrown.
		/// </summary>
		public async Task<CardLimitDto> ValidateAllCardLimit(string cardNo,string Acc,string enid)
		{
			try
			{

				var FSwitchOverallCardLimitRequest = new FSwitchOverallCardLimitRequest()
				{
					cardNumber = cardNo,
					Enid = enid,
					CustNo = AppState.Current.LoginResponse.CustomerNumber,
					accountNumber = Acc,
					TxnType= "1"
                   
				};
				fresponse = null;
				fresponse = await new FHttpClient.RestClient().Invoke<FSwitchOverallCardLimitRequest, FResponse>(FSwitchOverallCardLimitRequest, HeaderGlobal.Headers, "N");
				if (fresponse != null)
				{
					if (fresponse.Error != null)
					{
						fresponse.Error.Message = ((fresponse.Error.Message == "") || (string.IsNullOrEmpty(fresponse.Error.Message)) ? AppState.Something_Went_Wrong : fresponse.Error.Message);
						if (fresponse.Error.Code == (int)Error.NoError)
						{
							// A null or empty body deserializes to null, which leads to the popup
							// branch below instead of the Max fields being updated.
							limitDetails = JsonConvert.DeserializeObject<CardLimitDto>(fresponse.Body);
							if (limitDetails != null)
							{
						       MaxATMLimit =	limitDetails.AtmMaxLimit;
								MaxECOMLimit =	limitDetails.EcomMaxLimit;
								MaxPOSLimit =	limitDetails.POSMaxLimit;
								UserDialogs.Instance.HideLoading();
							}
							else
							{
								UserDialogs.Instance.HideLoading();
								// The message was already replaced with the generic text when
								// empty, so this test is false and the InfoPopup branch runs.
								if (fresponse.Error.Message == "" || (string.IsNullOrEmpty(fresponse.Error.Message)))
								{
                                  await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
								}
								else
								{
									await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, 1), true);
                                    
								}
							}
						}
						else
						{
							UserDialogs.Instance.HideLoading();
							// The same normalization applies here, so a failed code always leads
							// to an InfoPopup with either the server text or the generic text.
							if (fresponse.Error.Message == "" || (string.IsNullOrEmpty(fresponse.Error.Message)))
							{
								await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
							}
							else
							{
								await PopupNavigation.Instance.PushAsync(new InfoPopup(fresponse.Error.Message, 1), true);
								
							}
						}
							
					}
					else
					{
						UserDialogs.Instance.HideLoading();
						await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
					}
				}
				else
				{
					UserDialogs.Instance.HideLoading();
					await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
				}
			}
			catch (RestClientException EX)
			{

				EX.ToString();
				UserDialogs.Instance.HideLoading();
				await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
			}
			catch (Exception EX)
			{
				EX.ToString();
				UserDialogs.Instance.HideLoading();
				await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
			}
			return limitDetails;
		}

		/// <summary>
		/// Checks the entered OTP, then sends the update that OnClickCardLimit staged in
		/// updatedcarddata. The two requests run in turn: if the OTP check fails, the entry is
		/// cleared, an error is shown and the update is not sent.
		/// </summary>
		private async void OnClickOTPSubmit(object obj)
		{
		    TSession.sessionTimeOut(AppState.setOlderDate);
			AppState.setOlderDate = DateTime.Now;
			// An empty OTP, or one shorter than six characters such as "12345", is rejected before
			// any request. Setting OTPHasError to false first makes the value change on every
			// rejection, so a SetProperty that skips equal values still raises a notification.
			if(OTPEntered == "")
			{
				OTPHasError = false;
				OTPHasError = true;
				OTPErrorText = "Please enter valid OTP";
				return;
			}
			else if (OTPEntered.Length<6)
			{
				OTPHasError = false;
				OTPHasError = true;
				OTPErrorText = "Please enter valid OTP";
				return;
			}
			updatedcarddata.otp = OTPEntered;

			try
			{
				OTPBtnEnable = false;
				FHttpClient.RestClient client = new FHttpClient.RestClient();
				FSwitchOTPValidationRequest aadharverify = new FSwitchOTPValidationRequest()
				{
					OneTimePass = OTPEntered,
					RequestType = "CARDLIMITPIN"
				};
				fresponse = null;
				UserDialogs.Instance.ShowLoading("", null);
				fresponse = await client.Invoke<FSwitchOTPValidationRequest, FResponse>(aadharverify, HeaderGlobal.Headers, "N");
				if (fresponse != null)
				{
					if (fresponse.Error != null)
					{
						fresponse.Error.Message = ((fresponse.Error.Message == "") || (string.IsNullOrEmpty(fresponse.Error.Message)) ? AppState.Something_Went_Wrong : fresponse.Error.Message);
						if (fresponse.Error.Code == (int)Error.NoError)
						{
							// The update combines the staged fields with the enrollment id and
							// customer number. Contactless is always sent with limit "0" and
							// status "1". expDt and cOffSet are not assigned anywhere in this
							// class, so they carry whatever UpdatedCardDetailModel holds.
							FSwitchUpdateAllCardDetailsRequest requestModel = new FSwitchUpdateAllCardDetailsRequest()
							{
								CardNo = updatedcarddata.CardNo.Trim(),
								ExpDt = updatedcarddata.expDt,
								COffSet = updatedcarddata.cOffSet,
								OTP = updatedcarddata.otp,
								ATMStatus = updatedcarddata.atmStatus,
								POSStatus = updatedcarddata.POSStatus,
								ECOMStatus = updatedcarddata.ECOMStatus,
								ATMLimit = updatedcarddata.ATMLimit,
								POSLimit = updatedcarddata.POSLimit,
								ECOMLimit = updatedcarddata.ECOMLimit,
								IntAction = updatedcarddata.intAction,
								LbrCode = updatedcarddata.LbrCode,
                                Enid = cardresponse.EnrollmentId,
                                CustNo = AppState.Current.LoginResponse.CustomerNumber,
                                MaxLimit = updatedcarddata.MaxLimit,
								PrdAccountNumber=updatedcarddata.PrdAccountNumber,
								ContactlessLimit = "0",
								ContactlessStatus = "1",
								Status = "LimitChangeStatus"
							};
							fresponse = null;
							UserDialogs.Instance.ShowLoading("", null);
							fresponse = await client.Invoke<FSwitchUpdateAllCardDetailsRequest, FResponse>(requestModel, HeaderGlobal.Headers, "N");
							if (fresponse != null)
							{
								if (fresponse.Error != null)
								{
									if (fresponse.Error.Code == (int)Error.NoError)
									{
										this.ResponseStatusresponse = JsonConvert.DeserializeObject<ResponseStatus>(fresponse.Body);
										// A non-zero resultCode shows the server message and
										// leaves the OTP screen open. The zero case below is the
										// only success path.
										if (ResponseStatusresponse.resultCode != 0)
										{
											UserDialogs.Instance.HideLoading();
											OTPBtnEnable = true;
											await PopupNavigation.Instance.PushAsync(new ErrorPopup(string.IsNullOrEmpty(ResponseStatusresponse.Message) ? AppState.Something_Went_Wrong : ResponseStatusresponse.Message, 1), true);
										}
										if (ResponseStatusresponse.resultCode == 0)
										{
											this.Otpvisiblevalue = "false";
											this.Carddetailvisiblevalue = "true";
											// Channels never staged have null limits in
											// updatedcarddata, so ?? keeps the card's existing
											// values. BindCardDetail then redraws the current
											// limits and collapses the edit controls.
											this.cardresponse.ATMLimit = updatedcarddata.ATMLimit ?? this.cardresponse.ATMLimit;
											this.cardresponse.ECOMLimit = updatedcarddata.ECOMLimit ?? this.cardresponse.ECOMLimit;
											this.cardresponse.POSLimit = updatedcarddata.POSLimit ?? this.cardresponse.POSLimit;
											cardresponse.ContactlessLimit = "0";
											this.OTPEntered = "";
											BindCardDetail();
											UserDialogs.Instance.HideLoading();
											await PopupNavigation.Instance.PushAsync(new SuccessPopup(ResponseStatusresponse.Message, 100), true);
											OTPBtnEnable = true;
                                          
 
										}
									}
									else
									{
										UserDialogs.Instance.HideLoading();
										OTPBtnEnable = true;
										// Unlike the OTP response, this response's message was not
										// normalized, so an empty one is checked here before
										// falling back to the generic text.
										if (fresponse.Error.Message == "")
										{
											await AlertService.ShowErrorAlert(AppState.Something_Went_Wrong);
										}
										else
										{
											await AlertService.ShowErrorAlert(fresponse.Error.Message);
										}
									}
								}
								else
								{
									UserDialogs.Instance.HideLoading();
									OTPBtnEnable = true;
									// Replacing the whole string with an empty one clears the
									// entry. The entry has at least six characters here, so
									// Replace gets a non-empty search value.
									OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
									await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
								}
							}
							else
							{
								UserDialogs.Instance.HideLoading();
								OTPBtnEnable = true;
								OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
								await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
							}
						}
						else
						{
							UserDialogs.Instance.HideLoading();
							OTPBtnEnable = true;
							OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
							if (fresponse.Error.Message == "" || (string.IsNullOrEmpty(fresponse.Error.Message)))
							{
								await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
							}
							else
							{
								await PopupNavigation.Instance.PushAsync(new ErrorPopup(fresponse.Error.Message , 0), true);
							}

						}
					}
					else
					{
						// The OTP response had no Error object, so the attempt is treated as
						// failed: the entry is cleared and the generic error is shown.
						UserDialogs.Instance.HideLoading();
						OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
						OTPBtnEnable = true;
						OTPEntered = string.Empty;
						await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
					}
				}
				else
				{
					UserDialogs.Instance.HideLoading();
					OTPBtnEnable = true;
					OTPEntered = OTPEntered.Replace(OTPEntered, string.Empty);
					await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 0), true);
				}
			}
			catch (RestClientException EX)
			{
				EX.ToString();
				UserDialogs.Instance.HideLoading();
				OTPBtnEnable = true;
				// Any exception clears the OTP and re-enables the submit button, so the user can
				// enter the code again or resend.
				OTPEntered = string.Empty;
				await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong,1), true);
			}
			catch (Exception EX)
			{
				EX.ToString();
				UserDialogs.Instance.HideLoading();
				OTPBtnEnable = true;
				OTPEntered = string.Empty;
				await PopupNavigation.Instance.PushAsync(new ErrorPopup(AppState.Something_Went_Wrong, 1), true);
			}
		}
    }
}
