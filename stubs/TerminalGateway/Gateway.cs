// Stand-in for the terminal gateway server, which commands payment terminals and can't be had
// here. It answers the client's REST resources from the request and its own in-memory state.
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using BravaRia;
using Newtonsoft.Json;

namespace TerminalGateway
{
    /// <summary>
    /// Thrown by a handler to answer with a status other than 200 and a text body.
    /// </summary>
    public class GatewayException : Exception
    {
        public HttpStatusCode Status { get; }

        public GatewayException(HttpStatusCode status, string message) : base(message)
        {
            Status = status;
        }
    }

    public partial class Gateway : IDisposable
    {
        private class Route
        {
            public Type RequestType;
            public bool Authorized;
            public Func<object, object> Handler;
        }

        private readonly HttpListener listener = new HttpListener();
        private readonly Dictionary<string, Route> routes = new Dictionary<string, Route>();
        private readonly string basePath;

        // Settings
        public string CommerceCode { get; set; } = "COMMERCE01";
        public string CommercePassword { get; set; } = "secret";
        public string TerminalCode { get; set; } = "TERMINAL01";
        public string TerminalName { get; set; } = "Stand-in terminal";
        public string TerminalModel { get; set; } = "STAND-IN-1";
        public string SerialNumber { get; set; } = "SN-000001";

        // Session and terminal state
        private string accessToken;
        private string refreshToken;
        private bool transactionOpen;
        private bool configurationMode;
        private bool standaloneMode;
        private RENDARENLanguage? language;

        public string Prefix { get; }
        public string AccessToken => accessToken;
        public int RefreshRequests { get; private set; }

        public Gateway(string prefix)
        {
            Prefix = prefix;
            basePath = new Uri(prefix).AbsolutePath.TrimEnd('/');

            On<object>("ping", _ => null, false);
            On<LoginRequest>("login", Login, false);
            On<RefreshTokenRequest>("refreshtoken", RefreshToken, false);
            On<object>("starttransaction", _ => StartTransaction());
            On<object>("endtransaction", _ => EndTransaction());
            On<TerminalInfoRequest>("terminalinfo", TerminalInfo);
            On<TerminalOperationalStatusRequest>("terminaloperationalstatus", r => Ok(new TerminalOperationalStatusResponse { Status = transactionOpen ? RENDARENTerminalOperationalStatus.WaitingTag : RENDARENTerminalOperationalStatus.Iddle }));
            On<SetLanguageRequest>("setlanguage", r => { language = r.Language; return Ok(new SetLanguageResponse(), "Language set to " + r.Language); });
            On<ConfigurationModeRequest>("configurationmode", r => { configurationMode = r.Active; return Ok(new ConfigurationModeResponse(), "Configuration mode " + (r.Active ? "on" : "off")); });
            On<StandaloneModeRequest>("standalonemode", r => { standaloneMode = r.Active; return Ok(new StandaloneModeResponse(), "Standalone mode " + (r.Active ? "on" : "off")); });
            On<EndCurrentOperationRequest>("endcurrentoperation", r => Ok(new EndCurrentOperationResponse(), EndOpenTransaction()));
            On<RestartRequest>("restart", Restart);
            On<TagReadingRequest>("tagreading", r => Ok(new TagReadingResponse { TagInfoResponse = Tag(PresentedPAN, r.TagReadingConfiguration.PANEncoding) }));
            AddPaymentRoutes();
            AddLoyaltyRoutes();

            listener.Prefixes.Add(prefix);
            listener.Start();
            Task.Run(Listen);
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void On<TRequest>(string resource, Func<TRequest, object> handler, bool authorized = true)
        {
            routes["/" + resource] = new Route { RequestType = typeof(TRequest), Authorized = authorized, Handler = r => handler((TRequest)r) };
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(context));
            }
        }

        private void Serve(HttpListenerContext context)
        {
            HttpStatusCode status = HttpStatusCode.OK;
            string body;
            string contentType = "application/json";
            try
            {
                string requestBody = new StreamReader(context.Request.InputStream, Encoding.UTF8).ReadToEnd();
                object response;
                lock (routes)
                {
                    response = Dispatch(context.Request.Url.AbsolutePath.Substring(basePath.Length), context.Request.Headers["Authorization"], requestBody);
                }
                body = response == null ? "" : JsonConvert.SerializeObject(response);
            }
            catch (GatewayException e)
            {
                status = e.Status;
                body = e.Message;
                contentType = "text/plain";
            }
            catch (Exception e)
            {
                status = HttpStatusCode.InternalServerError;
                body = e.Message;
                contentType = "text/plain";
            }

            byte[] bytes = Encoding.UTF8.GetBytes(body);
            context.Response.StatusCode = (int)status;
            context.Response.ContentType = contentType + "; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
            context.Response.Close();
        }

