/*
 * Describes reading a tag such as a card. A TagReadingRequest adds an amount and a
 * TagReadingConfiguration to the base reading request, choosing the tag type, the sensor and how
 * the PAN is encoded, and a TagReadingResponse wraps a TagInfoResponse holding what was read. Both
 * nested objects start non-null, so callers can set or read their members without creating them
 * first.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    /// <summary>
    /// Settings for one read, whose defaults ask for a card with no sensor and a text PAN.
    /// </summary>
    [ComVisible(true)]
    public class TagReadingConfiguration
    {
        /// <summary>
        /// Which tag tood be read
        /// </summary>
        [Required]
        public RENDARENTagType TagType { get; set; } = RENDARENTagType.Card;

        /// <summary>
        /// Tag sensor to be used 
        /// </summary>
        public RENDARENReadingSensor ReadingSensor { get; set; } = RENDARENReadingSensor.None;

        /// <summary>
        /// Encoding for PAN
        /// Text is the default
        /// </summary>
        public RENDARENEncoding PANEncoding { get; set; } = RENDARENEncoding.Text;

        /// <summary>
        /// PAN Order if encoding is binary
        /// LSB is the default if encoding is binary,
        /// Ignored if encoding is text
        /// </summary>
        public RENDARENByteOrder PANByteOrder { get; set; } = RENDARENByteOrder.LSB;
    }

    [ComVisible(true)]
    public class TagInfoResponse
    {
        public string NIF { get; set; } = null;

        public string PAN { get; set; } = null;

        [Required]
        public RENDARENEncoding PANEncoding { get; set; } = RENDARENEncoding.Text;

        /// <summary>
        /// Reading method and tag kind start at their unknown values until they are set.
        /// </summary>
        [Required]
        public RENDARENReadingMethod ReadingMethod { get; set; } = RENDARENReadingMethod.Unknown_Entry;

        [Required]
        public RENDARENTagKind TagKind { get; set; } = RENDARENTagKind.Unknown;

        public string HashedPAN { get; set; } = null;

        #region Properties needing an internal flag, therefore, NULLABLE

        /// <summary>
        /// Null means the value was not set, which keeps it apart from an explicit false.
        /// </summary>
        public bool? IsContactless { get; set; } = null;

        public bool? IsEMV { get; set; } = null;

        public bool? IsMobile { get; set; } = null;

        public bool? IsExpired { get; set; } = null;

        /// <summary>
        /// Unlike the nullable members of this region, PIN is a plain uint defaulting to zero.
        /// </summary>
        public uint PIN { get; set; } = 0;
        public string CardTracks { get; set; } = null;
        public RENDARENCountry? TagCountry { get; set; } = null;
        public string UTCTagExpiry { get; set; } = null;
        public string TokenizedTag { get; set; } = null;

        #endregion
    }

    [ComVisible(true)]
    public class TagReadingRequest : ReadingRequest
    {
        public decimal Amount { get; set; } = 0;

        [Required]
        public TagReadingConfiguration TagReadingConfiguration { get; set; } = new TagReadingConfiguration();
    }

    public class TagReadingResponse : APIOperationResponse
    {
        [Required]
        public TagInfoResponse TagInfoResponse { get; set; } = new TagInfoResponse();
    }
}
