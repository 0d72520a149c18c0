using System.ComponentModel.DataAnnotations;

namespace BravaRia
{
    /// <summary>
    /// Base for all requests; carries the API version, which defaults to version 1.
    /// </summary>
    public class APIRequest : APIMessage
    {
        // Base para todas las peticiones, incluira todos los datos necesarios en todas las peticiones

        // RENDAREN Version
        [Required]
        public CPSAPIVersion CPSAPIVersion { get; set; } = CPSAPIVersion.RENDAREN_API_Version_1;

    }
}
