namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    /// <summary>
    /// Lists the users joined to Azure Active Directory on this device.
    /// </summary>
    public interface IAADUser
    {
        AADJoinedInformationCollection GetInformation();
    }
}
