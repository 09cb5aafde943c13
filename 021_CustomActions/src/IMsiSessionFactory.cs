/*
 * Creates a session wrapper from a raw MSI handle string.
 */
namespace CustomActions
{
    public interface IMsiSessionFactory
    {
        IMsiSession CreateSession(string msiHandle);
    }
}
