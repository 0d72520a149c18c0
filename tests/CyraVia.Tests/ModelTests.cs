/*
 * Checks the client's model helpers without calling a gateway. It covers the text layout that
 * ToString and APIMessage.ObjectToString give to nested objects and lists, how TagInfoRequest
 * reads UTCTagExpiry strings of each accepted length into UTC dates, and that the client refuses a
 * null request or response with 400 before anything is sent.
 */
using System;
using System.Collections.Generic;
using System.Net;
using BravaRia;
using Xunit;

namespace CyraVia.Tests
{
    public class ModelTests
    {
        [Fact]
        public void ToStringIndentsNestedBlocksPrintsNullsAndOneBlockPerListItem()
        {
            GetRedeemablePresentsResponse response = new GetRedeemablePresentsResponse
            {
                Presents = new List<RedeemablePresent>
                {
                    new RedeemablePresent { PresentCode = "MUG", Points = 40 },
                    new RedeemablePresent { PresentCode = "CAP", Points = 25, DeliveryType = RENDARENRedeemablePresentDeliveryType.Deferred },
                },
                ResponseResultInfo = new ResponseResultInfo { Success = true, ResultCode = 0 }
            };
            // Each list property opens with its name and 25 dashes. The same dashes separate one
            // item from the next but do not follow the last item.
            string separator = new string('-', 25);

            // Unset strings print as Null, enums by name and numbers as their value. A nested
            // object prints its name with a trailing space and then its properties one tab deeper.
            string expected = string.Join(Environment.NewLine,
                "Presents: " + separator,
                "\tPresentCode: MUG", "\tPresentDescription: Null", "\tPoints: 40", "\tTheoreticalStock: 0", "\tDeliveryType: Immediate", "\tDeliveryTerm: 0", "\tPresentAbbreviatedDescription: Null",
                separator,
                "\tPresentCode: CAP", "\tPresentDescription: Null", "\tPoints: 25", "\tTheoreticalStock: 0", "\tDeliveryType: Deferred", "\tDeliveryTerm: 0", "\tPresentAbbreviatedDescription: Null",
                "ResponseResultInfo: ",
                "\tResultInfo: Null", "\tSuccess: True", "\tResultCode: 0");

            Assert.Equal(expected, response.ToString());

            // Items of other types, such as strings and numbers, print their value.
            string values = APIMessage.ObjectToString(new { Lines = new List<string> { "a", "b" }, Counts = new List<int> { 3 } });

            Assert.Equal(string.Join(Environment.NewLine, "Lines: " + separator, "\ta", separator, "\tb", "Counts: " + separator, "\t3"), values);
        }

        [Theory]
        [InlineData("1225", "2025-12-31T23:59:59")]
        [InlineData("022024", "2024-02-29T23:59:59")]
        [InlineData("15032026", "2026-03-15T23:59:59")]
        [InlineData("15032026081530", "2026-03-15T08:15:30")]
        [InlineData("12345", null)]
        [InlineData("12AB", null)]
        public void UTCDateTimeTagExpiryReadsEachAcceptedLength(string expiry, string expected)
        {
            // Four digits read as MMYY and six as MMYYYY, both to the last second of that month
            // (02 2024 gives the 29th, a leap year). Eight digits read as DDMMYYYY at 23:59:59 and
            // fourteen add HHMMSS. Any other length, or non-digits, gives null.
            DateTime? parsed = new TagInfoRequest { UTCTagExpiry = expiry }.UTCDateTimeTagExpiry();

            if (expected == null)
            {
                Assert.Null(parsed);
            }
            else
            {
                Assert.Equal(DateTime.Parse(expected), parsed.Value);
                // DateTime equality compares ticks only, so Kind is checked on its own to make
                // sure the result is marked UTC.
                Assert.Equal(DateTimeKind.Utc, parsed.Value.Kind);
            }
        }

        [Fact]
        public void NullRequestOrResponseIsRefusedLocally()
        {
            // Nothing listens on port 1: a call that went out would come back as 500, not 400.
            CyraVia client = new CyraVia("http://127.0.0.1:1/api");
            string APIError = null;
            PaymentResponse response = new PaymentResponse();

            // A null request is turned down with 400 and a fixed message, and the fixed message,
            // not a connection error, shows that no call went out.
            Assert.Equal(HttpStatusCode.BadRequest, client.Payment(null, ref response, ref APIError));
            Assert.Equal("Invalid payment request", APIError);

            // A null response passed by ref is refused the same way, with its own message.
            response = null;
            Assert.Equal(HttpStatusCode.BadRequest, client.Payment(new PaymentRequest { Amount = 5 }, ref response, ref APIError));
            Assert.Equal("Invalid payment response", APIError);
        }
    }
}
