using System.Diagnostics;

namespace BravaRia
{
    /// <summary>
    /// Base for requests that do not involve payments.
    /// </summary>
    public class APIOperationRequest : APIRequest
    {
        // Utilizado para las operaciones que no implican pagos

        public string OperatorId { get; set; }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)] private uint? _responseTimeOut = null; // Optional, timeout for read operation type in seconds
        /// <summary>
        /// Null means no timeout has been given for the read; the value is in seconds.
        /// </summary>
        public uint? ResponseTimeOut
        {
            get {
                return _responseTimeOut;
            }
            set {
                _responseTimeOut = value;
            }
        } // Optional, timeout for read operation type in seconds
    }
}
