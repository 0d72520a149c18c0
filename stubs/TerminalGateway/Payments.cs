// Stand-in for the terminal gateway server: payments, balances, totals and cash, kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using BravaRia;

namespace TerminalGateway
{
    public partial class Gateway
    {
        private class Operation
        {
            public string Id;
            public string Number;
            public string Kind;
            public string PAN;
            public decimal Amount;
            public decimal Refunded;
            public bool Confirmed;
            public RENDARENCurrency Currency;

            // What the operation takes from the card: payments and recharges count, refunds give back.
            public decimal Charged => Kind == "Refund" ? -Amount : Kind == "Preauthorization" ? 0 : Amount;
        }

        // Settings
        public string PresentedPAN { get; set; } = "4000123412341234";
        public decimal StartingBalance { get; set; } = 1000m;
        public List<CashHopper> Hoppers { get; } = new List<CashHopper>
        {
            new CashHopper { NumberId = 1, ContainedCurrencyValue = 2m, ContainedUnits = 5 },
            new CashHopper { NumberId = 2, ContainedCurrencyValue = 1m, ContainedUnits = 5 },
            new CashHopper { NumberId = 3, ContainedCurrencyValue = 0.5m, ContainedUnits = 5 },
            new CashHopper { NumberId = 4, ContainedCurrencyValue = 0.2m, ContainedUnits = 5 },
            new CashHopper { NumberId = 5, ContainedCurrencyValue = 0.1m, ContainedUnits = 5 },
        };

        private readonly Dictionary<string, Operation> operations = new Dictionary<string, Operation>();
        private readonly List<Operation> period = new List<Operation>();
        private int operationCount;

        private void AddPaymentRoutes()
        {
            On<PaymentRequest>("payment", Payment);
            On<PaymentPreauthorizationRequest>("paymentpreauthorization", r => Charge(new PaymentPreauthorizationResponse(), "Preauthorization", r.Amount, r));
            On<RechargeRequest>("recharge", r => Charge(new RechargeResponse(), "Recharge", r.Amount, r));
            On<PaymentConfirmationRequest>("paymentconfirmation", PaymentConfirmation);
            On<PaymentRefundRequest>("paymentrefund", PaymentRefund);
            On<AvailableFinancialBalanceRequest>("availablefinancialbalance", AvailableFinancialBalance);
            On<CheckTotalPaymentAmountRequest>("checktotalpaymentamount", r => Totals(new CheckTotalPaymentAmountResponse(), r.ReceiptType, r.Currency, period.Where(o => o.Currency == r.Currency)));
            On<ClosureRequest>("closure", Closure);
            On<CashExpeditionRequest>("cashexpedition", CashExpedition);
        }

        private string NextNumber()
        {
            return (++operationCount).ToString("D6");
        }

        private static ReceiptsInfo Receipts(RENDARENReceiptType type, string text)
        {
            string receipt = type == RENDARENReceiptType.Html ? "<p>" + text + "</p>" : text;
            return new ReceiptsInfo { ReceiptsType = type, ClientReceipt = receipt, MerchantReceipt = receipt };
        }

        /// <summary>
        /// Records a money operation on the request's PAN, or on the presented card, and fills the
        /// response from it; an amount of zero or less is refused.
        /// </summary>
        private T Charge<T>(T response, string kind, decimal amount, GeneralPaymentRequest request) where T : GeneralAmountedPaymentResponse
        {
            if (amount <= 0)
            {
                return Refuse(response, "The amount must be greater than zero", 2);
            }
            Operation operation = new Operation { Id = Guid.NewGuid().ToString("N"), Number = NextNumber(), Kind = kind, PAN = request.TagInfoRequest?.PAN ?? PresentedPAN, Amount = amount, Currency = request.Currency };
            operations[operation.Id] = operation;
            period.Add(operation);

            if (response is RedeemablePaymentResponse redeemable)
            {
                redeemable.TransactionId = operation.Id;
            }
            response.RENDARENOperationNumber = operation.Number;
            response.AmountInfo = new AmountInfo { TagAmount = amount, Currency = request.Currency };
            response.TagInfoResponse = Tag(operation.PAN, RENDARENEncoding.Text);
            response.ReceiptsInfo = Receipts(request.ReceiptsType, kind + " " + operation.Number + ": " + amount.ToString("0.00") + " " + request.Currency);
            return Ok(response, kind + " accepted");
        }

        private static decimal Discount(SaleLine line)
        {
            return line.DiscountType == RENDARENDiscountType.Percentage ? Math.Round(line.Amount * line.DiscountValue / 100, 2) : line.DiscountValue;
        }

