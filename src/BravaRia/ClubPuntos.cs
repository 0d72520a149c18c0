using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    /// <summary>
    /// Loyalty points balance query for a card PAN.
    /// </summary>
    [ComVisible(true)]
    public class AvailablePointsBalanceRequest : APIOperationRequest
    {
        [Required]
        public string PAN { get; set; } = null;
    }

    [ComVisible(true)]
    public class AvailablePointsBalanceResponse : APIOperationResponse
    {
        public int Points { get; set; } = 0;

    }

    /// <summary>
    /// Cancels awarded points by TransactionId, or by PAN together with
    /// SalesDocumentIdentification.
    /// </summary>
    [ComVisible(true)]
    public class AwardedPointsAnulationRequest : APIOperationRequest
    {
        [Required]
        public string TransactionId { get; set; } = null;

        // TransactionId or PAN plus SalesDocumentIdentification
        public string PAN { get; set; } = null; // Optional
        public string SalesDocumentIdentification { get; set; } = null;

        // ReceiptsInfo
        public RENDARENReceiptType ReceiptsType { get; set; } = RENDARENReceiptType.Text; // Required

    }


    [ComVisible(true)]
    public class AwardedPointsAnulationResponse : APIOperationResponse
    {
        // No funciona con todas las versiones (lo mismo que con las versiones digitalizadas en PDA)
        public int PreviousPoints { get; set; } = 0; // Required

        // No funciona con todas las versiones (lo mismo que con las versiones digitalizadas en PDA)
        public int LaterPoints { get; set; } = 0; // Required

        [Required]
        public ReceiptsInfo ReceiptsInfo { get; set; } = new ReceiptsInfo();

    }

    /// <summary>
    /// Awards points for the given sale lines to the PAN.
    /// </summary>
    [ComVisible(true)]
    public class AwardPointsRequest : APIOperationRequest
    {
        [Required]
        public string PAN { get; set; } = null;

        public string SalesDocumentIdentification { get; set; } = null; // Optional

        [Required]
        public List<SaleLine> SalesLines { get; set; } = new List<SaleLine>();

        // ReceiptsInfo
        public RENDARENReceiptType ReceiptsType { get; set; } = RENDARENReceiptType.Text; // Required

        // Payment method
        public RENDARENPaymentMethod PaymentMethod { get; set; } = RENDARENPaymentMethod.GenericTag;
    }

    [ComVisible(true)]
    public class AwardPointsResponse : APIOperationResponse
    {
        // No funciona con todas las versiones (lo mismo que con las versiones digitalizadas en PDA)
        public int PreviousPoints { get; set; } = 0; // Required

        // No funciona con todas las versiones (lo mismo que con las versiones digitalizadas en PDA)
        public int LaterPoints { get; set; } = 0; // Required

        [Required]
        public string TransactionId { get; set; } = null;

        [Required]
        public ReceiptsInfo ReceiptsInfo { get; set; } = new ReceiptsInfo();

    }

    [ComVisible(true)]
    public class GetRedeemablePresentsRequest : APIOperationRequest
    {
        public string PAN { get; set; } = null;
    }

    [ComVisible(true)]
    public class GetRedeemablePresentsResponse : APIOperationResponse
    {
        [Required]
        public List<RedeemablePresent> Presents { get; set; } = new List<RedeemablePresent>();
    }

    /// <summary>
    /// Base for gifts and prizes; PresentCode and UnitsToRedeem must be set.
    /// </summary>
    [ComVisible(true)]
    public class Present
    {
        // Shared property for Present and RedeemablePresent classes (inheritance)
        // Used for prizes (if the user is using his club points to pay an amount) 
        // and gifts

        [Required]
        public string PresentCode { get; set; } = null;

        public RENDARENPresentDeliveryType DeliveryType { get; set; }

        // No funciona con todas las versiones (lo mismo que con las versiones digitalizadas en PDA)
        public int PreviousStock { get; set; }

        // No funciona con todas las versiones (lo mismo que con las versiones digitalizadas en PDA)
        public int LaterStock { get; set; }

        [Required]
        public int UnitsToRedeem { get; set; }

        public int DeliveryTerm { get; set; }

        // Only for gifts
        public string PresentAbbreviatedDescription { get; set; }

        // Only for prizes
        public string PresentDescription { get; set; }

        public string AssociatedMessageToPresent { get; set; } = null;
    }
}
