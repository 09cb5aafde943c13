/*
 * Contract that tries to consume a nonce together with its issue time and reports the outcome as a
 * bool.
 */
namespace PRIVERIO.Updater.Service.Security;

public interface INonceStore
{
    bool TryConsume(string nonce, DateTimeOffset issuedAt);
}
