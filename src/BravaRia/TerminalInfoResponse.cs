using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class TerminalInfoRequest : APIOperationRequest
    {
    }

    /// <summary>
    /// Nested info objects start non-null so callers can read their fields without null checks.
    /// </summary>
    [ComVisible(true)]
    public class TerminalInfoResponse : APIOperationResponse
    {
        [Required]
        public string TerminalName { get; set; } = null;
        [Required]
        public string TerminalModel { get; set; } = null;

        [Required]
        public RENDARENSharedMode SharedMode { get; set; } = RENDARENSharedMode.Off;

        public string Message { get; set; } = null;

        [Required]
        public string SerialNumber { get; set; } = null;

        /// <summary>
        /// Defaults to Stopped until the terminal reports otherwise.
        /// </summary>
        [Required]
        public RENDARENTerminalOperativeStatus TerminalOperativeStatus { get; set; } = RENDARENTerminalOperativeStatus.Stopped;

        [Required]
        public LastLocationInfo LastLocationInfo { get; set; } = new LastLocationInfo();

        [Required]
        public DataCenterInfo DataCenterInfo { get; set; } = new DataCenterInfo();
    }

    /// <summary>
    /// All coordinates are nullable because a location may never have been reported.
    /// </summary>
    [ComVisible(true)]
    public class LastLocationInfo
    {
        public string LastLocationTimestamp { get; set; } = null;

        #region Properties needing an internal flag, therefore, NULLABLE

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double? _LastLocationAccuracy = null;
        public double? LastLocationAccuracy { get => _LastLocationAccuracy; set => _LastLocationAccuracy = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double? _LastLocationAltitude = null;
        public double? LastLocationAltitude { get => _LastLocationAltitude; set => _LastLocationAltitude = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double? _LastLocationLatitude = null;
        public double? LastLocationLatitude { get => _LastLocationLatitude; set => _LastLocationLatitude = value; }

        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private double? _LastLocationLongitude = null;
        public double? LastLocationLongitude { get => _LastLocationLongitude; set => _LastLocationLongitude = value; }

        #endregion
    }

    /// <summary>
    /// Ping is null when not measured, which stays distinct from a zero-millisecond ping.
    /// </summary>
    [ComVisible(true)]
    public class DataCenterInfo
    {
        public string DatacenterMessage { get; set; } = null;

        #region Properties needing an internal flag, therefore, NULLABLE


        [System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
        private ulong? _DatacenterPingMS = null;
        public ulong? DatacenterPingMS { get => _DatacenterPingMS; set => _DatacenterPingMS = value; }

        #endregion
    }
}
