using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    /// <summary>
    /// Public fields rather than properties, unlike the other models.
    /// </summary>
    [ComVisible(true)]
    public class SaleLine
    {

        [Required]
        public string ProductCode;

        [Required]
        public decimal Units;

        /// <summary>
        /// Amount = Price * Units
        /// </summary>
        [Required]
        public decimal Amount;

        /// <summary>
        /// DiscountValue is read together with this type.
        /// </summary>
        [Required]
        public RENDARENDiscountType DiscountType;

        [Required]
        public decimal DiscountValue;


        public string ProductDescription;

        /// <summary>
        /// Price
        /// </summary>
        [Required]
        public decimal ProductPrice;// different from productAmount - Amount = Price * Units
    }
}
