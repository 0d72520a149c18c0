/*
 * Result of a points redemption: the point balance before and after, the transaction id, receipt
 * data and the presents handed out, with receipt info and presents starting non-null.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class RedeemPointsResponse : APIOperationResponse
    {
        public int PreviousPoints { get; set; }

        public int LaterPoints { get; set; }

        [Required]
        public string TransactionId { get; set; } = null;

        [Required]
        public ReceiptsInfo ReceiptsInfo { get; set; } = new ReceiptsInfo();

        [Required]
        public List<Present> Presents { get; set; } = new List<Present>();
    }
}
