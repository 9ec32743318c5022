using System.Net;

namespace OblaVo.Interfaces
{
	/// <summary>
	/// defines the proxy info provider
	/// </summary>
	public interface IProxyInfoProvider
	{
		/// <summary>
		/// Supplies the proxy settings as a WebProxy.
		/// </summary>
		WebProxy GetProxySettings();
	}
}
