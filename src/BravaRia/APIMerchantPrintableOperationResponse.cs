using System.ComponentModel.DataAnnotations;

namespace BravaRia
{
    /// <summary>
    /// Adds amount and receipt blocks, both created empty so they are never null by default.
    /// </summary>
    public class APIMerchantPrintableOperationResponse : APIOperationResponse
    {
        // Setted and used for all the operations that are not of Tag and money type, but need printed Receipts

        [Required]
        public AmountInfo AmountInfo { get; set; } = new AmountInfo();

        [Required]
        public ReceiptsInfo ReceiptsInfo { get; set; } = new ReceiptsInfo();

    }
}
