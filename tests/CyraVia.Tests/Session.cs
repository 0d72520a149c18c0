/*
 * Gives each test its own gateway on a free loopback port and a client already logged in with
 * fixed credentials, failing the test at construction if login is not 200. Disposing logs the
 * client out and then disposes the gateway.
 */
using System;
using System.Net;
using System.Net.Sockets;
using BravaRia;
using TerminalGateway;
using Xunit;

namespace CyraVia.Tests
{
    /// <summary>
    /// The stand-in gateway on a free loopback port, with a real client logged in to it.
    /// </summary>
    public sealed class Session : IDisposable
    {
        public Gateway Gateway { get; }
        public CyraVia Client { get; }
        public string Url { get; }

        public Session(int accessTokenExpirySeconds = 300)
        {
            // Binding to port 0 lets the OS pick a free port, which is read and then released so
            // the Gateway can take it.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();

            Gateway = new Gateway("http://127.0.0.1:" + port + "/api/");
            Url = "http://127.0.0.1:" + port + "/api";
            Client = new CyraVia(Url, accessTokenExpirySeconds);
            string APIError = null;
            Assert.Equal(HttpStatusCode.OK, Client.Login(NewLogin(), ref APIError));
        }

        public static LoginRequest NewLogin()
        {
            return new LoginRequest { RENDARENCommerceCode = "COMMERCE01", RENDARENCommercePassword = "secret", RENDARENTerminalCode = "TERMINAL01" };
        }

        /// <summary>
        /// Logging out first stops the client's token refresh timer before the gateway goes away.
        /// </summary>
        public void Dispose()
        {
            Client.Logout();
            Gateway.Dispose();
        }
    }
}
