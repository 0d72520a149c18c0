using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    /// <summary>
    /// StartTransaction need response
    /// </summary>
    [ComVisible(true)]
    public class StartTransactionResponse : APIOperationResponse
    {
    }
}
