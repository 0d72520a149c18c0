/*
 * Operational status query whose request adds nothing to the base operation request and whose
 * response reports a single status, unknown by default.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class TerminalOperationalStatusRequest : APIOperationRequest
    {
    }

    [ComVisible(true)]
    public class TerminalOperationalStatusResponse : APIOperationResponse
    {
        [Required]
        public RENDARENTerminalOperationalStatus Status { get; set; } = RENDARENTerminalOperationalStatus.Unknown;
    }
}
