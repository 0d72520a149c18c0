/*
 * Event data carrying the API error text for a token that was not refreshed, read-only after
 * construction.
 */
using System;

namespace CyraVia
{
    public class TokenNotRefreshedEventArgs : EventArgs
    {
        private String _APIErrors;
        public String APIErrors { get { return _APIErrors; } }

        public TokenNotRefreshedEventArgs(String APIErrors)
        {
            _APIErrors = APIErrors;
        }
    }
}
