/*
 * Request to cancel an earlier redemption, identified by its transaction id, with an optional PAN
 * and text receipts by default.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class RedeemedPointsAnulationRequest : APIOperationRequest
    {
        [Required]
        public string TransactionId { get; set; }

        public string PAN { get; set; }

        public RENDARENReceiptType ReceiptsType { get; set; } = RENDARENReceiptType.Text;
    }
}
