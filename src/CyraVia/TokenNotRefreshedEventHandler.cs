/*
 * Declares a void delegate taking a sender and TokenNotRefreshedEventArgs.
 */
namespace CyraVia
{
    public delegate void TokenNotRefreshedEventHandler(object sender, TokenNotRefreshedEventArgs e);
}
