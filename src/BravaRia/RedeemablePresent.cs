/*
 * Catalogue entry for a present that can be redeemed, giving its code, descriptions, point cost,
 * theoretical stock, and how and within what term it is delivered.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class RedeemablePresent
    {
        public string PresentCode { get; set; }

        public string PresentDescription { get; set; }

        public int Points { get; set; }

        public int TheoreticalStock { get; set; }

        public RENDARENRedeemablePresentDeliveryType DeliveryType { get; set; }

        public int DeliveryTerm { get; set; }

        public string PresentAbbreviatedDescription { get; set; }
    }
}
