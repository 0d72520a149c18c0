/*
 * Login and token refresh messages: a LoginRequest with commerce code, password and terminal code
 * pairs with a LoginResponse holding an access token and a refresh token. A RefreshTokenRequest
 * sends both tokens, and its RefreshTokenResponse inherits the same two token fields.
 */
using System.ComponentModel.DataAnnotations;
using System.Runtime.InteropServices;

namespace BravaRia
{
    #region LoginRequest

    [ComVisible(true)]
    public class LoginRequest : APIRequest
    {
        /// <summary>
        /// Required validation rejects null and, by default, empty strings, and reports these
        /// messages when it does.
        /// </summary>
        [Required(ErrorMessage = "RENDAREN Commerce Code is required")]
        public string RENDARENCommerceCode { get; set; }

        [Required(ErrorMessage = "RENDAREN Commerce Password is required")]
        public string RENDARENCommercePassword { get; set; }

        [Required(ErrorMessage = "RENDAREN Terminal Code is required")]
        public string RENDARENTerminalCode { get; set; }

        /// <summary>
        /// Events stay off and the timeout stays zero unless the caller sets them.
        /// </summary>
        public bool ActivateEvents { get; set; } = false;

        public uint ResponseTimeOut { get; set; } = 0;
    }

    #endregion

    #region LoginResponse

    [ComVisible(true)]
    public class LoginResponse : APIResponse
    {
        [Required]
        public string AccessToken { get; set; } = null;

        [Required]
        public string RefreshToken { get; set; } = null;
    }

    #endregion

    #region RefreshTokenRequest

    [ComVisible(true)]
    public class RefreshTokenRequest : APIRequest
    {
        [Required(ErrorMessage = "AccessToken is required")]
        public string AccessToken { get; set; }

        [Required(ErrorMessage = "RefreshToken is required")]
        public string RefreshToken { get; set; }
    }

    #endregion

    #region RefreshTokenResponse       

    [ComVisible(true)]
    public class RefreshTokenResponse : LoginResponse
    {
    }

    #endregion
}
