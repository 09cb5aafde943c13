/*
 * Exposes a single asynchronous call that asks the implementer to reauthenticate.
 */
using System.Threading.Tasks;

namespace PRIVERIO.Client.DomainModel.Interfaces
{
    public interface IAuthenticator
    {
        Task Reauthenticate();
    }
}
