/*
 * Terminal control operations, each as a request and response pair: switching configuration or
 * standalone mode on or off, ending the current operation, restarting with a device restart as the
 * default, and setting the language. The responses add nothing to the base operation response.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    [ComVisible(true)]
    public class ConfigurationModeRequest : APIOperationRequest
    {
        /// <summary>
        /// Required on a non-nullable bool always passes validation, so false is sent when Active
        /// is left unset.
        /// </summary>
        [Required]
        public bool Active { get; set; } = false;
    }

    [ComVisible(true)]
    public class ConfigurationModeResponse : APIOperationResponse
    {
    }

    [ComVisible(true)]
    public class EndCurrentOperationRequest : APIOperationRequest
    {
    }

    [ComVisible(true)]
    public class EndCurrentOperationResponse : APIOperationResponse
    {
    }

    [ComVisible(true)]
    public class RestartRequest : APIOperationRequest
    {
        public RENDARENRestartType RestartType { get; set; } = RENDARENRestartType.Device;
    }

    [ComVisible(true)]
    public class RestartResponse : APIOperationResponse
    {
    }


    [ComVisible(true)]
    public class SetLanguageRequest : APIOperationRequest
    {
        public RENDARENLanguage Language { get; set; }
    }

    [ComVisible(true)]
    public class SetLanguageResponse : APIOperationResponse
    {
    }

    [ComVisible(true)]
    public class StandaloneModeRequest : APIOperationRequest
    {
        [Required]
        public bool Active { get; set; } = false;
    }

    [ComVisible(true)]
    public class StandaloneModeResponse : APIOperationResponse
    {
    }

}
