/*
 * Mirrors a running support package job as a percentage and a status text, and closes the dialog
 * when the job ends. The constructor subscribes to the service's progress, completed, cancelled
 * and failed events. Completion closes with true, while cancellation and failure close with false.
 */
using System;
using PRIVERIO.Client.WPF.Services.Interfaces;
using PRIVERIO.Client.WPF.Services.Models;
using CommunityToolkit.Mvvm.ComponentModel;
using CommunityToolkit.Mvvm.Input;

namespace PRIVERIO.Client.WPF.ViewModels
{
    public partial class SupportPackageProgressDialogViewModel : ObservableObject
    {
        [ObservableProperty]
        private int progress;
        [ObservableProperty]
        private string statusMessage;

        /// <summary>
        /// The service must be non-null, because the constructor subscribes to its events at once.
        /// </summary>
        private readonly ISupportPackageService _service;

        public Action<bool> CloseProgressDialog { get; set; }

        public SupportPackageProgressDialogViewModel(ISupportPackageService service)
        {
            _service = service;

            StatusMessage = string.Empty;
            Progress = 0;

            _service.ProgressChanged += OnProgressChanged;
            _service.Completed += OnCompleted;
            _service.Cancelled += OnCancelled;
            _service.Failed += OnFailed;
        }

        private void OnProgressChanged(object sender, SupportPackageProgress e)
        {
            // The percentage and message are copied as given, so the service decides their range
            // and wording.
            Progress = e.Percent;
            StatusMessage = e.Message;
        }

        private void OnCompleted(object sender, EventArgs e)
        {
            CloseProgressDialog?.Invoke(true);
        }

        private void OnCancelled(object sender, EventArgs e)
        {
            CloseProgressDialog?.Invoke(false);
        }

        private void OnFailed(object sender, Exception ex)
        {
            // The error text is set just before closing, so it only stays visible if the host
            // keeps the dialog open.
            StatusMessage = $"Error: {ex.Message}";
            CloseProgressDialog?.Invoke(false);
        }

        [RelayCommand]
        private void Cancel()
        {
            // Closes with false right away rather than waiting for the Cancelled event.
            _service.Cancel();
            CloseProgressDialog?.Invoke(false);
        }

        [RelayCommand]
        private void CloseAfterCompletion()
        {
            CloseProgressDialog?.Invoke(true);
        }
    }
}