        private object Payment(PaymentRequest request)
        {
            PaymentResponse response = Charge(new PaymentResponse(), "Payment", request.Amount, request);
            if (response.ResponseResultInfo.Success)
            {
                response.SalesLines = request.SalesLines;
                response.AppliedTotalDiscount = request.SalesLines.Sum(Discount);
                response.OperationsGroup = request.OperationsGroup;
            }
            return response;
        }

        private object PaymentConfirmation(PaymentConfirmationRequest request)
        {
            if (!operations.TryGetValue(request.TransactionId, out Operation preauthorization) || preauthorization.Kind != "Preauthorization" || preauthorization.Confirmed)
            {
                return Refuse(new PaymentConfirmationResponse(), "No unconfirmed preauthorization " + request.TransactionId, 3);
            }
            if (request.Amount > preauthorization.Amount)
            {
                return Refuse(new PaymentConfirmationResponse(), "The amount exceeds the preauthorized " + preauthorization.Amount.ToString("0.00"), 4);
            }
            request.TagInfoRequest = new TagInfoRequest { PAN = preauthorization.PAN };
            PaymentConfirmationResponse response = Charge(new PaymentConfirmationResponse(), "Payment", request.Amount, request);
            preauthorization.Confirmed = response.ResponseResultInfo.Success;
            return response;
        }

        private object PaymentRefund(PaymentRefundRequest request)
        {
            string kind = request.PaymentRefundType == RENDARENPaymentRefundType.Recharge ? "Recharge" : "Payment";
            if (!operations.TryGetValue(request.TransactionId, out Operation original) || original.Kind != kind)
            {
                return Refuse(new PaymentRefundResponse(), "No " + kind.ToLower() + " " + request.TransactionId, 3);
            }
            if (request.Amount > original.Amount - original.Refunded)
            {
                return Refuse(new PaymentRefundResponse(), "Only " + (original.Amount - original.Refunded).ToString("0.00") + " is left to refund", 4);
            }
            request.TagInfoRequest = new TagInfoRequest { PAN = original.PAN };
            PaymentRefundResponse response = Charge(new PaymentRefundResponse(), "Refund", request.Amount, request);
            if (response.ResponseResultInfo.Success)
            {
                original.Refunded += request.Amount;
            }
            return response;
        }

        private object AvailableFinancialBalance(AvailableFinancialBalanceRequest request)
        {
            string pan = request.TagInfoRequest?.PAN ?? PresentedPAN;
            return Ok(new AvailableFinancialBalanceResponse
            {
                Amount = StartingBalance - operations.Values.Where(o => o.PAN == pan).Sum(o => o.Charged),
                Currency = request.Currency,
                TagInfoResponse = Tag(pan, RENDARENEncoding.Text)
            });
        }

        private T Totals<T>(T response, RENDARENReceiptType receiptType, RENDARENCurrency currency, IEnumerable<Operation> included) where T : APIMerchantPrintableOperationResponse
        {
            List<Operation> list = included.ToList();
            decimal total = list.Sum(o => o.Charged);
            response.AmountInfo = new AmountInfo { TagAmount = total, Currency = currency };
            response.ReceiptsInfo = Receipts(receiptType, list.Count + " operations, total " + total.ToString("0.00"));
            response.ReceiptsInfo.ClientReceipt = null;
            return Ok(response);
        }

        private object Closure(ClosureRequest request)
        {
            ClosureResponse response = Totals(new ClosureResponse(), request.ReceiptType, RENDARENCurrency.Euro, period);
            response.RENDARENOperationNumber = NextNumber();
            period.Clear();
            return response;
        }

        /// <summary>
        /// Pays the amount out of the hoppers, largest coin first; what the coins can't make up
        /// stays pending.
        /// </summary>
        private object CashExpedition(CashExpeditionRequest request)
        {
            decimal pending = request.Amount;
            foreach (CashHopper hopper in Hoppers.OrderByDescending(h => h.ContainedCurrencyValue))
            {
                int units = Math.Min(hopper.ContainedUnits, (int)(pending / hopper.ContainedCurrencyValue));
                hopper.PreviousLevel = hopper.ContainedUnits;
                hopper.ContainedUnits -= units;
                hopper.CurrentLevel = hopper.ContainedUnits;
                pending -= units * hopper.ContainedCurrencyValue;
            }
            return Ok(new CashExpeditionResponse
            {
                ReturnedAmount = request.Amount - pending,
                PendingReturnAmount = pending,
                Hoppers = Hoppers,
                Currency = request.Currency
            });
        }
    }
}
