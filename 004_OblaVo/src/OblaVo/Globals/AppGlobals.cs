using System;

namespace OblaVo.Globals
{
    public static class AppGlobals
    {
        // The FSwitch middleware: the environment variable OBLAVO_SERVICE_URL, else the local bank.
        public static string ServiceURL => Environment.GetEnvironmentVariable("OBLAVO_SERVICE_URL") ?? "http://localhost:5080/";
        public static string ApplicationVersionAndroid = "1.0.0";
        public static string ApplicationVersionIOS = "1.0.0";
    }
}
