namespace WELTERIA.PRIVERIO.Authentication.Interfaces
{
    /// <summary>
    /// Describes how the device, and the user signed in to it, is joined to Azure Active Directory.
    /// </summary>
    public interface IAADUser
    {
        AADJoinedInformation GetInformation();
    }
}
