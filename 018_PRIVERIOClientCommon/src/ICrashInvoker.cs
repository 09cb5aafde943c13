/*
 * Contract with a single method, ForceCrash, for implementers to provide.
 */
namespace PRIVERIO.Client.Common;

public interface ICrashInvoker
{
  void ForceCrash();
}
