/*
 * Exposes the installer session operations that custom actions use: reading and setting
 * properties, logging, and creating records.
 */
namespace CustomActions
{
    public interface IMsiSession
    {
        string GetProperty(string propertyName);
        void SetProperty(string propertyName, string value);
        void Log(string message, MsiSession.InstallMessage messageType);
        int CreateRecord(int fieldCount);
    }
}
