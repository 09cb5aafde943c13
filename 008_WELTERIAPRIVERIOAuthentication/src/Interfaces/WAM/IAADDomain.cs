using System.Collections.Generic;

namespace WELTERIA.PRIVERIO.Authentication.Interfaces.WAM
{
    /// <summary>
    /// Reads the device's Azure Active Directory join information, one entry per join found.
    /// </summary>
    public interface IAADDomain
    {
        List<DSREG_JOIN_INFO> GetInformation();
    }
}
