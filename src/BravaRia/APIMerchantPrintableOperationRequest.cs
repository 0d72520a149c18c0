namespace BravaRia
{
    /// <summary>
    /// Operation request whose result can carry a merchant receipt; the receipt format defaults to
    /// text.
    /// </summary>
    public class APIMerchantPrintableOperationRequest : APIOperationRequest
    {
        public RENDARENReceiptType ReceiptType { get; set; } = RENDARENReceiptType.Text; // Only for Merchant Printable Receipts
    }
}
