/*
 * Request to redeem points against a card PAN, carrying the redeem type, amount, chosen presents
 * and receipt format; currency defaults to euro, receipts to text, and presents to an empty,
 * non-null list.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class RedeemPointsRequest : APIOperationRequest
    {
        [Required]
        public string PAN { get; set; }
        [Required]
        public RENDARENRedeemType RedeemType { get; set; }

        public decimal Amount { get; set; }

        public RENDARENCurrency Currency { get; set; } = RENDARENCurrency.Euro;
                
        [Required]
        public List<Present> Presents { get; set; } = new List<Present>();

        public RENDARENReceiptType ReceiptsType { get; set; } = RENDARENReceiptType.Text;
    }
}
