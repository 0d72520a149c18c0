/*
 * Base request for reading operations, defaulting to euro currency and flash always off, with a
 * null language leaving the language unset.
 */
using System.ComponentModel.DataAnnotations;

namespace BravaRia
{
    /// <summary>
    /// Base Reading request
    /// </summary>
    public class ReadingRequest : APIOperationRequest
    {
        public RENDARENLanguage? Language { get; set; } = null;
        public RENDARENCurrency Currency { get; set; } = RENDARENCurrency.Euro;

        public RENDARENFlashMode FlashMode { get; set; } = RENDARENFlashMode.AlwaysOff;

        private bool NIFRequestAvailable { get; set; } = false;
    }
}
