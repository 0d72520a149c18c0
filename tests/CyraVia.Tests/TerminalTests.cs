/*
 * Tests a terminal client against a gateway held by a Session, with each test opening its own
 * Session in a using block so no state carries from one test to the next. Small helpers wrap the
 * client calls, which fill a response through a ref parameter and return an HTTP status. The
 * helpers assert that status is OK and, where it matters, that the result reports success. Tests
 * chain calls in a set order and read the terminal's state back through TerminalInfo and
 * TerminalOperationalStatus, sometimes after setting gateway values to compare against.
 */
using System.Net;
using BravaRia;
using Xunit;

namespace CyraVia.Tests
{
    public class TerminalTests
    {
        /// <summary>
        /// Returns the filled TerminalInfo response after asserting only an OK status. It does not
        /// check ResponseResultInfo.Success, so callers that need it assert it themselves.
        /// </summary>
        private static TerminalInfoResponse Info(Session session)
        {
            string APIError = null;
            TerminalInfoResponse response = new TerminalInfoResponse();
            Assert.Equal(HttpStatusCode.OK, session.Client.TerminalInfo(new TerminalInfoRequest(), ref response, ref APIError));
            return response;
        }

        /// <summary>
        /// Unwraps just the operational status, since the tests compare only that field.
        /// </summary>
        private static RENDARENTerminalOperationalStatus Status(Session session)
        {
            string APIError = null;
            TerminalOperationalStatusResponse response = new TerminalOperationalStatusResponse();
            Assert.Equal(HttpStatusCode.OK, session.Client.TerminalOperationalStatus(new TerminalOperationalStatusRequest(), ref response, ref APIError));
            return response.Status;
        }

        /// <summary>
        /// Asserts both the HTTP status and Success, so calling this while a transaction is already
        /// open fails here: that refusal still comes back with status OK but Success false.
        /// </summary>
        private static void StartTransaction(Session session)
        {
            string APIError = null;
            StartTransactionResponse response = new StartTransactionResponse();
            Assert.Equal(HttpStatusCode.OK, session.Client.StartTransaction(ref response, ref APIError));
            Assert.True(response.ResponseResultInfo.Success);
        }

        /// <summary>
        /// Same pattern for toggling configuration mode, with the flag carried in the request's
        /// Active property.
        /// </summary>
        private static void ConfigurationMode(Session session, bool active)
        {
            string APIError = null;
            ConfigurationModeResponse response = new ConfigurationModeResponse();
            Assert.Equal(HttpStatusCode.OK, session.Client.ConfigurationMode(new ConfigurationModeRequest { Active = active }, ref response, ref APIError));
            Assert.True(response.ResponseResultInfo.Success);
        }

        [Fact]
        public void StartAndEndTransactionAreRefusedOutOfTurn()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                StartTransaction(session);
                StartTransactionResponse again = new StartTransactionResponse();
                EndTransactionResponse end = new EndTransactionResponse();

                // A second start while one is open still returns HTTP OK. The refusal shows only
                // as Success false and the OPERACION_NO_PERMITIDA code, cast to int because
                // ResultCode is compared as an integer.
                Assert.Equal(HttpStatusCode.OK, session.Client.StartTransaction(ref again, ref APIError));
                Assert.False(again.ResponseResultInfo.Success);
                Assert.Equal((int)CodigosResultadoStartTransaction.OPERACION_NO_PERMITIDA, again.ResponseResultInfo.ResultCode);

