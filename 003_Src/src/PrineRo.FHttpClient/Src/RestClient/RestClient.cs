using ElveTro.Models;
using Newtonsoft.Json;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace PrineRo.FHttpClient
{
	/// <summary>
	/// Talks to the FSwitch middleware: POSTs a request as JSON to ServiceURL + request type name,
	/// the headers as HTTP headers, and reads back the FResponse envelope.
	/// </summary>
	public class RestClient
	{
		private static readonly HttpClient http = new HttpClient();

		public static string ServiceURL { get; set; }

		public async Task<TResponse> Invoke<TRequest, TResponse>(TRequest request, FSwitchInputHeaders headers, string requestPaylod = "N")
		{
			var message = new HttpRequestMessage(HttpMethod.Post, ServiceURL.TrimEnd('/') + "/" + typeof(TRequest).Name)
			{
				Content = new StringContent(JsonConvert.SerializeObject(request), Encoding.UTF8, "application/json")
			};
			foreach (var property in typeof(FSwitchInputHeaders).GetProperties())
			{
				var value = property.Name == nameof(FSwitchInputHeaders.EncFlag) ? requestPaylod : headers == null ? null : property.GetValue(headers) as string;
				if (value != null) message.Headers.TryAddWithoutValidation(property.Name, value);
			}

			using (var response = await http.SendAsync(message))
			{
				var text = await response.Content.ReadAsStringAsync();
				if (!response.IsSuccessStatusCode)
					throw new RestClientException((int)response.StatusCode, string.IsNullOrEmpty(text) ? response.ReasonPhrase : text);

				var envelope = JsonConvert.DeserializeObject<FResponse>(text);
				if (typeof(TResponse) == typeof(FResponse))
					return (TResponse)(object)envelope;
				if (envelope?.Error == null || envelope.Error.Code != 0)
					throw new RestClientException(400, envelope?.Error?.Message);
				return JsonConvert.DeserializeObject<TResponse>(envelope.Body);
			}
		}

		public async Task<FResponse> Login(FSwitchLoginValidationsRequest request, FSwitchInputHeaders headers)
		{
			var response = await Invoke<FSwitchLoginValidationsRequest, FResponse>(request, headers);
			if (headers != null && response?.Error?.Code == 0 && !string.IsNullOrEmpty(response.Body))
				headers.JwtToken = JsonConvert.DeserializeObject<FSwitchLoginValidationsResponse>(response.Body)?.AccessToken;
			return response;
		}
	}
}
