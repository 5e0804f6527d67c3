/*
 * Holds proxy settings taken from a stored "address:port" string plus credentials, and turns them
 * into a WebProxy. The constructor replaces null inputs with empty strings, so the Proxy getter
 * only has to check for emptiness.
 */
using System.Net;

namespace Terra.Managment
{
    /// <summary>
    /// Nastavenie proxy servera, ako ho ukladá TerraRegisterSource ("adresa:port").
    /// </summary>
    public class ProxyServer
    {
        public ProxyServer()
            : this(false, string.Empty, string.Empty, string.Empty)
        {
        }

        public ProxyServer(bool enable, string adressPort, string userName, string password)
        {
            Enable = enable;
            adressPort = adressPort ?? string.Empty;
            // Splits at the last colon: "proxy.local:8080" gives address "proxy.local" and port
            // "8080", while text without a colon is all address and the port stays empty.
            int colon = adressPort.LastIndexOf(':');
            Adress = colon < 0 ? adressPort : adressPort.Substring(0, colon);
            Port = colon < 0 ? string.Empty : adressPort.Substring(colon + 1);
            Username = userName ?? string.Empty;
            Password = password ?? string.Empty;
        }

        public bool Enable { get; private set; }
        public string Adress { get; private set; }
        public string Port { get; private set; }
        public string Username { get; private set; }
        public string Password { get; private set; }

        /// <summary>
        /// Proxy pre volanie webovej služby; null, ak proxy nie je zapnuté alebo nemá adresu.
        /// </summary>
        public WebProxy Proxy
        {
            get
            {
                if (!Enable || string.IsNullOrEmpty(Adress))
                    return null;
                // int.Parse throws FormatException if the stored port is not a number.
                WebProxy proxy = string.IsNullOrEmpty(Port) ? new WebProxy(Adress) : new WebProxy(Adress, int.Parse(Port));
                // Credentials are attached only when a user name is set; the password may be
                // empty.
                if (!string.IsNullOrEmpty(Username))
                    proxy.Credentials = new NetworkCredential(Username, Password);
                return proxy;
            }
        }
    }
}
