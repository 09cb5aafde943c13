/*
 * Starts an external process from a file name and an argument string.
 */
namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface IProcessService
{
    void Start(string fileName, string arguments);
}
