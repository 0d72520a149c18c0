/*
 * Result of cancelling a redemption: point balances before and after, the amount involved and
 * receipt info that starts non-null.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class RedeemedPointsAnulationResponse : APIOperationResponse
    {
        public int PreviousPoints { get; set; }

        public int LaterPoints { get; set; }

        public decimal Amount { get; set; }

        [Required]
        public ReceiptsInfo ReceiptsInfo { get; set; } = new ReceiptsInfo();
    }
}
