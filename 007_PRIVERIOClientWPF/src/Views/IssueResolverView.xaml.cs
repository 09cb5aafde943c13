/*
 * Shows a window listing a drive's sync errors and conflicts, bound to a ShellMenuViewModel, and
 * lets the user act on each entry. Each item handler takes the clicked entry's DriveErrorUI from
 * the button's DataContext and reads named radio buttons inside that entry's template. It maps
 * them to a ConflictResolutionType, may ask the user to confirm, then awaits the view model's
 * ResolveConflict, MoveError or RetryForError. Any result code other than Success goes to
 * handleResolveConflictResult, which picks localized text and shows a pop-up. The view model
 * reference is the one piece of state every handler shares; the filter and Loaded handlers only
 * forward text or a reset to it.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Helpers;
using PRIVERIO.Client.ViewModel.Entities;
using PRIVERIO.Client.ViewModel;
using Lanlalor.Priverio.Ui;
using WELTERIA.PRIVERIO.Logger;
using Microsoft.Win32;
using ErrorCode = Lanlalor.Priverio.Ui.FileSystemReply.Types.ErrorCode;

namespace PRIVERIO.Client.WPF.Views
{
    public partial class IssueResolverView : Window
    {
        /// <summary>
        /// Records each button action together with the entry and the result code the view model
        /// returned.
        /// </summary>
        private readonly ILog _log;
        /// <summary>
        /// Set once by the constructor and also used as the window's DataContext, so XAML bindings
        /// and these handlers work on the same view model instance.
        /// </summary>
        private PRIVERIO.Client.ViewModel.ShellMenuViewModel _shellMenuViewModel;

        /// <summary>
        /// Constructor
        /// </summary>
        public IssueResolverView(ILog log, ShellMenuViewModel vm, ApplicationStateViewModel stateVm)
        {
            InitializeComponent();
            // The icon lookup can return null; in that case the window keeps its default icon.
            var icon = WPF.Services.IconService.Instance.GetBitmapFrame("taskbar");
            if (icon != null)
            {
                Icon = icon;
            }

            _log = log;
            _shellMenuViewModel = vm;
            // Binding the view model here is what feeds the item templates whose named controls
            // the handlers below look up with FindName.
            DataContext = vm;
        }

        /// <summary>
        /// Opens Explorer on the folder of the entry's original local path, and only when both the
        /// original and the new local path exist as files.
        /// </summary>
        private void ExplorerButton_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button btn)
            {
                var item = btn.DataContext as DriveErrorUI;
                if (item != null)
                {
                    var originalContent = btn.Content;
                    // A 20 by 20 spinner image temporarily replaces the button's content while the
                    // path check runs.
                    Image spinnerContent = new Image()
                    {
                        Source = new BitmapImage(new Uri("/Resources/Images/DriveView/spin_icon.png", UriKind.Relative)),
                        Width = 20,
                        Height = 20
                    };
                    btn.Content = spinnerContent;
                    // If either file is missing, Explorer is not started and the entry is flagged
                    // instead.
                    if (File.Exists(item.OriginLocalPath) && File.Exists(item.NewLocalPath))
                    {
                        var dir = Path.GetDirectoryName(item.OriginLocalPath);
                        // The folder is wrapped in quotes so a path with spaces reaches Explorer
                        // as one argument. A null directory becomes an empty quoted string.
                        Process.Start("explorer.exe", "\"" + (dir ?? "") + "\"");
                    }
                    else
                    {
                        // Flags the entry on its bound object rather than opening anything.
                        item.PathIsValid = false;
                    }
                    // The original content is put back on both branches, so the button always ends
                    // with the content it had before the click.
                    btn.Content = originalContent;
                }
            }
        }

        /// <summary>
        /// Handles the click event for the "Exit" button.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void FCexitButton_Click(object sender, RoutedEventArgs e)
        {
            // Removes the clicked entry from the view model's conflicts. A sender that is not a
            // Button, or one whose DataContext is not a DriveErrorUI, does nothing.
            if (sender is Button btn)
            {
                var item = btn.DataContext as DriveErrorUI;
                if (item != null)
                {
                    _shellMenuViewModel.RemoveConflict(item);
                }
            }
        }

        /// <summary>
        /// Handles the click event for the "Exit" button.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void exitButton_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Highlights the checked option's text in the accent color #00A7DF and sets the other
        /// option's text to #2F2F2F. Both text blocks are found by name through the first radio
        /// button's name scope.
        /// </summary>
        private void RemoteFileDeletedRadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var radioButton = (RadioButton)sender;

            var bc = new System.Windows.Media.BrushConverter();
            var parentPanel = radioButton.Parent as StackPanel;
            //Needed both for radio options, which one is currently chosen, and also changing text colors:
            var firstRadioButton = parentPanel?.FindName("firstRadioButton") as RadioButton;
            var firstRadioButtonText = firstRadioButton?.FindName("firstRadioButtonText") as TextBlock;
            var secondRadioButtonText = firstRadioButton?.FindName("secondRadioButtonText") as TextBlock;
            
            // Only radioButton is null-guarded, so every radio button wired here needs a Tag set,
            // or ToString throws.
            var tag = radioButton?.Tag.ToString();

            // A tag other than "first" or "second" leaves both colors unchanged. Both text blocks
            // must exist in the template, because they are used without null checks.
            if (tag == "first")
            {
                firstRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#00A7DF");
                secondRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
            }
            else if (tag == "second")
            {
                firstRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
                secondRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#00A7DF");
            }
        }

        /// <summary>
        /// Recolors the option texts by the checked button's Tag and sets both file panels to the
        /// light green #E8F1E1. The panels and text blocks are looked up by name from the parent
        /// StackPanel and the local radio button.
        /// </summary>
        private void RadioButton_Checked(object sender, RoutedEventArgs e)
        {
            var radioButton = (RadioButton)sender;

            var bc = new System.Windows.Media.BrushConverter();
            var parentPanel = radioButton.Parent as StackPanel;
            // Needed for the colored panel which layers up when a choice is selected:
            var myFilePanel = parentPanel?.FindName("myFilePanel") as Border;
            var theirFilePanel = parentPanel?.FindName("theirFilePanel") as Border;

            //Needed both for radio options, which one is currently chosen, and also changing text colors:
            var localFileRadioButton = parentPanel?.FindName("localFileRadioButton") as RadioButton;
            var localRadioButtonText = localFileRadioButton?.FindName("localRadioButtonText") as TextBlock;
            var remoteRadioButtonText = localFileRadioButton?.FindName("remoteRadioButtonText") as TextBlock;
            var bothRadioButtonText = localFileRadioButton?.FindName("bothRadioButtonText") as TextBlock;
            var replaceRadioButtonText = localFileRadioButton?.FindName("replaceRadioButtonText") as TextBlock;

            var tag = radioButton?.Tag.ToString();

            // These are separate if statements, not an else-if chain, but each tag string matches
            // exactly one of them.
            if (tag == "both")
            {
                myFilePanel.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#E8F1E1");
                theirFilePanel.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#E8F1E1");

                bothRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#00A7DF");
                localRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
                remoteRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
            }
            if (tag == "local")
            {
                myFilePanel.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#E8F1E1");
                theirFilePanel.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#E8F1E1");

                bothRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
                localRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#00A7DF");
                remoteRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
            }
            if (tag == "remote")
            {
                myFilePanel.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#E8F1E1");
                theirFilePanel.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#E8F1E1");

                bothRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
                localRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
                remoteRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#00A7DF");
            }
            // "replace" sets all three option texts to #2F2F2F, so none of them stays highlighted.
            if (tag == "replace")
            {
                myFilePanel.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#E8F1E1");
                theirFilePanel.Background = (System.Windows.Media.Brush)bc.ConvertFrom("#E8F1E1");

                bothRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
                localRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
                remoteRadioButtonText.Foreground = (System.Windows.Media.Brush)bc.ConvertFrom("#2F2F2F");
            }
        }

        private async void resolveButton_Click(object sender, RoutedEventArgs e)
        {
            // The direct cast requires a Button sender. If the DataContext is not a DriveErrorUI,
            // error is null, fails the Conflict test and goes to the retry branch.
            DriveErrorUI? error = ((Button)sender).DataContext as DriveErrorUI;

            if (error?.ErrorType == DriveErrorType.Conflict)
            {
                // KeepLocal is the result whenever no mapped radio button is checked.
                ConflictResolutionType conflictResolutionType = ConflictResolutionType.KeepLocal;

                var keepLocal = ((Button)sender).FindName("firstRadioButton") as RadioButton;
                var keepRemote = ((Button)sender).FindName("secondRadioButton") as RadioButton;

                // Stays empty unless a save path is picked below. Its emptiness later decides
                // which ResolveConflict overload runs.
                var fileRenamePath = string.Empty;

                // The radio buttons are found by name from the Resolve button, so they resolve
                // within the item's template. The first button maps to KeepRemote and the second to
                // KeepBoth. If neither is checked, the default KeepLocal is kept.
                if (keepLocal != null && keepLocal.IsChecked == true)
                {
                    conflictResolutionType = ConflictResolutionType.KeepRemote;
                }
                else if (keepRemote != null && keepRemote.IsChecked == true)
                {
                    conflictResolutionType = ConflictResolutionType.KeepBoth;
                    // Only a KeepBoth on a ContentClash conflict asks for a destination file.
                    // Cancelling the dialog ends the handler without resolving anything.
                    if (error.ConflictType == SyncConflictType.ContentClash)
                    {
                        if (!ShowSaveFileDialog(error, out string fileName))
                        {
                            return;
                        }
                        fileRenamePath = fileName;
                    }
                }

                // The view model decides from the entry and the final choice whether to confirm. A
                // cancelled prompt returns before any resolve call.
                if (_shellMenuViewModel.UserConfirmationRequired(error, conflictResolutionType))
                {
                    // The confirmation text depends only on whether the choice is KeepBoth.
                    // KeepBoth gets the "delete local folder with children" message, and every
                    // other choice gets the "delete remote folder with children" one. Whether any
                    // prompt appears at all is decided by the view model.
                    var result = CustomPopUpView.Show(conflictResolutionType == ConflictResolutionType.KeepBoth ? PRIVERIO.Client.ViewModel.Languages.Resource.IssueResolver_ConfirmDeleteLocalFolderWithChildren : PRIVERIO.Client.ViewModel.Languages.Resource.IssueResolver_ConfirmDeleteRemoteFolderWithChildren, string.Empty, PopUpButtonOptions.OkCancel);
                    if (!result)
                    {
                        return;
                    }
                }

                ErrorCode conflictResult;
                // An empty rename path selects the overload without a path. This means a copy for
                // a conflict type other than DiffFile goes through the same call as KeepRemote.
                if (string.IsNullOrEmpty(fileRenamePath))
                {
                    conflictResult = await _shellMenuViewModel.ResolveConflict(error!, conflictResolutionType);
                }
                else
                {
                    conflictResult = await _shellMenuViewModel.ResolveConflict(error!, conflictResolutionType, fileRenamePath);
                }

                // The rename path is passed on so that an access-denied message names the file the
                // user picked.
                handleResolveConflictResult(error!, conflictResolutionType, conflictResult, fileRenamePath);
                _log.WriteInfo("Resolve conflict button was pressed for error: " + error + " resolve type = " + conflictResolutionType.ToString() + " result = " + conflictResult.ToString());
            }
            else
            {
                // Any entry that is not a Conflict, including a null one, is handed to the view
                // model for a retry instead of being resolved.
                _shellMenuViewModel.RetryForError(error!);
                _log.WriteInfo("Resolved button was pressed for error: " + error);
            }
        }

        /// <summary>
        /// Resolves a conflict from a template with local, remote, both and replace options, and
        /// shows no save dialog, so no rename path is ever passed.
        /// </summary>
        private async void resolveErrorButton_Click(object sender, RoutedEventArgs e)
        {
            DriveErrorUI? error = ((Button)sender).DataContext as DriveErrorUI;

            if (error?.ErrorType == DriveErrorType.Conflict)
            {
                ConflictResolutionType conflictResolutionType = ConflictResolutionType.KeepLocal;

                var keepLocal = ((Button)sender).FindName("localFileRadioButton") as RadioButton;
                var keepRemote = ((Button)sender).FindName("remoteFileRadioButton") as RadioButton;
                var replace = ((Button)sender).FindName("replaceFileRadioButton") as RadioButton;

                // In this template the "local" option maps to KeepBoth and the "remote" option
                // to KeepRemote. The "both" option is not read here, so checking it leaves the
                // default KeepLocal, as does checking nothing.
                if (keepLocal != null && keepLocal.IsChecked == true)
                {
                    conflictResolutionType = ConflictResolutionType.KeepBoth;
                }
                else if (keepRemote != null && keepRemote.IsChecked == true)
                {
                    conflictResolutionType = ConflictResolutionType.KeepRemote;
                }
                else if (replace != null && replace.IsChecked == true)
                {
                    // Replace is reached only when neither the local nor the remote button is
                    // checked.
                    conflictResolutionType = ConflictResolutionType.Replace;
                }

                if (_shellMenuViewModel.UserConfirmationRequired(error, conflictResolutionType))
                {
                    var result = CustomPopUpView.Show(conflictResolutionType == ConflictResolutionType.KeepBoth ? PRIVERIO.Client.ViewModel.Languages.Resource.IssueResolver_ConfirmDeleteLocalFolderWithChildren : PRIVERIO.Client.ViewModel.Languages.Resource.IssueResolver_ConfirmDeleteRemoteFolderWithChildren, string.Empty, PopUpButtonOptions.OkCancel);
                    if (!result)
                    {
                        return;
                    }
                    else
                    {
                        // A confirmed choice is logged here before the resolve call, and again
                        // with its result after it completes.
                        _log.WriteInfo("Resolve conflict button is pressed for error: " + error + " resolve type = " + conflictResolutionType.ToString() + " user confirmation required.");
                    }
                }
                // With no rename path, an access-denied failure reports the entry's local path
                // combined with its remote file name.
                var conflictResult = await _shellMenuViewModel.ResolveConflict(error!, conflictResolutionType);
                handleResolveConflictResult(error!, conflictResolutionType, conflictResult);
                _log.WriteInfo("Resolve conflict button is pressed for error: " + error + " resolve type = " + conflictResolutionType.ToString() + " result = " + conflictResult.ToString());
            }
            else
            {
                _shellMenuViewModel.RetryForError(error!);
                _log.WriteInfo("Resolved button is pressed for error: " + error);
            }
        }
        
        /// <summary>
        /// Has the same flow as the handler above, but reads a "bothFilesRadioButton" instead of a
        /// replace option, so Replace is never chosen here.
        /// </summary>
        private async void resolveErrorButtonLegacy_Click(object sender, RoutedEventArgs e)
        {
            DriveErrorUI? error = ((Button)sender).DataContext as DriveErrorUI;

            if (error?.ErrorType == DriveErrorType.Conflict)
            {
                ConflictResolutionType conflictResolutionType = ConflictResolutionType.KeepLocal;

                var keepLocal = ((Button)sender).FindName("localFileRadioButton") as RadioButton;
                var keepRemote = ((Button)sender).FindName("remoteFileRadioButton") as RadioButton;
                var keepBoth = ((Button)sender).FindName("bothFilesRadioButton") as RadioButton;

                // The same three named buttons are mapped differently from the handler above.
                // Local maps to KeepRemote, remote to KeepBoth, and both to KeepLocal. Any
                // template wired to this handler gets that mapping.
                if (keepLocal != null && keepLocal.IsChecked == true)
                {
                    conflictResolutionType = ConflictResolutionType.KeepRemote;
                }
                else if (keepRemote != null && keepRemote.IsChecked == true)
                {
                    conflictResolutionType = ConflictResolutionType.KeepBoth;
                }
                else if (keepBoth != null && keepBoth.IsChecked == true)
                {
                    conflictResolutionType = ConflictResolutionType.KeepLocal;
                } 

                if (_shellMenuViewModel.UserConfirmationRequired(error, conflictResolutionType))
                {
                    var result = CustomPopUpView.Show(conflictResolutionType == ConflictResolutionType.KeepBoth ? PRIVERIO.Client.ViewModel.Languages.Resource.IssueResolver_ConfirmDeleteLocalFolderWithChildren : PRIVERIO.Client.ViewModel.Languages.Resource.IssueResolver_ConfirmDeleteRemoteFolderWithChildren, string.Empty, PopUpButtonOptions.OkCancel);
                    if (!result)
                    {
                        return;
                    }
                }

                var conflictResult = await _shellMenuViewModel.ResolveConflict(error!, conflictResolutionType);
                handleResolveConflictResult(error!, conflictResolutionType, conflictResult);
                // This handler logs only the entry's RemoteId, and logs resolves at debug level.
                _log.WriteDebug("Resolve conflict button was pressed for error: " + error?.RemoteId + " resolve type = " + conflictResolutionType.ToString() + " result = " + conflictResult.ToString());
            }
            else
            {
                _shellMenuViewModel.RetryForError(error!);
                _log.WriteInfo("Resolved button was pressed for error: " + error?.RemoteId);
            }
        }

        /// <summary>
        /// Lets the user choose a new destination for the entry and asks the view model to move it
        /// there. Cancelling, or a null entry, makes the dialog return false, and nothing is done.
        /// </summary>
        private async void moveErrorButton_Click(object sender, RoutedEventArgs e)
        {
            DriveErrorUI? error = ((Button)sender).DataContext as DriveErrorUI;

            if (ShowSaveFileDialog(error, out string fileName))
            {
                var moveResult = await _shellMenuViewModel.MoveError(error!, fileName);
                // A successful or failed move is reported as if it were a KeepBoth, so the
                // messages use the local and move wording. The chosen path is passed on so an
                // access-denied message names it.
                handleResolveConflictResult(error!, ConflictResolutionType.KeepBoth, moveResult, fileName);
                _log.WriteDebug("Move error button was pressed for error: " + error?.RemoteId + " selected path = " + fileName + " result = " + moveResult.ToString());
            }
        }

        /// <summary>
        /// For the dragging of the window.
        /// </summary>
        private void Border_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // DragMove requires the left mouse button to be down, so the call is limited to
            // left-button presses.
            if (e.ChangedButton == System.Windows.Input.MouseButton.Left)
            {
                DragMove();
            }
        }

        private void driveFilteringBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // This event carries no filter text, so the filter runs again with the text the view
            // model already holds.
            _shellMenuViewModel.FilterDrives(_shellMenuViewModel.FilterText);
        }

        private void filterTextBox_TextChanged(object sender, TextChangedEventArgs e)
        {
            var tb = sender as TextBox;
            // A sender that is not a TextBox passes null as the filter text.
            _shellMenuViewModel.FilterDrives(tb?.Text);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            // Each time the window loads, the view model's filter is reset, so earlier filter text
            // does not carry over.
            _shellMenuViewModel.ResetFilter();
        }

        private async void RetryAll_Click(object sender, RoutedEventArgs e)
        {
            if (sender is Button)
            {
                // The view model retries all entries. The sender check only confirms that the
                // click came from a button.
                await _shellMenuViewModel.RetryAll();
            }
        }

        private async void dismissButton_Click(object sender, RoutedEventArgs e)
        {
            // Dismiss calls ResolveConflict with KeepLocal and asks for no confirmation. The
            // returned code is only logged; no pop-up is shown.
            DriveErrorUI? error = ((Button)sender).DataContext as DriveErrorUI;
            // Dismiss resolves the entry with KeepLocal and no confirmation. The returned code is
            // only logged and never shown to the user.
            var result = await _shellMenuViewModel.ResolveConflict(error!, ConflictResolutionType.KeepLocal);
            _log.WriteDebug("Dismiss button is pressed for error: " + error?.ErrorID + " with result = " + result.ToString());
        }

        /// <summary>
        /// Returns true and the chosen path only when the user confirms the dialog. In every other
        /// case the out value is an empty string.
        /// </summary>
        private bool ShowSaveFileDialog(DriveErrorUI? error, out string fileName)
        {
            fileName = String.Empty;

            if (error == null)
            {
                return false;
            }

            // CheckFileExists is false so a new name can be typed, and CreateTestFile is false so
            // the dialog does not create a file to test the path.
            var dlg = new SaveFileDialog
            {
                CheckFileExists = false,
                CreateTestFile = false
            };

            // The dialog starts in the parent folder of the original local path. If that folder
            // does not exist, an empty InitialDirectory leaves the choice to the dialog.
            var initialDir = TextHelpers.GetLocalParentPath(error.OriginLocalPath ?? "");
            if (Directory.Exists(initialDir))
            {
                dlg.InitialDirectory = initialDir;
            }
            else
            {
                dlg.InitialDirectory = string.Empty;
            }

            // error is non-null here, so the original file name is used first, and the name
            // derived from FileName is used only when OriginalFileName is null.
            dlg.FileName = error?.OriginalFileName ?? TextHelpers.GetFileName(error!.FileName!);

            if (!String.IsNullOrEmpty(dlg.FileName))
            {
                // The file's extension becomes both the default extension and the only filter. For
                // example, if the helper returns ".txt", the filter is "(*.txt)|*.txt".
                string? extension = TextHelpers.GetFileExtension(dlg.FileName);
                dlg.DefaultExt = extension;

                if (!String.IsNullOrEmpty(extension))
                {
                    dlg.Filter = "(*" + extension + ")|*" + extension;
                    // AddExtension appends the default extension when the typed name has none.
                    dlg.AddExtension = true;
                }
            }

            // ShowDialog returns a nullable bool, and only an explicit true counts as a choice.
            if (dlg.ShowDialog() == true)
            {
                fileName = dlg.FileName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Maps a non-success result code to a localized message and title and shows them in an
        /// Ok-only pop-up. The resolution type and rename path pick the message wording.
        /// </summary>
        private void handleResolveConflictResult(DriveErrorUI error, ConflictResolutionType conflictResolutionType, ErrorCode result, string fileRenamePath = "")
        {
            // Success means nothing is shown. A result code not listed below
            // still opens a pop-up, but with an empty message and title.
            if (result != ErrorCode.Success)
            {
                string errorMsg = "";
                string title = "";
                // Any node type other than File is described with the lower-cased folder word.
                string nodeType = error.LocalNodeType == NodeType.File ? PRIVERIO.Client.ViewModel.Languages.Resource.IssueResolver_File.ToLower() : PRIVERIO.Client.ViewModel.Languages.Resource.IssueResolver_Folder.ToLower();

                switch (result)
                {
                    case ErrorCode.UnknownError:
                        errorMsg = ViewModel.Languages.Resource.FileSystemReplyUnknownErrorDescription;
                        title = ViewModel.Languages.Resource.FileSystemReplyUnknownErrorTitle;
                        break;
                    // Disabled is shown with the same text as an unknown error.
                    case ErrorCode.Disabled:
                        errorMsg = ViewModel.Languages.Resource.FileSystemReplyUnknownErrorDescription;
                        title = ViewModel.Languages.Resource.FileSystemReplyUnknownErrorTitle;
                        break;
                    case ErrorCode.PathNotFound:
                        errorMsg = ViewModel.Languages.Resource.FileSystemReplyPathNotFoundDescription;
                        title = ViewModel.Languages.Resource.FileSystemReplyPathNotFoundTitle;
                        break;
                    case ErrorCode.NotFound:
                        // NotFound names the local side when the choice is KeepBoth and the
                        // remote side otherwise. The "{0}" placeholder is filled with the
                        // lower-cased word for file or folder.
                        errorMsg = string.Format(conflictResolutionType == ConflictResolutionType.KeepBoth ? ViewModel.Languages.Resource.FileSystemReplyNotFoundDescriptionLocal : ViewModel.Languages.Resource.FileSystemReplyNotFoundDescriptionRemote, nodeType);
                        title = ViewModel.Languages.Resource.FileSystemReplyNotFoundTitle;
                        break;
                    case ErrorCode.AccessDenied:
                        // The message is treated as a move for Replace, and for KeepBoth on a
                        // DiffFile conflict, since those are the cases that write to a new path.
                        // Any other choice is reported as a delete.
                        var move = conflictResolutionType == ConflictResolutionType.Replace || ((conflictResolutionType == ConflictResolutionType.KeepBoth) && error.ConflictType == SyncConflictType.ContentClash);
                        // Without a rename path, the path is the entry's local folder combined
                        // with its remote name. For example, "C:\Drive\Docs" and "a.txt" give
                        // "C:\Drive\Docs\a.txt".
                        var path = String.IsNullOrEmpty(fileRenamePath) ? Path.Combine(error.LocalFilePath!, error.RemoteFileName!) : fileRenamePath;
                        // The chosen template is filled with the node word and the path, in that
                        // order.
                        errorMsg = string.Format(move ? ViewModel.Languages.Resource.FileSystemReplyAccessDeniedMove : ViewModel.Languages.Resource.FileSystemReplyAccessDeniedDel, nodeType, path);
                        title = ViewModel.Languages.Resource.FileSystemReplyAccessDeniedTitle;
                        break;
                }

                // This runs for every non-success code, including codes the switch does not list.
                CustomPopUpView.Show(errorMsg, title, PopUpButtonOptions.Ok);
            }
        }
    }
}
