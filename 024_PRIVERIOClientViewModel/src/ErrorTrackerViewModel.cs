/*
 * Gathers error and conflict reports from the application, the signed-in user, each provider and
 * each drive, and turns them into state the UI can bind to. Every raised error goes through
 * HandleError, which uses MakeErrorDetails to map its internal or gRPC code to an ErrorType.
 * Depending on the code, the error is then kept in ErrorStates for a lasting indicator, or it
 * fires ErrorNotifications and is removed from the error map that reported it, or it only
 * notifies. Subscriptions are added in layers: the constructor wires the application and the
 * sign-in tracker, sign-in wires the user and its providers, and each provider's DrivesInitialised
 * event wires that provider's drives.
 */
using CommunityToolkit.Mvvm.ComponentModel;
using PRIVERIO.Client.Common.Enums;
using PRIVERIO.Client.DomainModel.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace PRIVERIO.Client.ViewModel
{
    /// <summary>
    /// Contains all the properties required by the ErrorDevFeedView
    /// </summary>
    public struct ErrorDetails
    {
        /// <summary>
        /// This is a struct, so default value equality applies and all five members, including
        /// SyncErrorType, must match for HandleErrorResolved to find and remove a stored entry.
        /// </summary>
        public ErrorType Type;
        public string Id;
        public string Origin;
        public string Context;
        public SyncErrorType SyncErrorType { get; internal set; }
    }

    /// <summary>
    /// ViewModel that can be wired to a TrayView or other UI component. Provides a binding between the view and the backend model
    /// </summary>
    public class ErrorTrackerViewModel : ObservableObject
    {
        /// <summary>
        /// Used by MakeErrorDetails when the ErrorData carries an InternalError code.
        /// </summary>
        private readonly Dictionary<InternalErrorType, ErrorType> _errorTypeFromInternal = new()
        {
            { InternalErrorType.Application_UnknownError, ErrorType.Unknown },
            { InternalErrorType.Application_MappingGroupNotFound, ErrorType.MappingGroupNotFound },
            { InternalErrorType.Application_InvalidConfig, ErrorType.InvalidConfig },
            { InternalErrorType.Application_LicenceUserCountExceeded, ErrorType.LicenceUserCountExceeded },
            { InternalErrorType.Application_BifrostConfigurationIssue, ErrorType.BifrostConfigurationIssue },
            { InternalErrorType.Application_CannotAuthLicenceServer, ErrorType.LicenceServerAuthenticationFailure },
            { InternalErrorType.Application_NoResponseFromLicenceServer, ErrorType.LicenceServerUnreachable },
            { InternalErrorType.Application_AdministratorMode, ErrorType.AdminMode },
            { InternalErrorType.Database_RequiredHardMigration, ErrorType.DatabaseRequiredHardMigration },
            { InternalErrorType.Drive_AlreadyUsedNonPRIVERIO, ErrorType.DriveAlreadyUsedNonPRIVERIO },
            { InternalErrorType.Drive_OutOfDriveLetters, ErrorType.OutOfDriveLetters }
        };

        /// <summary>
        /// Used by MakeErrorDetails only when the ErrorData has no InternalError but does have an
        /// ExternalError code.
        /// </summary>
        private readonly Dictionary<GrpcErrorType, ErrorType> _errorTypeFromGrpc = new()
        {
            { GrpcErrorType.Unspecified, ErrorType.Unknown },
            { GrpcErrorType.AuthenticationFailure, ErrorType.ProviderAuthenticationFailure },
            { GrpcErrorType.SlowRead, ErrorType.FileSlowRead },
            { GrpcErrorType.SyncError, ErrorType.FileSyncError },
            { GrpcErrorType.DatabaseMigrationFailure, ErrorType.DatabaseMigrationFailure },
            { GrpcErrorType.DriveSlowMount, ErrorType.DriveSlowMount },
            { GrpcErrorType.DriveFspFailure, ErrorType.DriveFileSystemMountFailure },
            { GrpcErrorType.DriveInvalidRemote, ErrorType.DriveInvalidRemote },
            { GrpcErrorType.DriveForbidden, ErrorType.DriveForbidden },
            { GrpcErrorType.DriveSlowNavigation, ErrorType.DriveSlowNavigation },
            { GrpcErrorType.CoAuthDisabledAccountMismatch, ErrorType.CoAuthDisabledAccountMismatch },
            { GrpcErrorType.CoAuthDisabledByAdmin, ErrorType.CoAuthDisabledByAdmin },
            { GrpcErrorType.CoAuthDisabledOffline, ErrorType.CoAuthDisabledOffline },
            { GrpcErrorType.CoAuthDisabledUrlNotDetected, ErrorType.CoAuthDisabledUrlNotDetected },
            { GrpcErrorType.CoAuthWhilePaused, ErrorType.CoAuthWhilePaused },
        };

        /// <summary>
        /// Errors that need a lasting indicator; HasErrorStateWithType and HasErrorStateWithId
        /// query it, and HandleErrorResolved removes from it.
        /// </summary>
        public ObservableCollection<ErrorDetails> ErrorStates { get; private set; }
        /// <summary>
        /// Each conflict raised by a subscribed drive is appended here; this class only ever adds
        /// to it.
        /// </summary>
        public ObservableCollection<ConflictData> Conflicts;
        /// <summary>
        /// Raised for errors that need a one-off notification; it can be null when no view has
        /// subscribed, hence the null-conditional Invoke calls.
        /// </summary>
        public EventHandler<ErrorDetails> ErrorNotifications;

        private IApplication _application;

        public ErrorTrackerViewModel(IApplication application)
        {
            _application = application;
            _application.ErrorMap.ErrorRaised += HandleError;
            _application.ErrorMap.ErrorResolved += HandleErrorResolved;

            _application.UserSignedInTracker.StateChanged += HandleUserSignIn;

            ErrorStates = new ObservableCollection<ErrorDetails>();
            Conflicts = new ObservableCollection<ConflictData>();
            // Replaying the current state covers a user who is already signed in when this view
            // model is created, since no StateChanged event would arrive for that sign-in.
            HandleUserSignIn(this, _application.UserSignedInTracker.State);
        }

        /// <summary>
        /// For example, after a gRPC SyncError arrives, passing ErrorType.FileSyncError returns
        /// true until that error is resolved.
        /// </summary>
        public bool HasErrorStateWithType(ErrorType type)
        {
            return ErrorStates.Any(x => x.Type == type);
        }

        public bool HasErrorStateWithId(string id)
        {
            return ErrorStates.Any(x => x.Id == id);
        }

        private void HandleUserSignIn(object sender, UserSignedInState e)
        {
            // Only the SignedIn state adds subscriptions; no other state removes any handlers.
            if (e == UserSignedInState.SignedIn)
            {
                foreach (IProvider provider in _application.User.Providers)
                {
                    provider.ErrorMap.ErrorRaised += HandleError;
                    provider.ErrorMap.ErrorResolved += HandleErrorResolved;
                    // Drive-level error maps and conflict feeds are wired later, once this
                    // provider reports that its drives are initialised.
                    provider.DrivesInitialised += HandleDrivesInitialised;
                }

                _application.User.ErrorMap.ErrorRaised += HandleError;
                _application.User.ErrorMap.ErrorResolved += HandleErrorResolved;
            }
        }

        private void HandleDrivesInitialised(object sender, EventArgs e)
        {
            var provider = (IProvider)sender;
            
            if (provider?.Drives != null)
            {
                // Drives already marked IsInitialised are skipped; this handler reads that flag
                // but never sets it.
                foreach (var drive in provider.Drives.Where(x => !x.IsInitialised))
                {
                    drive.ConflictFeed.ConflictRaised += HandleConflict;
                    drive.ErrorMap.ErrorRaised += HandleError;
                    drive.ErrorMap.ErrorResolved += HandleErrorResolved;
                }
            }
        }

        private void HandleConflict(object sender, ConflictData e)
        {
            Conflicts.Add(e);
        }

        private void HandleError(object sender, ErrorData e)
        {
            // If both codes are set, InternalError wins; an ErrorData with neither code is
            // ignored.
            if (e.InternalError.HasValue) HandleInternalError(sender, e);
            else if (e.ExternalError.HasValue) HandleExternalError(sender, e);
        }

        private void HandleErrorResolved(object sender, ErrorData e)
        {
            // A fresh ErrorDetails is built from the resolved data, and Remove matches by value.
            // It succeeds only when every field equals the stored entry, and it does nothing if
            // there is no match.
            ErrorStates.Remove(MakeErrorDetails(e));
        }

        private void HandleInternalError(object sender, ErrorData e)
        {
            var details = MakeErrorDetails(e);

            // Internal codes that fit neither group below fall through the switch and are ignored.
            switch (e.InternalError.Value)
            {
                // Errors that require notification
                case InternalErrorType.Application_MappingGroupNotFound:
                case InternalErrorType.Drive_AlreadyUsedNonPRIVERIO:
                case InternalErrorType.Drive_OutOfDriveLetters:
                case InternalErrorType.Application_UnknownError:
                case InternalErrorType.Application_InvalidConfig:
                case InternalErrorType.Application_LicenceUserCountExceeded:
                case InternalErrorType.Application_BifrostConfigurationIssue:
                case InternalErrorType.Database_RequiredHardMigration:
                case InternalErrorType.Application_AdministratorMode:
                    ErrorNotifications?.Invoke(this, details);

                    // Remove the error to prevent it from appearing in warning and side bar list
                    (sender as IErrorMap).RemoveError(e.Id!);
                    break;

                // Errors that require severe visual indication
                case InternalErrorType.Application_CannotAuthLicenceServer:
                case InternalErrorType.Application_NoResponseFromLicenceServer:
                    // For example, Application_CannotAuthLicenceServer is stored with Type
                    // LicenceServerAuthenticationFailure and stays listed until the same error is
                    // resolved.
                    ErrorStates.Add(details);
                    break;
            }
        }

        private void HandleExternalError(object sender, ErrorData e)
        {
            var details = MakeErrorDetails(e);

            // DriveSlowMount and DriveForbidden have table entries but no case here, so they
            // produce neither a list entry nor a notification.
            switch (e.ExternalError.Value)
            {
                case GrpcErrorType.AuthenticationFailure:
                case GrpcErrorType.SyncError:
                    // Authentication and sync failures stay listed instead of being notified.
                    ErrorStates.Add(details);
                    break;

                case GrpcErrorType.DriveFspFailure:
                case GrpcErrorType.DriveInvalidRemote:
                    // These drive failures notify the user but, unlike the group below, stay in
                    // the error map that reported them.
                    ErrorNotifications?.Invoke(this, details);
                    break;

                case GrpcErrorType.SlowRead:
                case GrpcErrorType.DatabaseMigrationFailure:
                case GrpcErrorType.DriveSlowNavigation:
                case GrpcErrorType.CoAuthDisabledByAdmin:
                case GrpcErrorType.CoAuthDisabledOffline:
                case GrpcErrorType.CoAuthDisabledAccountMismatch:
                case GrpcErrorType.CoAuthDisabledUrlNotDetected:
                case GrpcErrorType.CoAuthWhilePaused:
                case GrpcErrorType.Unspecified:
                    ErrorNotifications?.Invoke(this, details);

                    // Remove the error to prevent it from appearing in warning and side bar list
                    (sender as IErrorMap).RemoveError(e.Id!);
                    break;
            }
        }

        private ErrorDetails MakeErrorDetails(ErrorData e)
        {
            // Unknown is kept only when neither code is set; otherwise the matching table supplies
            // the type.
            var type = ErrorType.Unknown;
            
            if (e.InternalError.HasValue)
            {
                // The ?? default only turns the nullable code into a plain key, since HasValue was
                // already checked.
                _errorTypeFromInternal.TryGetValue(e.InternalError ?? default, out type);
            }
            else if (e.ExternalError.HasValue)
            {
                _errorTypeFromGrpc.TryGetValue(e.ExternalError ?? default, out type);
            }

            // Id, Context, Origin and SyncErrorType are copied unchanged, so details built again
            // from the same ErrorData equal the earlier entry.
            return new ErrorDetails
            {
                Type = type,
                Id = e.Id,
                Context = e.Context,
                Origin = e.Origin,
                SyncErrorType = e.SyncErrorType
            };
        }
    }
}
