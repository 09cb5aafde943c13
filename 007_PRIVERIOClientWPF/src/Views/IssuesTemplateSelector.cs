/*
 * Picks the WPF data template for an issues list entry by error kind. Conflicts get a template
 * chosen by conflict kind, three sync error kinds share one template, and any other error uses a
 * generic error template.
 */
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.ViewModel.Entities;
using System.Windows;
using System.Windows.Controls;

namespace PRIVERIO.Client.WPF.Views
{
    public class IssuesTemplateSelector : DataTemplateSelector
    {
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // FindResource searches upward from this element and throws when a key is missing, so
            // every key below must be reachable from the container.
            FrameworkElement element = container as FrameworkElement;

            DriveErrorUI error = item as DriveErrorUI;
            if (error.ErrorType == DriveErrorType.Conflict)
            {
                switch (error.ConflictType)
                {
                    case SyncConflictType.UploadRemoteDeleted:
                        return element.FindResource("ConflictRemoteFileDeletedDataTemplate") as DataTemplate;
                    case SyncConflictType.NameClash:
                        return element.FindResource("ConflictNameClashDataTemplate") as DataTemplate;
                    case SyncConflictType.ContentClash:
                        return element.FindResource("ConflictContentClashDataTemplate") as DataTemplate;
                    // Conflict kinds not listed above share the generic conflict template.
                    default:
                        return element.FindResource("ConflictDataTemplate") as DataTemplate;
                }

            };
            // Reached only for non-conflict errors, since every conflict case returns above.
            if (error.errorType == DriveErrorType.SyncError || error.errorType == DriveErrorType.SyncError_Locked || error.errorType == DriveErrorType.SyncError_Forbidden)
            {
                return element.FindResource("SyncErrorDataTemplate") as DataTemplate;
            }
            return element.FindResource("ErrorDataTemplate") as DataTemplate;
        }
    }
}
