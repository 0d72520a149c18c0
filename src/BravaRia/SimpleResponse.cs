/*
 * Responses with no payload beyond their base type, except an optional result text when events are
 * enabled or disabled.
 */
using System.Runtime.InteropServices;

namespace BravaRia
{
    public class DisableEventsResponse : APIResponse
    {
        public string ResultInfo { get; set; } = null;
    }

    public class EnableEventsResponse : APIResponse
    {
        public string ResultInfo { get; set; } = null;
    }

    [ComVisible(true)]
    public class EndTransactionResponse : APIOperationResponse
    {
    }
}
