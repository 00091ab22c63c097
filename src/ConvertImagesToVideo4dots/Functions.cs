using System.Net;

namespace VideoGenerator
{
    public static class Functions
    {
        /// <summary>
        /// Lets the program's web requests use TLS 1.2 beside the protocols the framework offers.
        /// </summary>
        public static void SetSecurityProtocol()
        {
            ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
        }
    }
}
