using System.ComponentModel.DataAnnotations;

namespace BravaRia
{
    /// <summary>
    /// Base for non-payment responses; ResponseResultInfo starts out non-null.
    /// </summary>
    public class APIOperationResponse : APIResponse
    {
        // Setted and used for all the operations that aren't of Tag and money type

        [Required]
        public ResponseResultInfo ResponseResultInfo { get; set; } = new ResponseResultInfo();

    }

    /// <summary>
    /// Defaults describe a failed result: Success false, code 0, no info text.
    /// </summary>
    public class ResponseResultInfo
    {
        // Result Info, for notification purposes
        public string ResultInfo { get; set; } = null;

        // Success operation Indicator
        [Required]
        public bool Success { get; set; } = false;

        // Result Code - Required
        [Required]
        public int ResultCode { get; set; } = 0;

    }
}
