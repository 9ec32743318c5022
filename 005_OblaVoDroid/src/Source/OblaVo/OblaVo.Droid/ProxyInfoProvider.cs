/*
 * Builds a WebProxy from the JVM's http.proxyHost and http.proxyPort system properties when both
 * are set, and returns null otherwise, which callers get as "no proxy".
 */
using Java.Lang;
using System.Net;

namespace PrineRo.Droid.DependencyService
{
    class ProxyInfoProvider : OblaVo.Interfaces.IProxyInfoProvider
    {
        public WebProxy GetProxySettings()
        {
            System.String proxyHost = JavaSystem.GetProperty("http.proxyHost");
            System.String proxyPort = JavaSystem.GetProperty("http.proxyPort");

            if (!string.IsNullOrEmpty(proxyHost) && !string.IsNullOrEmpty(proxyPort))
            {
                System.String proxyAddress = "http://" + proxyHost + ":" + proxyPort;
                WebProxy web = new WebProxy(proxyAddress);

                return web;
            }

            return null;
        }
    }
}
