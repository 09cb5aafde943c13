/*
 * Creates a support package asynchronously from options, and Cancel requests a stop. Events report
 * progress as a percent and message, completion, cancellation, or the exception of a failure.
 */
using PRIVERIO.Client.WPF.Services.Models;
using PRIVERIO.Client.WPF.Services.Options;

namespace PRIVERIO.Client.WPF.Services.Interfaces;

public interface ISupportPackageService
{
    Task Create(SupportPackageOptions options);
    void Cancel();

    event EventHandler<SupportPackageProgress> ProgressChanged;
    event EventHandler Completed;
    event EventHandler Cancelled;
    event EventHandler<Exception> Failed;
}
