/*
 * Keeps the app's shared runtime data in public static members that any code can read and
 * overwrite: device and SIM identifiers, account and loan details, bill payment values, session
 * flags and fixed user-facing messages. One instance, reached through Current, carries the login
 * response; every other value is static. ConvertToWords turns a whole number into English words
 * using the Indian grouping of Thousand, Lakhs and Crore, building its output recursively from
 * three word tables.
 */
using ElveTro.Models;
using System;

namespace PrineRo.FHttpClient.AppState

{
	public class AppState
	{


		/// <summary>
		/// Shared instance holding the per-login data. Its setter is public, so callers may replace
		/// it, but only code in this class can construct one.
		/// </summary>
		public static AppState Current { get; set; } = new AppState();

		public static string SMSKEY= "EXBKIMPSPRD -";
		public static string MSG_RECEIPENT = "9000000000";

		//Customer Relationship Codes
		public static string Custmorercase1 = "1";
		public static string Custmorercase2 = "2";
		public static string Custmorercase3 = "3";
		public static string Custmorercase4 = "4";
		public static string Custmorercase5 = "5";

		public static string defaultSimId { get; set; }
		public static string SMSSentFlag { get; set; }

		public static string imei1 { get; set; }
		public static string imei0 { get; set; }
		public static string imei { get; set; }


		public static string NETWORK_ERROR = "Please check your network";
		public static string GlobalLoadingText = "Please wait...";

		public static string ForceUpdateLinkAndroid = "https://play.google.com/store/apps/";
		public static string deviceId { get; set; }

		public static string BankName = " ";
		public static bool smsDelivered { get; set; }

		public static bool BBPSPayeeChecker { get; set; }

		public FSwitchLoginValidationsResponse LoginResponse { get; set; }


		public static bool IsDual = false;

		//MTI
		public static string mti = "PAYMENT";

		//AgentId
		public static string AgentId = "AGENT_ID_PLACEHOLDER";
		//paymentMode
		public static string paymentMode = "IMPS";

		//PaymentChannel
		public static string PaymentChannel = "MOBB";


		public static string MobileNumber { get; set; }
		public static string AccNumber { get; set; }
		public static string SavingAccountView { get; set; }

		public static string IFSC { get; set; }
		public static string totalbalance { get; set; }
		public static string BankNameStatck { get; set; }
		public static string Acctype { get; set; }

		public static string LoanAccountView { get; set; }



		public static string FDAccountView { get; set; }

		public static string AccNumberLoan { get; set; }
		public static string IFSCLoan { get; set; }
		public static string totalbalanceLoan { get; set; }
		public static string AcctypeLoan { get; set; }

		public static DateTime setOlderDate { get; set; }
		public static DateTime setNewerDate { get; set; }


		public static string GLAccNum = "2565";
		public static string SUCCESSFULLY = "successfully";

		//BBPS
		public static double conve_amount { get; set; }
		public static string payment_amount { get; set; }
		public static string billname { get; set; }
		public static string validateId { get; set; }

		public static string paymentchannel { get; set; }
		public static string billerid { get; set; }
		public static string billnumber { get;  set; }

		//flag to indicate whether it's holds null or not
		public static string payment_amount_flag { get; set; }

		public static string conve_amount_flag { get; set; }


		public static int Session_timeout_duration = 2;

		//FinBasic FY
		public static string currentFinYear { get; set; }

		public static string UserFirstName;

		public static string EPassFromDate;

		public static string EPassToDate;
		public static string EPassAccNo;

		/// <summary>
		/// Indexed directly by a digit from 0 to 9, and also used for the hundreds digit.
		/// </summary>
		private static string[] ones = {
			"Zero", "One", "Two", "Three", "Four", "Five", "Six", "Seven", "Eight", "Nine"
		};

		private static string[] teens = {
			"Ten", "Eleven", "Twelve", "Thirteen", "Fourteen", "Fifteen", "Sixteen", "Seventeen", "Eighteen", "Nineteen"
		};

		/// <summary>
		/// Indexed by the tens digit. Slots 0 and 1 stay empty because values below 20 are handled
		/// before this table is read.
		/// </summary>
		private static string[] tens = {
			"", "", "Twenty", "Thirty", "Forty", "Fifty", "Sixty", "Seventy", "Eighty", "Ninety"
		};
		public static string Quarter { get; set; }

		public static string FetchDataTime { get;  set; }

		public static bool FingerPrintExist = true;
		public static bool gallerychecker { get; set; }

		public static string Session_Expired__ = "Session expired due to inactivity";

		public static string Something_Went_Wrong = "There is technical issue, please try again later"; 

		public static bool PDFPage = false;


		public static bool Otppage = false;


		/// <summary>
		/// Private, so the only instances come from inside this class, such as the initializer of
		/// Current.
		/// </summary>
		private AppState() { }

		/// <summary>
		/// Each branch handles one magnitude band and recurses on the quotient and the remainder,
		/// so every smaller band is reused for larger numbers.
		/// </summary>
		public static string ConvertToWords(long number)
		{
			if (number < 0)
			{
				// Recurses on the absolute value, so -5 gives "minus Five".
				return "minus " + ConvertToWords(-number);
			}
			if (number < 10)
			{
				return ones[number];
			}
			if (number < 20)
			{
				return teens[number - 10];
			}
			if (number < 100)
			{
				// For 47, tens[4] gives "Forty" and ones[7] adds " Seven". For 40, the zero
				// remainder adds nothing.
				return tens[number / 10] + ((number % 10 != 0) ? " " + ones[number % 10] : "");
			}
			if (number < 1000)
			{
				// 305 gives "Three Hundred and Five". An exact multiple such as 300 stops at
				// "Three Hundred".
				return ones[number / 100] + " Hundred" + ((number % 100 != 0) ? " and " + ConvertToWords(number % 100) : "");
			}
			if (number < 100000)
			{
				string result = ConvertToWords(number / 1000) + " Thousand";
				if (number % 1000 != 0)
				{
					// "and" is added only when the remainder has no hundreds part. 1005 gives "One
					// Thousand and Five", while 1205 gives "One Thousand Two Hundred and Five".
					if (number % 1000 < 100)
					{
						result += " and";
					}
					result += " " + ConvertToWords(number % 1000);
				}
				return result;
			}
			if (number < 10000000)
			{
				// 1234567 splits into 12 and 34567. The remainder is at least 1000, so no "and" is
				// added, and the result is "Twelve Lakhs Thirty Four Thousand Five Hundred and
				// Sixty Seven".
				string result = ConvertToWords(number / 100000) + " Lakhs";
				if (number % 100000 != 0)
				{
					if (number % 100000 < 1000)
					{
						result += " and";
					}
					result += " " + ConvertToWords(number % 100000);
				}
				return result;
			}
			if (number < 1000000000)
			{
				// The quotient here is at most 99, so the recursive call stays within the
				// two-digit branches.
				string result = ConvertToWords(number / 10000000) + " Crore";
				if (number % 10000000 != 0)
				{
					if (number % 10000000 < 100000)
					{
						result += " and";
					}
					result += " " + ConvertToWords(number % 10000000);
				}
				return result;
			}
			// Values of one billion and above get this text instead of words, so callers receive a
			// string in every case.
			return "Number out of range";
		}


	}
}
