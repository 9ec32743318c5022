using System;

namespace PrineRo.FHttpClient
{
	/// <summary>
	/// A failed call to the FSwitch middleware: the HTTP status (or 400 for an error envelope) and the server's message.
	/// </summary>
	public class RestClientException : Exception
	{
		public RestClientException(int statusCode, string serverMessage) : base($"{statusCode}: {serverMessage}")
		{
			StatusCode = statusCode;
			ServerMessage = serverMessage;
		}

		public int StatusCode { get; }

		public string ServerMessage { get; }
	}
}
