/*
 * Exercises the gateway's discount and loyalty-point operations through a logged-in Session
 * client, with a new Session in each test so that balances, stock and transactions start from a
 * new gateway. Small helpers build sale lines, award points, redeem, read present stock and
 * consolidate a fixed BREAD sale. Each helper asserts only that the HTTP status is OK, because a
 * refusal comes back as 200 with Success false and a non-zero ResultCode in ResponseResultInfo.
 * The points and stock figures a test asserts follow from the amounts the earlier steps of the
 * same test pass in.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using BravaRia;
using TerminalGateway;
using Xunit;

namespace CyraVia.Tests
{
    public class LoyaltyTests
    {
        /// <summary>
        /// Every helper and test uses this one PAN, so points awarded by one call are the balance
        /// the next call in the same test sees.
        /// </summary>
        private const string Card = "6000111122223333";

        /// <summary>
        /// Builds one single-unit line per amount, coded P0, P1 and so on by position, with price
        /// equal to amount; Lines(30.20m, 12.50m) gives P0 at 30.20 and P1 at 12.50.
        /// </summary>
        private static List<SaleLine> Lines(params decimal[] amounts)
        {
            return amounts.Select((amount, i) => new SaleLine { ProductCode = "P" + i, Units = 1, ProductPrice = amount, Amount = amount }).ToList();
        }

        /// <summary>
        /// Awards points to Card for a one-line sale of the given amount and returns the body.
        /// salesDocument stays null unless a test later needs to find the award by its sales
        /// document.
        /// </summary>
        private static AwardPointsResponse Award(Session session, decimal amount, string salesDocument = null)
        {
            string APIError = null;
            AwardPointsResponse response = new AwardPointsResponse();
            AwardPointsRequest request = new AwardPointsRequest { PAN = Card, SalesDocumentIdentification = salesDocument, SalesLines = Lines(amount) };
            Assert.Equal(HttpStatusCode.OK, session.Client.AwardPoints(request, ref response, ref APIError));
            return response;
        }

        /// <summary>
        /// Sets PAN on the caller's own request object before sending, so tests pass requests
        /// without a PAN. Only the HTTP status is checked here, and Success is left to the caller.
        /// </summary>
        private static RedeemPointsResponse Redeem(Session session, RedeemPointsRequest request)
        {
            string APIError = null;
            request.PAN = Card;
            RedeemPointsResponse response = new RedeemPointsResponse();
            Assert.Equal(HttpStatusCode.OK, session.Client.RedeemPoints(request, ref response, ref APIError));
            return response;
        }

        /// <summary>
        /// Maps each present code to the theoretical stock reported at the moment of the call;
        /// ToDictionary throws if the same code is listed twice.
        /// </summary>
        private static Dictionary<string, int> Stock(Session session)
        {
            string APIError = null;
            GetRedeemablePresentsResponse response = new GetRedeemablePresentsResponse();
            Assert.Equal(HttpStatusCode.OK, session.Client.GetRedeemablePresents(new GetRedeemablePresentsRequest(), ref response, ref APIError));
            return response.Presents.ToDictionary(p => p.PresentCode, p => p.TheoreticalStock);
        }

        /// <summary>
        /// Consolidates a fixed sale of two BREAD at 2.50 (amount 5.00) for Card. The gateway gives
        /// BREAD a 10% discount, so the expected result is 0.50 off and 4.50 to pay.
        /// </summary>
        private static DiscountsConsolidationResponse Consolidate(Session session)
        {
            string APIError = null;
            DiscountsConsolidationResponse response = new DiscountsConsolidationResponse();
            List<SaleLine> lines = new List<SaleLine> { new SaleLine { ProductCode = "BREAD", Units = 2, ProductPrice = 2.5m, Amount = 5m } };
            Assert.Equal(HttpStatusCode.OK, session.Client.DiscountsConsolidation(new DiscountsConsolidationRequest { PAN = Card, SalesLines = lines }, ref response, ref APIError));
            return response;
        }

        [Fact]
        public void DiscountsCheckingAppliesOnlyTheListedProducts()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                List<SaleLine> lines = new List<SaleLine>
                {
                    new SaleLine { ProductCode = "COFFEE", Units = 2, ProductPrice = 1.5m, Amount = 3m },
                    new SaleLine { ProductCode = "BREAD", Units = 1, ProductPrice = 4m, Amount = 4m },
                    new SaleLine { ProductCode = "MILK", Units = 1, ProductPrice = 2m, Amount = 2m, DiscountType = RENDARENDiscountType.Percentage, DiscountValue = 50 },
                };
                DiscountsCheckingResponse response = new DiscountsCheckingResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.DiscountsChecking(new DiscountsCheckingRequest { SalesLines = lines }, ref response, ref APIError));
                // The discounts come from the gateway and not from the request: COFFEE gets 0.5
                // and BREAD 10. MILK's own 50% in the request is replaced with 0 because MILK is
                // not on the gateway's list.
                Assert.Equal(new[] { 0.5m, 10m, 0m }, response.SalesLines.Select(l => l.DiscountValue));
                Assert.Equal(RENDARENDiscountType.Percentage, response.SalesLines[1].DiscountType);
                // 0.9 is 0.5 off COFFEE plus 10% of BREAD's 4.00 (0.4). The sale was 3 + 4 + 2 =
                // 9, so 9 - 0.9 = 8.1 is left to pay.
                Assert.Equal(0.9m, response.AppliedTotalDiscount);
                Assert.Equal(8.1m, response.Amount);
                Assert.Equal(RENDARENCurrency.Euro, response.Currency);
            }
        }

        [Fact]
        public void DiscountsConsolidationRecordsTheDiscount()
        {
            using (Session session = new Session())
            {
                DiscountsConsolidationResponse response = Consolidate(session);

                Assert.True(response.ResponseResultInfo.Success);
                // This transaction id is what ConsolidatedDiscountsAnulationCancelsOnce passes
                // back to cancel the consolidation.
                Assert.False(string.IsNullOrEmpty(response.TransactionId));
                Assert.Equal(0.5m, response.AppliedTotalDiscount);
                Assert.Equal(4.5m, response.Amount);
            }
        }

        [Fact]
        public void ConsolidatedDiscountsAnulationCancelsOnce()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                ConsolidatedDiscountsAnulationRequest request = new ConsolidatedDiscountsAnulationRequest { TransactionId = Consolidate(session).TransactionId };
                ConsolidatedDiscountsAnulationResponse response = new ConsolidatedDiscountsAnulationResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.ConsolidatedDiscountsAnulation(request, ref response, ref APIError));
                Assert.True(response.ResponseResultInfo.Success);
                // A second anulation of the same id still answers HTTP 200; the refusal shows only
                // as Success false with a non-zero ResultCode.
                Assert.Equal(HttpStatusCode.OK, session.Client.ConsolidatedDiscountsAnulation(request, ref response, ref APIError));
                Assert.False(response.ResponseResultInfo.Success);
                Assert.NotEqual(0, response.ResponseResultInfo.ResultCode);
            }
        }

        [Fact]
        public void AwardPointsGivesOnePointPerWholeUnit()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                AwardPointsResponse response = new AwardPointsResponse();
                AwardPointsRequest request = new AwardPointsRequest { PAN = Card, SalesLines = Lines(30.20m, 12.50m) };

                Assert.Equal(HttpStatusCode.OK, session.Client.AwardPoints(request, ref response, ref APIError));
                // A card with no earlier awards starts at 0. 30.20 + 12.50 = 42.70 gives 42 points
                // with the fraction dropped, and the receipt text quotes that number.
                Assert.Equal(0, response.PreviousPoints);
                Assert.Equal(42, response.LaterPoints);
                Assert.False(string.IsNullOrEmpty(response.TransactionId));
                Assert.Equal("42 points awarded", response.ReceiptsInfo.ClientReceipt);
            }
        }

        [Fact]
        public void AvailablePointsBalanceReturnsTheAwardedPoints()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                Award(session, 42.70m);
                AvailablePointsBalanceResponse response = new AvailablePointsBalanceResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.AvailablePointsBalance(new AvailablePointsBalanceRequest { PAN = Card }, ref response, ref APIError));
                Assert.Equal(42, response.Points);
            }
        }

        [Fact]
        public void AwardedPointsAnulationTakesThePointsBackOnce()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                // The first award of 10 points gives the card a balance the anulation must leave
                // alone: 10 + 42 = 52 before and 10 after.
                Award(session, 10m);
                string transactionId = Award(session, 42.70m, "TICKET-7").TransactionId;
                AwardedPointsAnulationResponse response = new AwardedPointsAnulationResponse();

                // Found by PAN and sales document, as the transaction id given is not an award's.
                Assert.Equal(HttpStatusCode.OK, session.Client.AwardedPointsAnulation(new AwardedPointsAnulationRequest { TransactionId = "unknown", PAN = Card, SalesDocumentIdentification = "TICKET-7" }, ref response, ref APIError));
                Assert.True(response.ResponseResultInfo.Success);
                Assert.Equal(52, response.PreviousPoints);
                Assert.Equal(10, response.LaterPoints);

                // That award was already annulled by the call above, so cancelling it again by its
                // own transaction id is refused.
                Assert.Equal(HttpStatusCode.OK, session.Client.AwardedPointsAnulation(new AwardedPointsAnulationRequest { TransactionId = transactionId }, ref response, ref APIError));
                Assert.False(response.ResponseResultInfo.Success);
            }
        }

        [Fact]
        public void GetRedeemablePresentsListsTheCatalogue()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                GetRedeemablePresentsResponse response = new GetRedeemablePresentsResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.GetRedeemablePresents(new GetRedeemablePresentsRequest(), ref response, ref APIError));
                // Codes and points are compared in order, so the response must list presents in
                // the same order as Gateway.Catalogue, with the mug first.
                Assert.Equal(session.Gateway.Catalogue.Select(p => p.PresentCode + p.Points), response.Presents.Select(p => p.PresentCode + p.Points));
                Assert.Equal("Coffee mug", response.Presents[0].PresentDescription);
            }
        }

        [Fact]
        public void RedeemPointsCostsPresentsOrAmountAndIsRefusedWhenShort()
        {
            using (Session session = new Session())
            {
                // 100 whole units give 100 points to spend in the three redemptions below.
                Award(session, 100m);

                RedeemPointsResponse presents = Redeem(session, new RedeemPointsRequest { RedeemType = RENDARENRedeemType.ByPresents, Presents = new List<Present> { new Present { PresentCode = "CAP", UnitsToRedeem = 2 } } });
                Assert.True(presents.ResponseResultInfo.Success);
                // Two CAPs take 100 down to 50, so a CAP costs 25 points. Its stock falls by the
                // units redeemed, from 10 to 8, and the stock listing shows the same figure.
                Assert.Equal(100, presents.PreviousPoints);
                Assert.Equal(50, presents.LaterPoints);
                Assert.Equal(10, presents.Presents[0].PreviousStock);
                Assert.Equal(8, presents.Presents[0].LaterStock);
                Assert.Equal(8, Stock(session)["CAP"]);

                RedeemPointsResponse amount = Redeem(session, new RedeemPointsRequest { RedeemType = RENDARENRedeemType.ByAmount, Amount = 3m });
                // Redeeming by amount costs PointsPerCurrencyUnit points per currency unit, so 3
                // units take 3 times that rate off the 50 left.
                Assert.Equal(50 - 3 * Gateway.PointsPerCurrencyUnit, amount.LaterPoints);
                Assert.False(string.IsNullOrEmpty(amount.TransactionId));

                // One MUG costs 40 points (RedeemedPointsAnulationGivesPointsAndStockBackOnce goes
                // from 60 to 20 for one). The test expects the balance left here to fall short of
                // that, and the refusal must leave MUG stock at 3.
                RedeemPointsResponse beyond = Redeem(session, new RedeemPointsRequest { RedeemType = RENDARENRedeemType.ByPresents, Presents = new List<Present> { new Present { PresentCode = "MUG", UnitsToRedeem = 1 } } });
                Assert.False(beyond.ResponseResultInfo.Success);
                Assert.NotEqual(0, beyond.ResponseResultInfo.ResultCode);
                Assert.Equal(3, Stock(session)["MUG"]);
            }
        }

        [Fact]
        public void RedeemedPointsAnulationGivesPointsAndStockBackOnce()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                // 60 points less one MUG at 40 leaves 20, which is the balance the anulation
                // reports before it gives the points back.
                Award(session, 60m);
                RedeemPointsResponse redeemed = Redeem(session, new RedeemPointsRequest { RedeemType = RENDARENRedeemType.ByPresents, Amount = 4m, Presents = new List<Present> { new Present { PresentCode = "MUG", UnitsToRedeem = 1 } } });
                RedeemedPointsAnulationRequest request = new RedeemedPointsAnulationRequest { TransactionId = redeemed.TransactionId };
                RedeemedPointsAnulationResponse response = new RedeemedPointsAnulationResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.RedeemedPointsAnulation(request, ref response, ref APIError));
                Assert.True(response.ResponseResultInfo.Success);
                Assert.Equal(20, response.PreviousPoints);
                Assert.Equal(60, response.LaterPoints);
                // The Amount sent with the present redemption is recorded and returned by the
                // anulation, even though the redemption was by presents.
                Assert.Equal(4m, response.Amount);
                // MUG stock is back at 3, the level it had before the redemption took one.
                Assert.Equal(3, Stock(session)["MUG"]);

                // Repeating the anulation is refused, so the points and stock are not returned
                // twice.
                Assert.Equal(HttpStatusCode.OK, session.Client.RedeemedPointsAnulation(request, ref response, ref APIError));
                Assert.False(response.ResponseResultInfo.Success);
            }
        }
    }
}
