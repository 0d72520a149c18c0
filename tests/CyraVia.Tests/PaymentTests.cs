/*
 * Drives the client's payment-side operations against a new Gateway in each test: payments,
 * refunds, preauthorization and confirmation, recharges, the financial balance, period totals,
 * closure and cash expedition. Helpers pay, recharge and refund with Card and assert HTTP 200, and
 * Pay also requires Success. Because refusals arrive as 200 with Success false, tests that expect
 * a refusal check ResponseResultInfo. The amounts asserted later in a test follow from what
 * earlier steps in the same test paid, recharged or refunded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Net;
using BravaRia;
using Xunit;

namespace CyraVia.Tests
{
    public class PaymentTests
    {
        /// <summary>
        /// Payments, recharges and the balance query all use this PAN. One payment in the balance
        /// test uses another card so that it is left out of the balance.
        /// </summary>
        private const string Card = "4999000011112222";

        /// <summary>
        /// Fills TagInfoRequest in place rather than replacing it, so this relies on a new
        /// PaymentRequest coming with one. Success is asserted here, so a refused payment fails the
        /// calling test at this point.
        /// </summary>
        private static PaymentResponse Pay(Session session, decimal amount, string pan = Card)
        {
            string APIError = null;
            PaymentResponse response = new PaymentResponse();
            PaymentRequest request = new PaymentRequest { Amount = amount };
            request.TagInfoRequest.PAN = pan;
            Assert.Equal(HttpStatusCode.OK, session.Client.Payment(request, ref response, ref APIError));
            Assert.True(response.ResponseResultInfo.Success);
            return response;
        }

        /// <summary>
        /// Recharges a mobile target by amount with Card and checks only the HTTP status, so the
        /// caller can look at Success.
        /// </summary>
        private static RechargeResponse Recharge(Session session, decimal amount)
        {
            string APIError = null;
            RechargeResponse response = new RechargeResponse();
            RechargeRequest request = new RechargeRequest { Amount = amount, RechargeType = RENDARENRechargeType.Mobile, RechargableTargetId = "600000000" };
            request.TagInfoRequest.PAN = Card;
            Assert.Equal(HttpStatusCode.OK, session.Client.Recharge(request, ref response, ref APIError));
            return response;
        }

        /// <summary>
        /// Refunds against an earlier transaction, with the type defaulting to Payment.
        /// RechargeIsRecordedAndRefundableAsARecharge shows that the gateway only accepts a type
        /// that matches the kind of transaction named.
        /// </summary>
        private static PaymentRefundResponse Refund(Session session, string transactionId, decimal amount, RENDARENPaymentRefundType type = RENDARENPaymentRefundType.Payment)
        {
            string APIError = null;
            PaymentRefundResponse response = new PaymentRefundResponse();
            PaymentRefundRequest request = new PaymentRefundRequest { TransactionId = transactionId, Amount = amount, PaymentRefundType = type };
            Assert.Equal(HttpStatusCode.OK, session.Client.PaymentRefund(request, ref response, ref APIError));
            return response;
        }

        /// <summary>
        /// Reads the period's total in euros from AmountInfo.TagAmount; after a closure it reads 0.
        /// </summary>
        private static decimal Total(Session session)
        {
            string APIError = null;
            CheckTotalPaymentAmountResponse response = new CheckTotalPaymentAmountResponse();
            Assert.Equal(HttpStatusCode.OK, session.Client.CheckTotalPaymentAmount(new CheckTotalPaymentAmountRequest { Currency = RENDARENCurrency.Euro }, ref response, ref APIError));
            return response.AmountInfo.TagAmount;
        }

        [Fact]
        public void PaymentChargesTheCardAndAppliesTheLineDiscounts()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                PaymentRequest request = new PaymentRequest
                {
                    Amount = 36m,
                    ReceiptsType = RENDARENReceiptType.Html,
                    SalesLines = new List<SaleLine>
                    {
                        new SaleLine { ProductCode = "A", Units = 2, ProductPrice = 8, Amount = 16, DiscountType = RENDARENDiscountType.Amount, DiscountValue = 1.5m },
                        new SaleLine { ProductCode = "B", Units = 1, ProductPrice = 20, Amount = 20, DiscountType = RENDARENDiscountType.Percentage, DiscountValue = 10 },
                    }
                };
                request.TagInfoRequest.PAN = Card;
                PaymentResponse response = new PaymentResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.Payment(request, ref response, ref APIError));
                Assert.True(response.ResponseResultInfo.Success);
                // The charged amount stays at the 36 asked for, and the discounts are reported
                // apart: 1.50 off A plus 10% of B's 20 (2.00) gives 3.50.
                Assert.Equal(36m, response.AmountInfo.TagAmount);
                Assert.Equal(3.5m, response.AppliedTotalDiscount);
                Assert.Equal(new[] { "A", "B" }, response.SalesLines.Select(l => l.ProductCode));
                Assert.Equal(Card, response.TagInfoResponse.PAN);
                Assert.Equal(RENDARENTagKind.Visa, response.TagInfoResponse.TagKind);
                Assert.False(string.IsNullOrEmpty(response.TransactionId));
                Assert.Equal(RENDARENReceiptType.Html, response.ReceiptsInfo.ReceiptsType);
                // The receipt follows ReceiptsType, here HTML, and quotes the operation number and
                // the amount with two decimals followed by the currency name.
                Assert.Equal("<p>Payment " + response.RENDARENOperationNumber + ": 36.00 Euro</p>", response.ReceiptsInfo.ClientReceipt);
            }
        }

        [Fact]
        public void PaymentRefundIsRefusedBeyondWhatIsLeft()
        {
            using (Session session = new Session())
            {
                PaymentResponse payment = Pay(session, 20m);

                // Of the 20 paid, refunding 15 leaves 5, so the later 10 is refused and ResultInfo
                // states the 5.00 left.
                PaymentRefundResponse first = Refund(session, payment.TransactionId, 15m);
                Assert.True(first.ResponseResultInfo.Success);
                Assert.Equal(15m, first.AmountInfo.TagAmount);
                Assert.Equal(Card, first.TagInfoResponse.PAN);

                PaymentRefundResponse second = Refund(session, payment.TransactionId, 10m);
                Assert.False(second.ResponseResultInfo.Success);
                Assert.NotEqual(0, second.ResponseResultInfo.ResultCode);
                Assert.Equal("Only 5.00 is left to refund", second.ResponseResultInfo.ResultInfo);
            }
        }

        [Fact]
        public void PaymentConfirmationConfirmsAPreauthorizationOnceWithinItsAmount()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                // No PAN is set on the preauthorization, so the card the gateway reports is its
                // own PresentedPAN, as the confirmation below checks.
                PaymentPreauthorizationRequest preauthorization = new PaymentPreauthorizationRequest { Amount = 50m, PreauthorizationType = RENDARENPreauthorizationType.Withholding };
                PaymentPreauthorizationResponse held = new PaymentPreauthorizationResponse();
                Assert.Equal(HttpStatusCode.OK, session.Client.PaymentPreauthorization(preauthorization, ref held, ref APIError));
                Assert.True(held.ResponseResultInfo.Success);
                Assert.Equal(50m, held.AmountInfo.TagAmount);

                PaymentConfirmationResponse tooMuch = new PaymentConfirmationResponse();
                // 60 is more than the 50 held, so it is refused. The refusal does not use up the
                // preauthorization, because the 42 after it still succeeds.
                Assert.Equal(HttpStatusCode.OK, session.Client.PaymentConfirmation(new PaymentConfirmationRequest { TransactionId = held.TransactionId, Amount = 60m }, ref tooMuch, ref APIError));
                Assert.False(tooMuch.ResponseResultInfo.Success);

                PaymentConfirmationResponse confirmed = new PaymentConfirmationResponse();
                Assert.Equal(HttpStatusCode.OK, session.Client.PaymentConfirmation(new PaymentConfirmationRequest { TransactionId = held.TransactionId, Amount = 42m }, ref confirmed, ref APIError));
                Assert.True(confirmed.ResponseResultInfo.Success);
                Assert.Equal(42m, confirmed.AmountInfo.TagAmount);
                Assert.Equal(session.Gateway.PresentedPAN, confirmed.TagInfoResponse.PAN);

                PaymentConfirmationResponse again = new PaymentConfirmationResponse();
                // A confirmed preauthorization takes no second confirmation, even for 1.
                Assert.Equal(HttpStatusCode.OK, session.Client.PaymentConfirmation(new PaymentConfirmationRequest { TransactionId = held.TransactionId, Amount = 1m }, ref again, ref APIError));
                Assert.False(again.ResponseResultInfo.Success);
            }
        }

        [Fact]
        public void RechargeIsRecordedAndRefundableAsARecharge()
        {
            using (Session session = new Session())
            {
                RechargeResponse recharge = Recharge(session, 15m);
                Assert.True(recharge.ResponseResultInfo.Success);
                Assert.Equal(15m, recharge.AmountInfo.TagAmount);
                Assert.Equal("Recharge " + recharge.RENDARENOperationNumber + ": 15.00 Euro", recharge.ReceiptsInfo.MerchantReceipt);

                // Refunding a recharge with type Payment is refused, while the same amount with
                // type Recharge is accepted.
                Assert.False(Refund(session, recharge.TransactionId, 5m, RENDARENPaymentRefundType.Payment).ResponseResultInfo.Success);
                Assert.True(Refund(session, recharge.TransactionId, 5m, RENDARENPaymentRefundType.Recharge).ResponseResultInfo.Success);
            }
        }

        [Fact]
        public void AvailableFinancialBalanceIsLessPaymentsAndRechargesPlusRefunds()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                PaymentResponse payment = Pay(session, 100m);
                Recharge(session, 20m);
                Refund(session, payment.TransactionId, 30m);
                // This 7 is paid with another PAN and does not touch Card's balance.
                Pay(session, 7m, "4111000000000000");
                AvailableFinancialBalanceRequest request = new AvailableFinancialBalanceRequest();
                request.TagInfoRequest.PAN = Card;
                AvailableFinancialBalanceResponse response = new AvailableFinancialBalanceResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.AvailableFinancialBalance(request, ref response, ref APIError));
                // Payments and recharges lower the card's balance and refunds raise it:
                // StartingBalance - 100 - 20 + 30.
                Assert.Equal(session.Gateway.StartingBalance - 100m - 20m + 30m, response.Amount);
            }
        }

        [Fact]
        public void CheckTotalPaymentAmountSumsTheOperationsOfThePeriod()
        {
            using (Session session = new Session())
            {
                PaymentResponse payment = Pay(session, 10m);
                Recharge(session, 5.25m);
                Refund(session, payment.TransactionId, 2m);

                // Payments and recharges add to the total and refunds subtract from it: 10 + 5.25
                // - 2 = 13.25.
                Assert.Equal(13.25m, Total(session));
            }
        }

        [Fact]
        public void ClosurePrintsTheTotalsAndStartsANewPeriod()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                Pay(session, 10m);
                Pay(session, 2.5m);
                ClosureResponse response = new ClosureResponse();

                Assert.Equal(HttpStatusCode.OK, session.Client.Closure(new ClosureRequest(), ref response, ref APIError));
                // The closure reports the period's count and total, 2 operations for 10 + 2.5 =
                // 12.50. The total read afterwards is 0, so a new period has begun.
                Assert.Equal(12.5m, response.AmountInfo.TagAmount);
                Assert.Equal("2 operations, total 12.50", response.ReceiptsInfo.MerchantReceipt);
                Assert.False(string.IsNullOrEmpty(response.RENDARENOperationNumber));
                Assert.Equal(0m, Total(session));
            }
        }

        [Fact]
        public void CashExpeditionPaysLargestCoinsFirstAndLeavesTheRestPending()
        {
            using (Session session = new Session())
            {
                string APIError = null;
                CashExpeditionResponse response = new CashExpeditionResponse();

                // 5 x 2.00 + 3 x 1.00 + 1 x 0.10 = 13.10; no coin makes the last 0.05.
                Assert.Equal(HttpStatusCode.OK, session.Client.CashExpedition(new CashExpeditionRequest { Amount = 13.15m }, ref response, ref APIError));
                // ReturnedAmount and PendingReturnAmount together make up the 13.15 asked for.
                Assert.Equal(13.10m, response.ReturnedAmount);
                Assert.Equal(0.05m, response.PendingReturnAmount);
                // All five hoppers start at 5. The first gives all 5 of its coins, the second 3,
                // the third and fourth none and the fifth 1, which matches the breakdown above.
                Assert.Equal(new[] { 5, 5, 5, 5, 5 }, response.Hoppers.Select(h => h.PreviousLevel));
                Assert.Equal(new[] { 0, 2, 5, 5, 4 }, response.Hoppers.Select(h => h.CurrentLevel));
            }
        }
    }
}
