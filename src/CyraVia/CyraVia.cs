/*
 * Wraps a remote HTTP API in blocking methods that each return the HTTP status and pass back a
 * typed response and an error text through ref parameters. Every call goes through ExecuteRequest,
 * which serializes the request with Json.NET, sends it through Execute_HTTP_Command over
 * HttpWebRequest, and deserializes a JSON body only when the status is OK. Login has to succeed
 * first: it stores the access and refresh tokens, the default timeout and the API version, and
 * starts a timer that renews the tokens before they expire. While the timer's handler is renewing,
 * the _RefreshingToken flag holds back authorized calls so that they send the new token. If every
 * renewal attempt fails, TokenNotRefreshed is raised with the collected error lines.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Text;
using System.Net;
using System.Net.Http;
using System.IO;
using Newtonsoft.Json;
using BravaRia;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using System.Threading;
using System.Timers;

namespace CyraVia
{
    /// <summary>
    /// Marked visible to COM. An instance holds one login session: the tokens, the timeout, the API
    /// version and the renewal timer are fields shared by all its calls and by the timer's thread.
    /// </summary>
    [ComVisible(true)]
    public class CyraVia
    {
        /// <summary>
        /// Token lifetime used when the constructor is given no expiry; with it the timer fires
        /// every 300 - 30 = 270 seconds.
        /// </summary>
        private const int DefaultAccessTokenExpirySeconds = 300;
        /// <summary>
        /// Number of seconds before expiry at which renewal starts. It also sets the retry budget:
        /// with 5 seconds between tries it allows 30 / 5 = 6 retries, so the retries' sleeps fill
        /// the 30-second margin.
        /// </summary>
        private const int RefreshTokenOffset = 30;
        /// <summary>
        /// Each call appends its resource path, such as "/login", directly to this value, so a
        /// trailing slash here would put a double slash in every URL.
        /// </summary>
        private string RENDARENApiUrl;
        /// <summary>
        /// Sent as the bearer token by every authorized call; only UpdateTokens and Logout write
        /// it.
        /// </summary>
        private string _AccessToken;
        /// <summary>
        /// Sent together with the current access token to /refreshtoken to obtain a new pair.
        /// </summary>
        private string _RefreshToken;
        /// <summary>
        /// Only UpdateTokens starts it, so no renewal runs before the first successful Login.
        /// </summary>
        private System.Timers.Timer timer;
        /// <summary>
        /// Default timeout in seconds, copied from the login request. Calls that pass no timeout of
        /// their own use it: Ping, the token refresh, and the start and end transaction calls. It
        /// stays 0 until Login succeeds, and 0 means no time limit.
        /// </summary>
        private uint ResponseTimeOut;
        /// <summary>
        /// Copied from the login request and put into each refresh request.
        /// </summary>
        private CPSAPIVersion CPSAPIVersion;

        /// <summary>
        /// True while the timer handler is renewing tokens; Execute_HTTP_Command polls it before it
        /// adds the Authorization header.
        /// </summary>
        private bool _RefreshingToken = false;

        private readonly object Execute_HTTP_CommandLock = new object();

        /// <summary>
        /// Runs on a thread-pool thread each time the timer elapses. It sends one refresh request
        /// and, while the status is not OK, retries every 5 seconds up to 6 times, so at most 7
        /// requests go out. On success, RefreshToken itself stores the new tokens and restarts the
        /// timer. Each failed attempt adds a line to APIErrors, and TokenNotRefreshed is raised
        /// only when no attempt succeeded.
        /// </summary>
        private void timerElapsedEvent(Object source, ElapsedEventArgs e)
        {
            int RefreshTokenTimeOutRetrySeconds = 5;
            // With the 30-second offset, 30 / 5 gives 6 retries. Integer division drops any
            // remainder, so an offset of 32 would still give 6.
            int NumRetries = RefreshTokenOffset / RefreshTokenTimeOutRetrySeconds;

            int RetryNumber = 1;
            List<string> APIErrors = new List<string>();
            // Starts as a failure code, so an exception thrown before any response still counts as
            // a failure in the check below.
            HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;

            try
            {
                // Set before the first request so that authorized calls from other threads wait
                // instead of sending the token that is being replaced.
                _RefreshingToken = true;

                // Built once from the tokens held now; every retry resends these same values.
                RefreshTokenRequest RefreshTokenrequest = new RefreshTokenRequest
                {
                    CPSAPIVersion = CPSAPIVersion,
                    AccessToken = _AccessToken,
                    RefreshToken = _RefreshToken
                };

                string APIError = null;
                // RefreshToken rejects a null response object, so a fresh instance is passed in;
                // the deserialized result, or null, replaces it.
                RefreshTokenResponse RefreshTokenresponse = new RefreshTokenResponse();
                httpStatusCode = RefreshToken(RefreshTokenrequest, ref RefreshTokenresponse, ref APIError);

                // RetryNumber starts at 1 and advances after each failed attempt, before the next
                // one. It passes NumRetries once the last retry is sent, whatever its result.
                while (httpStatusCode != HttpStatusCode.OK && RetryNumber <= NumRetries)
                {
                    // Logs the failed attempt that comes before this retry. For example, after the
                    // first request fails, the line reads "Retry Number: 1" with the server's
                    // error text, which is null when no HTTP response came back.
                    APIErrors.Add("Retry Number: " + RetryNumber + " Datetime: " + DateTime.Now + " - APIError: " + APIError);

                    // Waits 5 seconds between attempts. This blocks the timer's thread and keeps
                    // _RefreshingToken true, so authorized calls stay held for the whole retry
                    // run.
                    Thread.Sleep(RefreshTokenTimeOutRetrySeconds * 1000);
                    RetryNumber++;

                    // Reset before each attempt, so each logged line carries only the error text
                    // of its own attempt.
                    RefreshTokenresponse = new RefreshTokenResponse();
                    APIError = null;
                    httpStatusCode = RefreshToken(RefreshTokenrequest, ref RefreshTokenresponse, ref APIError);
                }
            }
            catch (Exception ex)
            {
                // An exception ends the retries; it is reported like a failed attempt.
                APIErrors.Add("Retry Number: " + RetryNumber + " Datetime: " + DateTime.Now + " - APIError: " + ex.Message);
            }
            finally
            {
                // Cleared in finally so that an exception cannot leave authorized calls waiting
                // forever.
                _RefreshingToken = false;
            }

            // This is reached when every retry has failed or an exception stopped the loop; a
            // retry that succeeded leaves the status OK and raises no event.
            if (httpStatusCode != HttpStatusCode.OK)
            {
                // The lines are joined with the platform newline; for example, seven failed
                // attempts give seven lines.
                OnTokenNotRefreshed(new TokenNotRefreshedEventArgs(String.Join(Environment.NewLine, APIErrors)));
            }
        }

        /// <summary>
        /// Raised on the timer's thread, not the caller's, after token renewal has failed; handlers
        /// run on that thread.
        /// </summary>
        public event TokenNotRefreshedEventHandler TokenNotRefreshed;

        /// <summary>
        /// Does nothing when no handler is subscribed.
        /// </summary>
        protected void OnTokenNotRefreshed(TokenNotRefreshedEventArgs e)
        {
            if (TokenNotRefreshed != null)
            {
                TokenNotRefreshed(this, e);
            }
        }

        /// <summary>
        /// Stores the base URL and builds the renewal timer without starting it. The interval is
        /// (expiry - 30) seconds, expressed in milliseconds: an expiry of 300 gives 270000 ms. An
        /// expiry of 30 or less makes the interval zero or negative, and System.Timers.Timer
        /// rejects that with an ArgumentException.
        /// </summary>
        public CyraVia(string RENDARENApiUrl = "https://www.terminal-gateway.example/api", int accessTokenExpirySeconds = DefaultAccessTokenExpirySeconds)
        {
            this.RENDARENApiUrl = RENDARENApiUrl;
            timer = new System.Timers.Timer((accessTokenExpirySeconds- RefreshTokenOffset)*1000);
            timer.Elapsed += timerElapsedEvent;
            timer.Enabled = false;
            // With AutoReset the timer keeps firing every interval; each successful renewal also
            // restarts the countdown through UpdateTokens.
            timer.AutoReset = true;
        }

        /// <summary>
        /// Shared path of every API call. It serializes a non-null request to JSON, picks the
        /// timeout, sends the request through Execute_HTTP_Command, and returns the deserialized
        /// object only on status OK with a JSON content type. In every other case it returns null
        /// and leaves the raw body in ResponseContent for the caller's error text.
        /// </summary>
        private object ExecuteRequest(object Request, string RequestMethod, string Resource, ref HttpStatusCode httpStatusCode, ref string ResponseContent, Type ResponseType, uint? ResponseTimeOut, bool AuthorizationNeeded = true)
        {
            //Serialize request when needed.
            object Response = null;
            string RequestContent = null;
            string RequestContentType = null;
            if (Request != null)
            {
                RequestContent = JSONSerialization(Request);
                RequestContentType = "application/json";
            }

            string ResponseContentType = null;

            uint TimeOut = this.ResponseTimeOut;
            // A timeout passed with the call wins: with 20 stored and 5 passed the request uses 5,
            // while a null keeps 20.
            if (ResponseTimeOut != null) TimeOut = ResponseTimeOut.Value;
            // The last argument is false only when the body is a RefreshTokenRequest, so the
            // refresh sent by the timer handler never waits on the flag that the same handler set.
            httpStatusCode = Execute_HTTP_Command(RENDARENApiUrl + Resource, RequestMethod, ref ResponseContent, ref ResponseContentType, TimeOut, RequestContent, RequestContentType, AuthorizationNeeded, Request == null || Request.GetType() != typeof(RefreshTokenRequest));


            //Deserialize response when needed.
            if (httpStatusCode == HttpStatusCode.OK)
            {
                // A null ResponseType, as Ping passes, skips parsing; the body then serves only as
                // error text.
                if (ResponseContent != null && ResponseType != null)
                {
                    // Matched with Contains because the header may carry parameters, as in
                    // "application/json; charset=utf-8".
                    if (ResponseContentType.Contains("application/json"))
                    {
                        Response = JSONDeserialization(ResponseContent, ResponseType);
                    }
                }
            }

            return Response;
        }

        /// <summary>
        /// Json.NET with default settings, so property names are written as declared.
        /// </summary>
        private string JSONSerialization(object JSONObject)
        {
            return JsonConvert.SerializeObject(JSONObject);
        }

        /// <summary>
        /// Returns an object of the given runtime type, which each caller casts back to its
        /// response class.
        /// </summary>
        private object JSONDeserialization(string Serialization, Type Type)
        {
            return JsonConvert.DeserializeObject(Serialization, Type);
        }

        /// <summary>
        /// Sends one request and reads the whole body as UTF-8 text. For any HTTP response it
        /// returns the server's status, including error statuses, which HttpWebRequest reports as a
        /// WebException. When the failure has no response, such as a timeout or a refused
        /// connection, it returns InternalServerError and leaves ResponseContent as it was.
        /// </summary>
        private HttpStatusCode Execute_HTTP_Command(string url, string RequestMethod, ref string ResponseContent, ref string ResponseContentType, uint TimeOut = 100, string RequestContent = null, string RequestContentType = null, bool AuthorizationNeeded = true, bool WaitRefreshingToken = true)
        {
            // Reported when no HTTP response is obtained.
            HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;

            // ServicePointManager's callback is static and process-wide, so it also governs other
            // HttpWebRequest calls in the process; it is reassigned on every call.
            ServicePointManager.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

            HttpWebRequest request = (HttpWebRequest) WebRequest.Create(url);
            // Seconds are converted to milliseconds: 0 means wait with no limit, and 15 gives
            // 15000.
            if(TimeOut==0) request.Timeout = Timeout.Infinite; else request.Timeout = (int)TimeOut * 1000;
            request.Method = RequestMethod;
            
            if (AuthorizationNeeded)
            {
                // Polls every 150 ms while a renewal is running, unless the caller opted out. The
                // token is read only after the wait, so after a successful renewal the new token
                // is sent.
                while (WaitRefreshingToken && _RefreshingToken)
                {
                    Thread.Sleep(150);
                }
                // After Logout the token is null, and the concatenation makes the header just
                // "Bearer ".
                request.Headers.Add(HttpRequestHeader.Authorization, "Bearer " + _AccessToken);
            }

            HttpWebResponse response = null;
            try
            {
                // Null or empty content sends no body and no Content-Type, as in the GET calls.
                if (!String.IsNullOrEmpty(RequestContent))
                {
                    // GetBytes on UTF8Encoding emits no byte-order mark, so ContentLength matches
                    // the bytes written.
                    UTF8Encoding encoding = new UTF8Encoding();
                    var requestBytes = encoding.GetBytes(RequestContent);

                    // ContentLength and ContentType have to be set before GetRequestStream,
                    // because HttpWebRequest no longer accepts header changes after that.
                    request.ContentLength = requestBytes.Length;
                    request.ContentType = RequestContentType;

                    using (Stream requestStream = request.GetRequestStream())
                    {
                        requestStream.Write(requestBytes, 0, requestBytes.Length);
                    }
                }
                
                // Throws WebException for statuses outside 2xx and for network failures; both go
                // to the catch below.
                response = (HttpWebResponse)request.GetResponse();

                var responseStream = response.GetResponseStream();
                var streamReader = new StreamReader(responseStream, Encoding.UTF8);
                // Read before the body; ExecuteRequest uses it to decide whether to parse JSON.
                ResponseContentType = response.ContentType;
                ResponseContent = streamReader.ReadToEnd();

                // Any 2xx status arrives here. Callers compare with OK, so a 204, for example, is
                // passed back as NoContent and handled as a failure.
                httpStatusCode = response.StatusCode;
            }
            catch (WebException e){
                // For HTTP errors the status and the error body are taken from the exception's
                // response, so APIError carries the server's text.
                if(e.Response!=null && e.Response.GetType().Equals(typeof(HttpWebResponse)))
                {
                    // Kept in response so that the finally below closes it as well.
                    response = (HttpWebResponse)e.Response;
                    httpStatusCode = response.StatusCode;
                    // The error body goes into ResponseContent, which callers copy into APIError.
                    // ResponseContentType is not set on this path, and ExecuteRequest parses only
                    // on OK anyway.
                    using (var errorReader = new StreamReader(e.Response.GetResponseStream(), Encoding.UTF8)) ResponseContent = errorReader.ReadToEnd();
                }
            }
            finally
            {
                // Closing the response, the error one included, releases the connection even when
                // reading the body throws.
                if (response != null)
                {
                    response.Close();
                }
            }

            return httpStatusCode;
        }

        /// <summary>
        /// Accepts a certificate only when the TLS handshake reported no policy error: no name
        /// mismatch, no missing certificate and no chain error.
        /// </summary>
        private bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain,SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == SslPolicyErrors.None;
        }

        /// <summary>
        /// Stopping and then starting restarts the countdown, so the next renewal comes a full
        /// interval after these tokens arrived, which is 270 seconds with the default expiry. It is
        /// called from Login on the caller's thread and from RefreshToken on the timer's thread.
        /// </summary>
        private void UpdateTokens(string accessToken, string refreshToken)
        {
            timer.Stop();

            _AccessToken = accessToken;
            _RefreshToken = refreshToken;

            timer.Start();
        }

        #region API Methods

        /// <summary>
        /// Sends a GET without authorization, body or response type, so it can test reachability
        /// before Login. It uses the stored timeout, which is 0 (no limit) until Login succeeds.
        /// </summary>
        public HttpStatusCode Ping(ref string APIError)
        {
            string RequestMethod = "GET";
            string Resource = "/ping";

            string ResponseContent = null;

            HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
            this.ExecuteRequest(null, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, null, null, false);
            if (httpStatusCode != HttpStatusCode.OK)
            {
                // When no HTTP response came back, the body is still null, so APIError is set to
                // null.
                APIError = ResponseContent;
            }

            return httpStatusCode;
        }

        /// <summary>
        /// Sends the credentials without a bearer token. On OK it stores the returned token pair,
        /// starts the renewal timer, and keeps the request's timeout and API version for later
        /// calls that give none. Every other authorized call depends on this having succeeded
        /// first.
        /// </summary>
        public HttpStatusCode Login(LoginRequest request, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/login";

            string ResponseContent = null;

            LoginResponse response = new LoginResponse();

            // A null request returns BadRequest at once, and no HTTP request is made.
            if (request == null)
            {
                APIError = "Invalid login request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid login response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                // The timeout comes from the login request itself, because the stored one is not
                // yet set on a first login.
                response = (LoginResponse)this.ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut, false);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                else
                {
                    // The tokens are stored before the timeout and version, so the timer is
                    // already running when the method returns. A second successful Login replaces
                    // the tokens and restarts the countdown.
                    UpdateTokens(response.AccessToken, response.RefreshToken);
                    ResponseTimeOut = request.ResponseTimeOut;
                    CPSAPIVersion = request.CPSAPIVersion;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Works only locally and sends nothing to the server. It stops renewals and clears both
        /// tokens, while the stored timeout and API version stay. Stopping the timer does not
        /// interrupt a handler that is already running.
        /// </summary>
        public void Logout()
        {
            timer.Stop();

            _AccessToken = null;
            _RefreshToken = null;
        }

        /// <summary>
        /// Posts the current token pair to /refreshtoken without an Authorization header. On OK it
        /// stores the new pair and restarts the timer through UpdateTokens. Only the timer handler
        /// calls it.
        /// </summary>
        private HttpStatusCode RefreshToken(RefreshTokenRequest request, ref RefreshTokenResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/refreshtoken";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid refresh token request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid refresh token response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                // A null timeout means the login timeout is used. The false flag means the request
                // carries the tokens only in its JSON body.
                response = (RefreshTokenResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), null, false);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                else
                {
                    UpdateTokens(response.AccessToken, response.RefreshToken);
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Needs only a non-null response holder. On OK the holder is replaced by the parsed
        /// result; otherwise it becomes null and the server's text goes into APIError.
        /// </summary>
        public HttpStatusCode StartTransaction(ref StartTransactionResponse response, ref string APIError)
        {
            string RequestMethod = "GET";
            string Resource = "/starttransaction";

            string ResponseContent = null;

            if (response == null)
            {
                APIError = "Invalid start transaction response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                // This is a GET with no body; like every authorized call it waits for a refresh in
                // progress, so it sends the new token.
                response = (StartTransactionResponse)ExecuteRequest(null, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), null, true);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Follows the same pattern with /endtransaction: no request object, the stored login
        /// timeout, and a null response for any status except OK.
        /// </summary>
        public HttpStatusCode EndTransaction(ref EndTransactionResponse response, ref string APIError)
        {
            string RequestMethod = "GET";
            string Resource = "/endtransaction";

            string ResponseContent = null;

            if (response == null)
            {
                APIError = "Invalid end transaction response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                // This GET has no body either, and it too waits for a refresh in progress.
                response = (EndTransactionResponse)ExecuteRequest(null, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), null, true);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// An authorized POST: the authorization argument takes ExecuteRequest's default of true.
        /// The timeout comes from the request and overrides the login one.
        /// </summary>
        public HttpStatusCode TerminalInfo(TerminalInfoRequest request, ref TerminalInfoResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/terminalinfo";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid terminal info request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid terminal info response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (TerminalInfoResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Both null checks return BadRequest with their own message before any network traffic, so
        /// a BadRequest can come from this code or from the server; APIError tells the two apart.
        /// </summary>
        public HttpStatusCode TerminalOperationalStatus(TerminalOperationalStatusRequest request, ref TerminalOperationalStatusResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/terminaloperationalstatus";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid terminal operational status request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid terminal operational status response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (TerminalOperationalStatusResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// If the call fails without an HTTP response, the status is InternalServerError and
        /// APIError becomes null, because no body was read.
        /// </summary>
        public HttpStatusCode Restart(RestartRequest request, ref RestartResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/restart";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid restart request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid restart response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (RestartResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// The response argument serves only as a type carrier and a null guard. Its contents are
        /// never sent, and the ref is overwritten with the parsed object or null.
        /// </summary>
        public HttpStatusCode SetLanguage(SetLanguageRequest request, ref SetLanguageResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/setlanguage";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid set language request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid set language response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (SetLanguageResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Like every authorized POST here, it waits out a running token renewal before sending.
        /// That wait can span the renewal's 30 seconds of retry sleeps plus the refresh requests
        /// themselves.
        /// </summary>
        public HttpStatusCode EndCurrentOperation(EndCurrentOperationRequest request, ref EndCurrentOperationResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/endcurrentoperation";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid end current operation request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid end current operation response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (EndCurrentOperationResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// A request timeout of 0 makes this call wait for the response with no time limit.
        /// </summary>
        public HttpStatusCode TagReading(TagReadingRequest request, ref TagReadingResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/tagreading";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid tag reading request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid tag reading response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (TagReadingResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// A 2xx status other than OK, or an OK without a JSON content type, leaves the response
        /// null even though the server answered successfully.
        /// </summary>
        public HttpStatusCode ConfigurationMode(ConfigurationModeRequest request, ref ConfigurationModeResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/configurationmode";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid configuration mode request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid configuration mode response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (ConfigurationModeResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// APIError is written only on failure; on success it keeps whatever value the caller
        /// passed in.
        /// </summary>
        public HttpStatusCode StandaloneMode(StandaloneModeRequest request, ref StandaloneModeResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/standalonemode";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid standalone mode request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid standalone mode response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (StandaloneModeResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// The response type is taken from the holder's runtime type, so passing a subclass
        /// instance makes Json.NET build that subclass.
        /// </summary>
        public HttpStatusCode CheckTotalPaymentAmount(CheckTotalPaymentAmountRequest request, ref CheckTotalPaymentAmountResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/checktotalpaymentamount";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid check total payment amount request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid check total payment amount response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (CheckTotalPaymentAmountResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// HTTP failures are reported through the return value and APIError, not through
        /// exceptions. Exceptions other than WebException, such as a serialization error, still
        /// reach the caller.
        /// </summary>
        public HttpStatusCode Closure(ClosureRequest request, ref ClosureResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/closure";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid closure request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid closure response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (ClosureResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// A timeout or network failure returns InternalServerError with a null APIError, so this
        /// result alone does not show whether the server processed the payment.
        /// </summary>
        public HttpStatusCode Payment(PaymentRequest request, ref PaymentResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/payment";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid payment request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid payment response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (PaymentResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Nothing here retries; only token renewal does, so a failed refund is reported to the
        /// caller after one attempt.
        /// </summary>
        public HttpStatusCode PaymentRefund(PaymentRefundRequest request, ref PaymentRefundResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/paymentrefund";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid payment refund request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid payment refund response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (PaymentRefundResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Sends the bearer token that is current after any renewal wait. A renewal that failed
        /// leaves the old token in place, and that token is sent.
        /// </summary>
        public HttpStatusCode PaymentPreauthorization(PaymentPreauthorizationRequest request, ref PaymentPreauthorizationResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/paymentpreauthorization";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid payment preauthorization request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid payment preauthorization response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (PaymentPreauthorizationResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Each call builds its own HttpWebRequest, so calls from different threads share only the
        /// token fields and the stored settings.
        /// </summary>
        public HttpStatusCode PaymentConfirmation(PaymentConfirmationRequest request, ref PaymentConfirmationResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/paymentconfirmation";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid payment confirmation request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid payment confirmation response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (PaymentConfirmationResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// On OK the ref holds the parsed RechargeResponse. After a failure it holds null, not the
        /// holder the caller passed.
        /// </summary>
        public HttpStatusCode Recharge(RechargeRequest request, ref RechargeResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/recharge";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid recharge request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid recharge response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (RechargeResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Sent as a POST because the request object travels as the JSON body; the GET calls in
        /// this class carry no body.
        /// </summary>
        public HttpStatusCode AvailableFinancialBalance(AvailableFinancialBalanceRequest request, ref AvailableFinancialBalanceResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/availablefinancialbalance";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid available financial balance request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid available financial balance response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (AvailableFinancialBalanceResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// With a request timeout of 10, the HttpWebRequest timeout is 10000 ms. That limit covers
        /// sending and waiting for the response, but not the renewal wait that comes before them.
        /// </summary>
        public HttpStatusCode CashExpedition(CashExpeditionRequest request, ref CashExpeditionResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/cashexpedition";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid cash expedition request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid cash expedition response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (CashExpeditionResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Validation covers only null arguments. The request's contents are checked by the server,
        /// whose error body comes back in APIError.
        /// </summary>
        public HttpStatusCode DiscountsChecking(DiscountsCheckingRequest request, ref DiscountsCheckingResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/discountschecking";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid discounts checking request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid discounts checking response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (DiscountsCheckingResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Called before Login, this sends "Bearer " with no token and returns whatever status the
        /// server gives for it.
        /// </summary>
        public HttpStatusCode DiscountsConsolidation(DiscountsConsolidationRequest request, ref DiscountsConsolidationResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/discountsconsolidation";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid discounts consolidation request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid discounts consolidation response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (DiscountsConsolidationResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// The resource path is appended unchanged to the base URL, so the server receives exactly
        /// this spelling.
        /// </summary>
        public HttpStatusCode ConsolidatedDiscountsAnulation(ConsolidatedDiscountsAnulationRequest request, ref ConsolidatedDiscountsAnulationResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/consolidateddiscountsanulation";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid consolidated discounts anulation request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid consolidated discounts anulation response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (ConsolidatedDiscountsAnulationResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Blocks the calling thread until the response body is fully read or the timeout expires.
        /// </summary>
        public HttpStatusCode AwardPoints(AwardPointsRequest request, ref AwardPointsResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/awardpoints";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid award points request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid award points response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (AwardPointsResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// The cast of ExecuteRequest's result matches here, because the object was built from
        /// response.GetType().
        /// </summary>
        public HttpStatusCode AwardedPointsAnulation(AwardedPointsAnulationRequest request, ref AwardedPointsAnulationResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/awardedpointsanulation";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid awarded points anulation request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid awarded points anulation response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (AwardedPointsAnulationResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// The whole response body is read into memory as one string before it is parsed.
        /// </summary>
        public HttpStatusCode AvailablePointsBalance(AvailablePointsBalanceRequest request, ref AvailablePointsBalanceResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/availablepointsbalance";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid available points balance request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid available points balance response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (AvailablePointsBalanceResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// If the token has expired because renewal failed, the server's reply comes back like any
        /// other error; this method does not log in again.
        /// </summary>
        public HttpStatusCode RedeemPoints(RedeemPointsRequest request, ref RedeemPointsResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/redeempoints";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid redeem points request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid redeem points response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (RedeemPointsResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// The local BadRequest paths leave the response unchanged, so for a null request the
        /// caller's holder comes back as it was passed.
        /// </summary>
        public HttpStatusCode RedeemedPointsAnulation(RedeemedPointsAnulationRequest request, ref RedeemedPointsAnulationResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/redeemedpointsanulation";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid redeemed points anulation request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid redeemed points anulation response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (RedeemedPointsAnulationResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }

        /// <summary>
        /// Like the other authorized POST calls, it sets response to null whenever the status is
        /// not OK, so check the status before reading the response.
        /// </summary>
        public HttpStatusCode GetRedeemablePresents(GetRedeemablePresentsRequest request, ref GetRedeemablePresentsResponse response, ref string APIError)
        {
            string RequestMethod = "POST";
            string Resource = "/getredeemablepresents";

            string ResponseContent = null;

            if (request == null)
            {
                APIError = "Invalid get redeemable presents request";
                return HttpStatusCode.BadRequest;
            }
            else if (response == null)
            {
                APIError = "Invalid get redeemable presents response";
                return HttpStatusCode.BadRequest;
            }
            else
            {
                HttpStatusCode httpStatusCode = HttpStatusCode.InternalServerError;
                response = (GetRedeemablePresentsResponse)ExecuteRequest(request, RequestMethod, Resource, ref httpStatusCode, ref ResponseContent, response.GetType(), request.ResponseTimeOut);

                if (httpStatusCode != HttpStatusCode.OK)
                {
                    APIError = ResponseContent;
                }
                return httpStatusCode;
            }
        }
        #endregion
    }
}
