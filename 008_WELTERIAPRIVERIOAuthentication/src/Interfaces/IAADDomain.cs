namespace WELTERIA.PRIVERIO.Authentication.Interfaces
{
    /// <summary>
    /// Reads the device's Azure Active Directory join information.
    /// </summary>
    public interface IAADDomain
    {
        DSREG_JOIN_INFO GetInformation();
    }
}
