namespace BravaRia
{
    /// <summary>
    /// Base for all responses; holds no data of its own.
    /// </summary>
    public class APIResponse : APIMessage
    {
        // Base response for all API responses, it will contain all generic data from all responses

    }
}
