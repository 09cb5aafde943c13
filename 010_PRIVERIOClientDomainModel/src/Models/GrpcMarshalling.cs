/*
 * Extension helpers that turn client-side collaboration and folder-redirection settings into the
 * protobuf message types used when starting a provider session. Each overload converts one source
 * type. The co-authoring flags enum becomes a list of supported apps. Nullable folder-redirection
 * input maps to null output, so absent policies stay absent in the request.
 */
using Google.Protobuf.WellKnownTypes;
using PRIVERIO.Client.CommonServices.Enums;
using PRIVERIO.Client.CommonServices.Models;
using Lanlalor.Priverio.Ui;

namespace PRIVERIO.Client.DomainModel.Models
{
    public static class GrpcMarshalling
    {
        public static bool Marshal(this CoAuthStatus from)
        {
            // Only Enabled maps to true; every other status turns co-authoring off.
            return from == CoAuthStatus.Enabled;
        }

        /// <summary>
        /// Only Off selects ExplicitCheckout; Auto and any unlisted value both fall back to
        /// ImmediateCheckout.
        /// </summary>
        public static StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CheckoutMode Marshal(this CheckoutType from)
        {
            return from switch
            {
                CheckoutType.Auto => StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CheckoutMode.ImmediateCheckout,
                CheckoutType.Off => StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CheckoutMode.ExplicitCheckout,
                _ => StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CheckoutMode.ImmediateCheckout
            };
        }

        /// <summary>
        /// Each flag is tested on its own, and results come out in fixed order: PowerPoint, Excel,
        /// Word. For example, Word|PowerPoint yields [PowerPoint, Word], and no flags yields an
        /// empty list.
        /// </summary>
        public static List<StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CoAuthSupportedApp> Marshal(this CoAuthAppType from)
        {
            List<StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CoAuthSupportedApp> result = new();

            if ((from & CoAuthAppType.PowerPoint) == CoAuthAppType.PowerPoint)
            {
                result.Add(StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CoAuthSupportedApp.PowerPoint);
            }

            if ((from & CoAuthAppType.Excel) == CoAuthAppType.Excel)
            {
                result.Add(StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CoAuthSupportedApp.Excel);
            }

            if ((from & CoAuthAppType.Word) == CoAuthAppType.Word)
            {
                result.Add(
                    StartProviderSessionRequest.Types.DriveCollaborationPolicy.Types.CoAuthSupportedApp.Word);
            }

            return result;
        }

        /// <summary>
        /// A null policy gives null. Otherwise BaseFolder is copied, and each known folder goes
        /// through the single-folder overload below, so a null folder entry stays null.
        /// </summary>
        public static RedirectedFolders? Marshal(this FolderRedirectionPolicy? from)
        {
            if (from == null)
            {
                return null;
            }

            return new RedirectedFolders()
            {
                BaseFolder = from.PolicyData.Data.BaseFolder,
                Desktop = Marshal(from.PolicyData.Data.Desktop),
                Documents = Marshal(from.PolicyData.Data.Documents),
                Downloads = Marshal(from.PolicyData.Data.Downloads),
                Music = Marshal(from.PolicyData.Data.Music),
                Pictures = Marshal(from.PolicyData.Data.Pictures),
                Videos = Marshal(from.PolicyData.Data.Videos),
            };
        }

        /// <summary>
        /// Not an extension method, so it is called directly by the policy overload. A null
        /// FolderName becomes empty because Google.Protobuf string setters reject null.
        /// </summary>
        public static RedirectedFolder? Marshal(FolderRedirection? from)
        {
            if (from == null)
            {
                return null;
            }

            return new RedirectedFolder()
            {
                DirectlyToRoot = from.DirectlyToRoot,
                FolderName = from.FolderName ?? string.Empty,
                IsEnabled = from.IsEnabled,
            };
        }
    }
}