        private object Dispatch(string resource, string authorization, string requestBody)
        {
            if (!routes.TryGetValue(resource, out Route route))
            {
                throw new GatewayException(HttpStatusCode.NotFound, "Unknown resource " + resource);
            }
            if (route.Authorized && (accessToken == null || authorization != "Bearer " + accessToken))
            {
                throw new GatewayException(HttpStatusCode.Unauthorized, "Missing or expired access token");
            }

            object request = JsonConvert.DeserializeObject(requestBody, route.RequestType);
            if (request != null)
            {
                List<ValidationResult> results = new List<ValidationResult>();
                if (!Validator.TryValidateObject(request, new ValidationContext(request), results, true))
                {
                    throw new GatewayException(HttpStatusCode.BadRequest, string.Join(Environment.NewLine, results.Select(r => r.ErrorMessage)));
                }
            }
            return route.Handler(request);
        }

        private static T Ok<T>(T response, string info = null) where T : APIOperationResponse
        {
            response.ResponseResultInfo = new ResponseResultInfo { Success = true, ResultCode = 0, ResultInfo = info };
            return response;
        }

        private static T Refuse<T>(T response, string info, int code = 1) where T : APIOperationResponse
        {
            response.ResponseResultInfo = new ResponseResultInfo { Success = false, ResultCode = code, ResultInfo = info };
            return response;
        }

        private static string NewToken()
        {
            return Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        }

        private LoginResponse IssueTokens(LoginResponse response)
        {
            accessToken = response.AccessToken = NewToken();
            refreshToken = response.RefreshToken = NewToken();
            return response;
        }

        #region Session

        private object Login(LoginRequest request)
        {
            if (request.RENDARENCommerceCode != CommerceCode || request.RENDARENCommercePassword != CommercePassword || request.RENDARENTerminalCode != TerminalCode)
            {
                throw new GatewayException(HttpStatusCode.Unauthorized, "Unknown commerce, password or terminal");
            }
            return IssueTokens(new LoginResponse());
        }

        private object RefreshToken(RefreshTokenRequest request)
        {
            RefreshRequests++;
            if (accessToken == null || request.AccessToken != accessToken || request.RefreshToken != refreshToken)
            {
                throw new GatewayException(HttpStatusCode.Unauthorized, "The token pair is not the current one");
            }
            return IssueTokens(new RefreshTokenResponse());
        }

        #endregion

        #region Terminal

        private object StartTransaction()
        {
            if (transactionOpen)
            {
                return Refuse(new StartTransactionResponse(), "A transaction is already open", (int)CodigosResultadoStartTransaction.OPERACION_NO_PERMITIDA);
            }
            transactionOpen = true;
            return Ok(new StartTransactionResponse(), "Transaction started");
        }

        private object EndTransaction()
        {
            if (!transactionOpen)
            {
                return Refuse(new EndTransactionResponse(), "No transaction is open", (int)CodigosResultadoEndTransaction.OPERACION_NO_PERMITIDA);
            }
            transactionOpen = false;
            return Ok(new EndTransactionResponse(), "Transaction ended");
        }

        private string EndOpenTransaction()
        {
            string info = transactionOpen ? "Open transaction ended" : "No operation in progress";
            transactionOpen = false;
            return info;
        }

        private object TerminalInfo(TerminalInfoRequest request)
        {
            return Ok(new TerminalInfoResponse
            {
                TerminalName = TerminalName,
                TerminalModel = TerminalModel,
                SerialNumber = SerialNumber,
                TerminalOperativeStatus = configurationMode ? RENDARENTerminalOperativeStatus.Stopped : RENDARENTerminalOperativeStatus.InService,
                Message = language?.ToString()
            });
        }

        private object Restart(RestartRequest request)
        {
            EndOpenTransaction();
            configurationMode = false;
            standaloneMode = false;
            return Ok(new RestartResponse(), request.RestartType + " restarted");
        }

        private static TagInfoResponse Tag(string pan, RENDARENEncoding encoding)
        {
            return new TagInfoResponse
            {
                PAN = encoding == RENDARENEncoding.Hex ? Convert.ToHexString(Encoding.ASCII.GetBytes(pan)) : pan,
                PANEncoding = encoding,
                TagKind = pan.StartsWith("4") ? RENDARENTagKind.Visa : pan.StartsWith("5") ? RENDARENTagKind.Mastercard : pan.StartsWith("3") ? RENDARENTagKind.American_Express : RENDARENTagKind.Propietary
            };
        }

        #endregion
    }
}
