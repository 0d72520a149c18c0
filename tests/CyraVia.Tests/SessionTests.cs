/*
 * Tests the client's login, logout, ping and token refresh against a Session's gateway.
 * TerminalInfo serves as a simple call that needs an authorized session. WaitFor polls a condition
 * in tests whose effect comes from the client's refresh timer rather than from a direct call.
 * Tests that need a client without a login create a fresh CyraVia on the Session's Url beside the
 * logged-in one.
 */
using System;
using System.Diagnostics;
using System.Net;
using System.Threading;
using BravaRia;
using Xunit;

namespace CyraVia.Tests
{
    public class SessionTests
    {
        /// <summary>
        /// Returns only the status and leaves the message in APIError, so tests can tell an
        /// authorized call (200) from a refused one (401).
        /// </summary>
        private static HttpStatusCode TerminalInfo(CyraVia client, ref string APIError)
        {
            TerminalInfoResponse response = new TerminalInfoResponse();
            return client.TerminalInfo(new TerminalInfoRequest(), ref response, ref APIError);
        }

        /// <summary>
        /// Checks every 20 ms until the condition holds or the seconds pass. It never fails by
        /// itself, so a timeout shows up in the asserts that follow.
        /// </summary>
        private static void WaitFor(Func<bool> condition, int seconds)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < seconds)
            {
                Thread.Sleep(20);
            }
        }

        [Fact]
        public void PingAnswersWithoutLogin()
        {
            using (Session session = new Session())
            {
                CyraVia fresh = new CyraVia(session.Url);
                string APIError = null;

                // Ping needs no token and, on success, leaves APIError null.
                Assert.Equal(HttpStatusCode.OK, fresh.Ping(ref APIError));
                Assert.Null(APIError);
            }
        }

        [Fact]
        public void LoginOpensAnAuthorizedSession()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                Assert.Equal(HttpStatusCode.OK, TerminalInfo(session.Client, ref APIError));
            }
        }

        [Fact]
        public void LoginRefusalsCarryTheGatewayText()
        {
            using (Session session = new Session())
            {
                CyraVia fresh = new CyraVia(session.Url);
                string APIError = null;
                LoginRequest wrongPassword = Session.NewLogin();
                wrongPassword.RENDARENCommercePassword = "wrong";
                LoginRequest noTerminal = Session.NewLogin();
                noTerminal.RENDARENTerminalCode = null;

                // A wrong password gives 401 and a missing terminal code gives 400, each with the
                // gateway's text copied into APIError. Neither login leaves fresh able to call
                // TerminalInfo.
                Assert.Equal(HttpStatusCode.Unauthorized, fresh.Login(wrongPassword, ref APIError));
                Assert.Equal("Unknown commerce, password or terminal", APIError);
                Assert.Equal(HttpStatusCode.BadRequest, fresh.Login(noTerminal, ref APIError));
                Assert.Equal("RENDAREN Terminal Code is required", APIError);
                Assert.Equal(HttpStatusCode.Unauthorized, TerminalInfo(fresh, ref APIError));
            }
        }

        [Fact]
        public void LogoutEndsTheSession()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                // After Logout the same client's calls are refused with 401 and the text checked
                // below.
                session.Client.Logout();

                Assert.Equal(HttpStatusCode.Unauthorized, TerminalInfo(session.Client, ref APIError));
                Assert.Equal("Missing or expired access token", APIError);
            }
        }

        [Fact]
        public void RefreshTimerSwapsTheTokenBeforeItExpires()
        {
            using (Session session = new Session(accessTokenExpirySeconds: 31))
            {
                string loginToken = session.Gateway.AccessToken;

                // The interval is 31 - 30 = 1 second; the stand-in refuses the old token once a
                // refresh has replaced it.
                WaitFor(() => session.Gateway.AccessToken != loginToken, 10);
                string APIError = null;

                Assert.NotEqual(loginToken, session.Gateway.AccessToken);
                // The call after the swap succeeds, so the client is now sending the refreshed
                // token.
                Assert.Equal(HttpStatusCode.OK, TerminalInfo(session.Client, ref APIError));
            }
        }

        [Fact]
        public void TokenNotRefreshedReportsEveryFailedRetryOnce()
        {
            // The timer fires every 36 - 30 = 6 seconds, which leaves room to stop it during the
            // first tick's 30 seconds of retries.
            using (Session session = new Session(accessTokenExpirySeconds: 36))
            {
                // A second login replaces the session's token pair, so each refresh is refused.
                string APIError = null;
                Assert.Equal(HttpStatusCode.OK, new CyraVia(session.Url).Login(Session.NewLogin(), ref APIError));
                int raised = 0;
                string errors = null;
                // The handler runs on the timer's thread, which is why the count uses Interlocked.
                // errors keeps the text of the latest event.
                session.Client.TokenNotRefreshed += (sender, e) => { errors = e.APIErrors; Interlocked.Increment(ref raised); };

                // Once the first tick is under way, stop the timer so that no second tick starts.
                WaitFor(() => session.Gateway.RefreshRequests > 0, 15);
                session.Client.Logout();
                WaitFor(() => raised > 0, 60);
                // The extra wait gives any second event time to arrive, so that an exact count of
                // 1 means something.
                Thread.Sleep(1500);

                Assert.Equal(1, raised);
                string[] lines = errors.Split(Environment.NewLine);
                // The single event carries six lines, one per failed retry, numbered 1 to 6 in
                // order and each ending in the gateway's refusal text.
                Assert.Equal(6, lines.Length);
                for (int i = 0; i < lines.Length; i++)
                {
                    Assert.StartsWith("Retry Number: " + (i + 1) + " ", lines[i]);
                    Assert.EndsWith(" - APIError: The token pair is not the current one", lines[i]);
                }
            }
        }
    }
}
