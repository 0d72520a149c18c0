namespace BravaRia
{
    /// <summary>
    /// Base for requests that do not involve payments.
    /// </summary>
    public class APIOperationRequest : APIRequest
    {
        // Utilizado para las operaciones que no implican pagos

        public string OperatorId { get; set; }

        /// <summary>
        /// Null means no timeout has been given for the read; the value is in seconds.
        /// </summary>
        public uint? ResponseTimeOut { get; set; } = null; // Optional, timeout for read operation type in seconds
    }
}
