/*
 * Terminal information query: the request carries nothing beyond the base operation request, and
 * the response reports the terminal's name, model and serial number, its shared and operative
 * status, and nested last-location and data-center details that start as non-null empty objects.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class TerminalInfoRequest : APIOperationRequest
    {
    }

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
        /// Operative status defaults to stopped and shared mode to off.
        /// </summary>
        [Required]
        public RENDARENTerminalOperativeStatus TerminalOperativeStatus { get; set; } = RENDARENTerminalOperativeStatus.Stopped;

        [Required]
        public LastLocationInfo LastLocationInfo { get; set; } = new LastLocationInfo();

        [Required]
        public DataCenterInfo DataCenterInfo { get; set; } = new DataCenterInfo();
    }

    [ComVisible(true)]
    public class LastLocationInfo
    {
        public string LastLocationTimestamp { get; set; } = null;

        #region Properties needing an internal flag, therefore, NULLABLE

        /// <summary>
        /// Location figures are nullable, so a value that is never set stays null rather than
        /// reading as zero.
        /// </summary>
        public double? LastLocationAccuracy { get; set; } = null;

        public double? LastLocationAltitude { get; set; } = null;

        public double? LastLocationLatitude { get; set; } = null;

        public double? LastLocationLongitude { get; set; } = null;

        #endregion
    }

    [ComVisible(true)]
    public class DataCenterInfo
    {
        public string DatacenterMessage { get; set; } = null;

        #region Properties needing an internal flag, therefore, NULLABLE


        /// <summary>
        /// Ping time in milliseconds, an unsigned value that stays null when no measurement is set.
        /// </summary>
        public ulong? DatacenterPingMS { get; set; } = null;

        #endregion
    }
}