                // The same response object serves both EndTransaction calls. The first closes the
                // open transaction; the second finds none and is refused with the end-transaction
                // enum's own OPERACION_NO_PERMITIDA code.
                Assert.Equal(HttpStatusCode.OK, session.Client.EndTransaction(ref end, ref APIError));
                Assert.True(end.ResponseResultInfo.Success);
                Assert.Equal(HttpStatusCode.OK, session.Client.EndTransaction(ref end, ref APIError));
                Assert.False(end.ResponseResultInfo.Success);
                Assert.Equal((int)CodigosResultadoEndTransaction.OPERACION_NO_PERMITIDA, end.ResponseResultInfo.ResultCode);
            }
        }

        [Fact]
        public void TerminalInfoDescribesTheTerminal()
        {
            using (Session session = new Session())
            {
                // Set on the gateway before the query so the serial number can be checked against
                // a known value, while name and model are compared to whatever the gateway already
                // holds.
                session.Gateway.SerialNumber = "SN-4711";
                TerminalInfoResponse info = Info(session);

                Assert.Equal(session.Gateway.TerminalName, info.TerminalName);
                Assert.Equal(session.Gateway.TerminalModel, info.TerminalModel);
                Assert.Equal("SN-4711", info.SerialNumber);
                Assert.Equal(RENDARENTerminalOperativeStatus.InService, info.TerminalOperativeStatus);
                Assert.True(info.ResponseResultInfo.Success);
            }
        }

        [Fact]
        public void TerminalOperationalStatusFollowsTheTransaction()
        {
            using (Session session = new Session())
            {
                // A fresh session reports Iddle, and once a transaction starts the status moves to
                // WaitingTag.
                Assert.Equal(RENDARENTerminalOperationalStatus.Iddle, Status(session));
                StartTransaction(session);
                Assert.Equal(RENDARENTerminalOperationalStatus.WaitingTag, Status(session));
            }
        }

        [Fact]
        public void ConfigurationModeStopsTheTerminal()
        {
            using (Session session = new Session())
            {
                // Turning configuration mode on shows as Stopped in TerminalInfo, and turning it
                // off again returns InService.
                ConfigurationMode(session, true);
                Assert.Equal(RENDARENTerminalOperativeStatus.Stopped, Info(session).TerminalOperativeStatus);
                ConfigurationMode(session, false);
                Assert.Equal(RENDARENTerminalOperativeStatus.InService, Info(session).TerminalOperativeStatus);
            }
        }

        [Fact]
        public void RestartEndsTheTransactionAndClearsTheModes()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                // Both a configuration mode and an open transaction are set up first, so the
                // restart is shown to clear each: afterwards the status is Iddle and InService
                // again.
                ConfigurationMode(session, true);
                StartTransaction(session);
                RestartResponse response = new RestartResponse();

                // Only the result text is checked here, not Success.
                Assert.Equal(HttpStatusCode.OK, session.Client.Restart(new RestartRequest { RestartType = RENDARENRestartType.Service }, ref response, ref APIError));
                Assert.Equal("Service restarted", response.ResponseResultInfo.ResultInfo);
                Assert.Equal(RENDARENTerminalOperationalStatus.Iddle, Status(session));
                Assert.Equal(RENDARENTerminalOperativeStatus.InService, Info(session).TerminalOperativeStatus);
            }
        }

        [Fact]
        public void SetLanguageIsShownInTerminalInfo()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                SetLanguageResponse response = new SetLanguageResponse();

                // The chosen language is expected back as the Message text of a later TerminalInfo
                // call.
                Assert.Equal(HttpStatusCode.OK, session.Client.SetLanguage(new SetLanguageRequest { Language = RENDARENLanguage.Catalan }, ref response, ref APIError));
                Assert.True(response.ResponseResultInfo.Success);
                Assert.Equal("Catalan", Info(session).Message);
            }
        }

        [Fact]
        public void EndCurrentOperationEndsTheOpenTransaction()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                StartTransaction(session);
                EndCurrentOperationResponse response = new EndCurrentOperationResponse();

                // With a transaction open, ending the current operation closes it, which the Iddle
                // status afterwards confirms.
                Assert.Equal(HttpStatusCode.OK, session.Client.EndCurrentOperation(new EndCurrentOperationRequest(), ref response, ref APIError));
                Assert.Equal("Open transaction ended", response.ResponseResultInfo.ResultInfo);
                Assert.Equal(RENDARENTerminalOperationalStatus.Iddle, Status(session));
            }
        }

        [Fact]
        public void StandaloneModeIsSet()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                StandaloneModeResponse response = new StandaloneModeResponse();

                // Only what this call reports is checked, and no later query reads the mode back.
                Assert.Equal(HttpStatusCode.OK, session.Client.StandaloneMode(new StandaloneModeRequest { Active = true }, ref response, ref APIError));
                Assert.True(response.ResponseResultInfo.Success);
                Assert.Equal("Standalone mode on", response.ResponseResultInfo.ResultInfo);
            }
        }

        [Fact]
        public void TagReadingReturnsThePresentedCardHexEncoded()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                // Worked example: with Hex encoding, the PAN "5100" is expected as "35313030".
                // Each character becomes the two-digit hex code of its ASCII byte, so 5 is 0x35, 1
                // is 0x31 and 0 is 0x30.
                session.Gateway.PresentedPAN = "5100";
                TagReadingRequest request = new TagReadingRequest();
                // The encoding is set on the request's nested configuration object, which the
                // request constructor must create, since this line assigns into it directly. The
                // response is expected to echo the encoding back.
                request.TagReadingConfiguration.PANEncoding = RENDARENEncoding.Hex;
                TagReadingResponse response = new TagReadingResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.TagReading(request, ref response, ref APIError));
                Assert.Equal("35313030", response.TagInfoResponse.PAN);
                Assert.Equal(RENDARENEncoding.Hex, response.TagInfoResponse.PANEncoding);
                // The tag kind is expected to be Mastercard for a PAN beginning with 51.
                Assert.Equal(RENDARENTagKind.Mastercard, response.TagInfoResponse.TagKind);
            }
        }
    }
}
