/*
 * Defines the request and response classes exchanged by the API. They cover amounts, receipts,
 * discounts, cash expedition, totals checks, closures, payments, refunds, preauthorizations and
 * recharges. Payment requests form one inheritance chain: ReadingRequest, then
 * GeneralPaymentRequest, PaymentInfoRequest, GeneralPaymentWithSalesLinesRequest and
 * AutorizationPreauthorization, whose subclasses are PaymentRequest and
 * PaymentPreauthorizationRequest. Responses chain from TagReadingResponse through
 * GeneralPaymentResponse, GeneralAmountedPaymentResponse and RedeemablePaymentResponse to
 * PaymentResponse. Nested objects and lists are created in property initializers, so a new
 * instance can be filled in without null checks. The only logic is
 * TagInfoRequest.UTCDateTimeTagExpiry, which turns the expiry text into a UTC DateTime.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    /// <summary>
    /// The total is split into coin, bill and tag parts, each starting at 0. EuroRate starts at 1,
    /// matching the Euro default of Currency; no code here applies the rate.
    /// </summary>
    [ComVisible(true)]
    public class AmountInfo
    {
        // This class represents an abstract representation of an amount with coins, bills and tags
        
        [Required]
        public decimal CoinAmount { get; set; } = 0;

        [Required]
        public decimal BillAmount { get; set; } = 0;

        [Required]
        public decimal TagAmount { get; set; } = 0;

        [Required]
        public RENDARENCurrency Currency { get; set; } = RENDARENCurrency.Euro;

        [Required]
        public decimal EuroRate { get; set; } = 1;
    }

    /// <summary>
    /// Both receipts are typed as object, so nothing here constrains their form. ReceiptsType, Text
    /// by default, is the field that records which kind of receipt they hold.
    /// </summary>
    [ComVisible(true)]
    public class ReceiptsInfo
    {
        // This class represents a receipts system
        public object ClientReceipt { get; set; } = null;

        public object MerchantReceipt { get; set; } = null;

        [Required]
        public RENDARENReceiptType ReceiptsType { get; set; } = RENDARENReceiptType.Text;

    }

    public class VehicleInfo
    {
        public string LicensePlate { get; set; } = null;

        public uint Kilometers { get; set; } = 0;
    }

    /// <summary>
    /// Element type of CashExpeditionResponse.Hoppers. Every counter starts at 0; NumberId has no
    /// initializer but is also 0 by default.
    /// </summary>
    [ComVisible(true)]
    public class CashHopper
    {
        public int NumberId { get; set; }

        public decimal ContainedCurrencyValue { get; set; } = 0;

        public int ContainedUnits { get; set; } = 0;

        public int CurrentLevel { get; set; } = 0;

        public int PreviousLevel { get; set; } = 0;
    }

    /// <summary>
    /// Derives from DiscountsRequest rather than DiscountsRequestWithSalesLines, so it carries no
    /// sales lines. It identifies what to cancel by TransactionId, plus an optional PAN.
    /// </summary>
    [ComVisible(true)]
    public class ConsolidatedDiscountsAnulationRequest : DiscountsRequest
    {
        [Required]
        public string TransactionId { get; set; } = null;

        public string PAN { get; set; } = null;
    }

    [ComVisible(true)]
    public class ConsolidatedDiscountsAnulationResponse : APIOperationResponse
    {

    }

    public class DiscountsRequest : APIOperationRequest
    {

        public string SalesDocumentIdentification { get; set; } = null;
    }

    /// <summary>
    /// PAN carries no Required attribute here, while DiscountsConsolidationRequest marks its PAN as
    /// Required.
    /// </summary>
    [ComVisible(true)]
    public class DiscountsCheckingRequest : DiscountsRequestWithSalesLines
    {

        public string PAN { get; set; } = null;
    }

    [ComVisible(true)]
    public class DiscountsCheckingResponse : APIOperationResponse
    {
        [Required]
        public decimal Amount { get; set; } = 0;

        [Required]
        public decimal AppliedTotalDiscount { get; set; } = 0;

        [Required]
        public List<SaleLine> SalesLines { get; set; } = new List<SaleLine>();

        [Required]
        public RENDARENCurrency Currency { get; set; } = RENDARENCurrency.Euro;
    }

    [ComVisible(true)]
    public class DiscountsConsolidationRequest : DiscountsRequestWithSalesLines
    {
        [Required]
        public string PAN { get; set; } = null;

    }

    /// <summary>
    /// Extends the checking response with TransactionId, the value
    /// ConsolidatedDiscountsAnulationRequest.TransactionId asks for.
    /// </summary>
    [ComVisible(true)]
    public class DiscountsConsolidationResponse : DiscountsCheckingResponse
    {
        [Required]
        public string TransactionId { get; set; } = null;

    }

    public class DiscountsRequestWithSalesLines : DiscountsRequest
    {
        [Required]
        public List<SaleLine> SalesLines { get; set; } = new List<SaleLine>();

    }

    /// <summary>
    /// Shared base of PaymentRequest and PaymentPreauthorizationRequest. Through its parents it has
    /// the amount, sales lines, payer, eCommerce, tag and receipt data, and it adds the group,
    /// payment type, authentication mode and vehicle data.
    /// </summary>
    public class AutorizationPreauthorization : GeneralPaymentWithSalesLinesRequest
    {
        // This class inherits from the class GeneralPaymentWithSalesLinesRequest because all but one property is of use for this class
        // Optional
        public string OperationsGroup { get; set; } = null;

        public RENDARENPaymentType PaymentType { get; set; } = RENDARENPaymentType.Normal;

        public RENDARENAuthenticationMode AuthenticationMode { get; set; } = RENDARENAuthenticationMode.Auto;

        [Required]
        public VehicleInfo VehicleInfo { get; set; } = new VehicleInfo();
    }

    [ComVisible(true)]
    public class AvailableFinancialBalanceRequest : GeneralPaymentRequest
    {

        /// <summary>
        /// Nullable, so a caller can leave the amount unset instead of sending 0.
        /// </summary>
        public decimal? Amount { get; set; } // Optional
    }

    [ComVisible(true)]
    public class AvailableFinancialBalanceResponse : GeneralPaymentResponse
    {

        /// <summary>
        /// Unlike the request's Amount, this is not nullable, so an unset value reads as 0.
        /// </summary>
        public decimal Amount { get; set; } = 0; // Optional. // default 0

        [Required] // Either Euro or MerchantCurrency must be setted
        public RENDARENCurrency Currency { get; set; } = RENDARENCurrency.Euro;

    }

    [ComVisible(true)]
    public class CashExpeditionRequest : APIOperationRequest
    {
        [Required]
        public decimal Amount { get; set; } = 0;

        // Optional
        public string SalesDocumentIdentification { get; set; } = null;

        [Required]
        public RENDARENCurrency Currency { get; set; } = RENDARENCurrency.Euro;

    }

    [ComVisible(true)]
    public class CashExpeditionResponse : APIOperationResponse
    {
        [Required]
        public decimal ReturnedAmount { get; set; } = 0;

        [Required]
        public decimal PendingReturnAmount { get; set; } = 0;

        [Required]
        public List<CashHopper> Hoppers { get; set; } = new List<CashHopper>();

        [Required]
        public RENDARENCurrency Currency { get; set; } = RENDARENCurrency.Euro;

    }


    [ComVisible(true)]
    public class CheckTotalPaymentAmountRequest : APIMerchantPrintableOperationRequest
    {
        /// <summary>
        /// Unlike the other Currency properties, this one has no initializer. It starts at the
        /// enum's zero value rather than an explicit Euro.
        /// </summary>
        [Required]
        public RENDARENCurrency Currency { get; set; }

    }

    [ComVisible(true)]
    public class CheckTotalPaymentAmountResponse : APIMerchantPrintableOperationResponse
    {

    }

    [ComVisible(true)]
    public class ClosureRequest : APIMerchantPrintableOperationRequest
    {
        public RENDARENClosureType ClosureType { get; set; } = RENDARENClosureType.Terminal;
    }

    [ComVisible(true)]
    public class ClosureResponse : APIMerchantPrintableOperationResponse
    {
        [Required]
        public string RENDARENOperationNumber { get; set; } = null;

    }

    /// <summary>
    /// Common base of the confirmation, refund and redeemable (payment and recharge) responses.
    /// PaymentKind has no initializer and starts at its enum's zero value.
    /// InvoiceableByPaymentProcessingEntity stays null until set.
    /// </summary>
    public class GeneralAmountedPaymentResponse : GeneralPaymentResponse
    {
        public RENDARENPaymentKind PaymentKind { get; set; }

        public bool? InvoiceableByPaymentProcessingEntity { get; set; } = null;

        [Required]
        public AmountInfo AmountInfo { get; set; } = new AmountInfo();

        /// <summary>
        /// Starts as the enum member Unknow until a processed method is assigned.
        /// </summary>
        public RENDARENProcessedPaymentMethod ProcessedPaymentMethod { get; set; } = RENDARENProcessedPaymentMethod.Unknow;

        [Required]
        public PayerInfoResponse PayerInfoResponse { get; set; } = new PayerInfoResponse();

        [Required]
        public eCommerceInfoResponse eCommerceInfoResponse { get; set; } = new eCommerceInfoResponse();

    }

    [ComVisible(true)]
    public class PayerInfoResponse
    {

        public string PayerName { get; set; } = null;

        public string PayerEmail { get; set; } = null;

        public string PayerMobilePhone { get; set; } = null;

        public string PayerHomePhone { get; set; } = null;

        public string PayerWorkPhone { get; set; } = null;

        public string PayerTown { get; set; } = null;

        public RENDARENCountry? PayerCountry { get; set; } = null;

        public string PayerAddressLine1 { get; set; } = null;

        public string PayerAddressLine2 { get; set; } = null;

        public string PayerAddressLine3 { get; set; } = null;

        public string PayerPostCode { get; set; } = null;

        public string PayerProvince { get; set; } = null;
    }

    [ComVisible(true)]
    public class eCommerceInfoResponse
    {

        public CPSeCommerceIntegrationMode IntegrationMode { get; set; }

        public string PaymentUrl { get; set; } = null;

        public string PaymentHtml { get; set; } = null;

        public string BrowserIP { get; set; } = null;

        public bool? BrowserJavaEnabled { get; set; } = null;

        public bool? BrowserJavaScriptEnabled { get; set; } = null;

        public string BrowserIETF_BCP47Language { get; set; } = null;

        public string BrowserDescription { get; set; } = null;

        public string BrowserTimeZone { get; set; } = null;
    }

    /// <summary>
    /// Adds sales document, receipt type and tag data to ReadingRequest. TagReadingConfiguration
    /// and TagInfoRequest are created up front, so derived requests always start with both objects.
    /// </summary>
    public class GeneralPaymentRequest : ReadingRequest
    {
        // Optional
        public string SalesDocumentIdentification { get; set; }

        public RENDARENReceiptType ReceiptsType { get; set; } = RENDARENReceiptType.Text;

        // Provide TagReadingConfiguration

        [Required]
        public TagReadingConfiguration TagReadingConfiguration { get; set; } = new TagReadingConfiguration();

        // Provide again Tag data if it was previously readed

        [Required]
        public TagInfoRequest TagInfoRequest { get; set; } = new TagInfoRequest();
    }

    /// <summary>
    /// Tag data resent in a request. UTCTagExpiry is kept as text and only turned into a date on
    /// demand by UTCDateTimeTagExpiry.
    /// </summary>
    [ComVisible(true)]
    public class TagInfoRequest
    {
        // Only one of this properties need to be setted on every request

        public string PAN { get; set; } = null; // PAN

        public string PIN { get; set; } = null; // PIN

        public string UTCTagExpiry { get; set; } = null; // TagExpiry

        /// <summary>
        /// Returns null for a null or empty expiry. Accepted lengths are 4 (MMYY), 6 (MMYYYY), 8
        /// (DDMMYYYY) and 14 (DDMMYYYYhhmmss). Any other length leaves day, month and year at 0, so
        /// the DateTime constructor throws and the catch returns null.
        /// </summary>
        public DateTime? UTCDateTimeTagExpiry()
        {
            if (UTCTagExpiry is null || UTCTagExpiry.Length == 0)
            {
                return null;
            }

            // Time defaults to 23:59:59, so formats without a time resolve to the last second of
            // the day.
            int day = 0, month = 0, year = 0, hours = 23, minutes = 59, seconds = 59;
            try
            {
                // MMYY builds the text "01/MM/YY" and parses it as day/month/year under es-ES.
                // This expands the two-digit year with that culture's calendar; for example,
                // "0327" gives 01/03/2027, and the day becomes 31.
                if (UTCTagExpiry.Length == 4)
                {
                    string cad = "01/" + UTCTagExpiry.Substring(0, 2) + "/" + UTCTagExpiry.Substring(2, 2);
                    DateTime dt;
                    System.Globalization.CultureInfo culture = new System.Globalization.CultureInfo("es-ES");
                    dt = DateTime.Parse(cad, culture, System.Globalization.DateTimeStyles.None);
                    // Month comes straight from the input digits; only the year is taken from the
                    // parsed date.
                    month = Convert.ToInt32(UTCTagExpiry.Substring(0, 2));
                    year = dt.Year;
                    // Month-only formats use the last day of the month. For example, month 2 of
                    // 2024 gives day 29, so "022024" resolves to 29/02/2024 23:59:59 UTC.
                    day = DateTime.DaysInMonth(year, month);
                }
                else if (UTCTagExpiry.Length == 6)
                {
                    month = Convert.ToInt32(UTCTagExpiry.Substring(0, 2));
                    year = Convert.ToInt32(UTCTagExpiry.Substring(2, 4));
                    day = DateTime.DaysInMonth(year, month);
                }
                else if (UTCTagExpiry.Length == 8)
                {
                    // DDMMYYYY: "15082026" gives 15/08/2026, with the default time of 23:59:59.
                    day = Convert.ToInt32(UTCTagExpiry.Substring(0, 2));
                    month = Convert.ToInt32(UTCTagExpiry.Substring(2, 2));
                    year = Convert.ToInt32(UTCTagExpiry.Substring(4, 4));
                }
                else if (UTCTagExpiry.Length == 14)
                {
                    // DDMMYYYYhhmmss replaces the default time with the given hours, minutes and
                    // seconds.
                    day = Convert.ToInt32(UTCTagExpiry.Substring(0, 2));
                    month = Convert.ToInt32(UTCTagExpiry.Substring(2, 2));
                    year = Convert.ToInt32(UTCTagExpiry.Substring(4, 4));
                    hours = Convert.ToInt32(UTCTagExpiry.Substring(8, 2));
                    minutes = Convert.ToInt32(UTCTagExpiry.Substring(10, 2));
                    seconds = Convert.ToInt32(UTCTagExpiry.Substring(12, 2));
                }

                // The result is marked UTC without any conversion. Out-of-range parts, such as
                // month 13 or day 31 in April, make the constructor throw.
                return new DateTime(year, month, day, hours, minutes, seconds, DateTimeKind.Utc);
            }
            catch
            {
                // Non-digit text and out-of-range values are also reported as null, so a caller
                // cannot tell a malformed expiry from a missing one.
                return null;
            }
        }

        public string TokenizedTag { get; set; } = null; // TokenizedPAN
    }

    /// <summary>
    /// Adds the operation number, authentication data and receipts to the tag reading response. The
    /// receipt type itself is held in ReceiptsInfo.ReceiptsType.
    /// </summary>
    public class GeneralPaymentResponse : TagReadingResponse
    {
        [Required]
        public string RENDARENOperationNumber { get; set; } = null;

        [Required]
        public AuthenticationInfo AuthenticationInfo { get; set; } = new AuthenticationInfo();

        [Required]
        // ReceiptsType is in parent class
        public ReceiptsInfo ReceiptsInfo { get; set; } = new ReceiptsInfo();

    }

    [ComVisible(true)]
    public class AuthenticationInfo
    {
        public RENDARENAuthenticationMethod AuthenticationMethod { get; set; }

        public string AuthenticationMethodProtocolVersion { get; set; } = null;

        public string SignatureData { get; set; } = null;

        public string SignatureType { get; set; } = null;

        public bool NeedsSignature { get; set; } = false;

    }

    /// <summary>
    /// Base for requests that carry an amount with sales lines: confirmation, refund and, through
    /// AutorizationPreauthorization, payment and preauthorization.
    /// </summary>
    public class GeneralPaymentWithSalesLinesRequest : PaymentInfoRequest
    {

        [Required]
        public decimal Amount { get; set; } = 0;

        // Optional
        public string PaymentCause { get; set; } = null;

        [Required]
        public List<SaleLine> SalesLines { get; set; } = new List<SaleLine>();

        public RENDARENPaymentMethod PaymentMethod { get; set; } = RENDARENPaymentMethod.GenericTag;

        /*
         Source tag payment methods:
            -NFC
            -MagneticStripe        --> In a near future could add a numeric Keyboard
            -SmartChip

        ---------------------------------

        MobileConnector adding:
            -GenericTag                 tag1 OR tag2 OR tag3
            -EMVTag                     NFC OR MagneticStripe OR SmartChip
            -EMVContactsTag             MagneticStripe OR SmartChip
        */
    }

    [ComVisible(true)]
    public class PaymentConfirmationRequest : GeneralPaymentWithSalesLinesRequest
    {
        [Required]
        public string TransactionId { get; set; } = null;
    }

    [ComVisible(true)]
    public class PaymentConfirmationResponse : GeneralAmountedPaymentResponse
    {

    }

    /// <summary>
    /// Adds the payer and eCommerce blocks, each created empty so callers can set individual fields
    /// directly.
    /// </summary>
    public class PaymentInfoRequest : GeneralPaymentRequest
    {
        // Optional
        public string PaymentText { get; set; } = null;

        [Required]
        public PayerInfoRequest PayerInfoRequest { get; set; } = new PayerInfoRequest();

        [Required]
        public eCommerceInfoRequest eCommerceInfoRequest { get; set; } = new eCommerceInfoRequest();
    }

    [ComVisible(true)]
    public class PayerInfoRequest
    {

        public string PayerName { get; set; } = null;

        public string PayerAddress { get; set; } = null;

        public string PayerMobile { get; set; } = null;

        public string PayerEMail { get; set; } = null;
    }

    [ComVisible(true)]
    public class eCommerceInfoRequest
    {

        public string UrlOK { get; set; } = null;

        public string UrlKO { get; set; } = null;

        public string UrlNotification { get; set; } = null;

        public DateTime? PaymentUrlExpiryUTC { get; set; } = null;

    }

    /// <summary>
    /// Adds only PreauthorizationType, which has no initializer and starts at its enum's zero
    /// value.
    /// </summary>
    [ComVisible(true)]
    public class PaymentPreauthorizationRequest : AutorizationPreauthorization // This class inherits from AutorizationPreauthorization because all its properties but one are usefull also here
    {
        public RENDARENPreauthorizationType PreauthorizationType { get; set; }
    }

    [ComVisible(true)]
    public class PaymentPreauthorizationResponse : PaymentResponse
    {
        // Same info as payment operation
    }

    /// <summary>
    /// TransactionId names the operation to refund. PaymentRefundType defaults to Payment.
    /// </summary>
    [ComVisible(true)]
    public class PaymentRefundRequest : GeneralPaymentWithSalesLinesRequest
    {
        [Required]
        public string TransactionId { get; set; } = null;

        [Required]
        public RENDARENPaymentRefundType PaymentRefundType { get; set; } = RENDARENPaymentRefundType.Payment;
    }

    [ComVisible(true)]
    public class PaymentRefundResponse : GeneralAmountedPaymentResponse
    {
    }

    [ComVisible(true)]
    public class PaymentRequest : AutorizationPreauthorization
    {
        // Main class for payment requests

        // No props added from autorization preauthorization
    }

    /// <summary>
    /// Carries the TransactionId from RedeemablePaymentResponse plus discount, group and sales line
    /// data. It is also the base of PaymentPreauthorizationResponse.
    /// </summary>
    [ComVisible(true)]
    public class PaymentResponse : RedeemablePaymentResponse
    {
        public decimal AppliedTotalDiscount { get; set; } = 0;

        public string OperationsGroup { get; set; } = null;

        [Required]
        public List<SaleLine> SalesLines { get; set; } = new List<SaleLine>();

    }

    /// <summary>
    /// Derives from PaymentInfoRequest rather than GeneralPaymentWithSalesLinesRequest, so it has
    /// no sales lines. PaymentCause, PaymentMethod and AuthenticationMode are declared here again,
    /// with the same defaults as in the payment chain.
    /// </summary>
    [ComVisible(true)]
    public class RechargeRequest : PaymentInfoRequest
    {
        [Required]
        public decimal Amount { get; set; }

        [Required]
        public RENDARENRechargeType RechargeType { get; set; }

        public string RechargableTargetId { get; set; } = null;

        public RENDARENMobileOperator OperatorCode { get; set; }

        // Optional
        public string PaymentCause { get; set; } = null;

        public RENDARENPaymentMethod PaymentMethod { get; set; } = RENDARENPaymentMethod.GenericTag;

        public RENDARENAuthenticationMode AuthenticationMode { get; set; } = RENDARENAuthenticationMode.Auto;

    }

    [ComVisible(true)]
    public class RechargeResponse : RedeemablePaymentResponse
    {
        // Same as main class payment operation
    }

    /// <summary>
    /// Adds the TransactionId that identifies the operation, shared by payment and recharge
    /// responses.
    /// </summary>
    public class RedeemablePaymentResponse : GeneralAmountedPaymentResponse
    {
        [Required]
        public string TransactionId { get; set; } = null;
    }
}
