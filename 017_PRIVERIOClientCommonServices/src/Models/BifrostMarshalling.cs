/*
 * Translates the source library's enums and folder data into this library's own types, with one
 * Marshal overload per source type. Each enum overload maps the known members one to one and sends
 * null or any other value to Undefined. The flags overload keeps only the Excel, PowerPoint and
 * Word bits. The policy classes pass possibly null input to these overloads, and none of them
 * throw on null.
 */
using BriteNex.Client.Models;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public static class BifrostMarshalling
{
    public static AssignmentStatus Marshal(BriteNex.Client.Enums.AssignmentStatus? from)
    {
        return from switch
        {
            BriteNex.Client.Enums.AssignmentStatus.Waiting => AssignmentStatus.Waiting,
            BriteNex.Client.Enums.AssignmentStatus.Assigned => AssignmentStatus.Assigned,
            _ => AssignmentStatus.Undefined
        };
    }

    /// <summary>
    /// Example: a null policy type yields Undefined, so a policy built from null input no longer
    /// reports its class's default type.
    /// </summary>
    public static PriverioPolicyType Marshal(BriteNex.Client.Enums.PriverioPolicyType? from)
    {
        return from switch
        {
            BriteNex.Client.Enums.PriverioPolicyType.Bandwidth => PriverioPolicyType.Bandwidth,
            BriteNex.Client.Enums.PriverioPolicyType.Cleanup => PriverioPolicyType.Cleanup,
            BriteNex.Client.Enums.PriverioPolicyType.DriveCollaboration => PriverioPolicyType.DriveCollaboration,
            BriteNex.Client.Enums.PriverioPolicyType.FolderRedirection => PriverioPolicyType.FolderRedirection,
            BriteNex.Client.Enums.PriverioPolicyType.Logging => PriverioPolicyType.Logging,
            BriteNex.Client.Enums.PriverioPolicyType.Telemetry => PriverioPolicyType.Telemetry,
            BriteNex.Client.Enums.PriverioPolicyType.UserInterface => PriverioPolicyType.UserInterface,
            _ => PriverioPolicyType.Undefined
        };
    }

    public static CheckoutType Marshal(BriteNex.Client.Enums.CheckoutType? from)
    {
        return from switch
        {
            BriteNex.Client.Enums.CheckoutType.Off => CheckoutType.Off,
            BriteNex.Client.Enums.CheckoutType.Auto => CheckoutType.Auto,
            _ => CheckoutType.Undefined
        };
    }

    public static CoAuthAppType Marshal(BriteNex.Client.Enums.CoAuthAppType? from)
    {
        CoAuthAppType to = CoAuthAppType.None;
        // With a null argument the lifted & yields null, which never equals the flag, so null maps
        // to None; Excel|Word maps to Excel|Word, and any other bits are dropped.
        if ((from & BriteNex.Client.Enums.CoAuthAppType.Excel) == BriteNex.Client.Enums.CoAuthAppType.Excel)
        {
            to |= CoAuthAppType.Excel;
        }
        if ((from & BriteNex.Client.Enums.CoAuthAppType.PowerPoint) == BriteNex.Client.Enums.CoAuthAppType.PowerPoint)
        {
            to |= CoAuthAppType.PowerPoint;
        }
        if ((from & BriteNex.Client.Enums.CoAuthAppType.Word) == BriteNex.Client.Enums.CoAuthAppType.Word)
        {
            to |= CoAuthAppType.Word;
        }
        return to;
    }

    public static CoAuthStatus Marshal(BriteNex.Client.Enums.CoAuthStatus? from)
    {
        return from switch
        {
            BriteNex.Client.Enums.CoAuthStatus.Enabled => CoAuthStatus.Enabled,
            BriteNex.Client.Enums.CoAuthStatus.Disabled => CoAuthStatus.Disabled,
            _ => CoAuthStatus.Undefined
        };
    }

    /// <summary>
    /// A null folder gives a new FolderRedirection with IsEnabled false, a null FolderName and
    /// DirectlyToRoot false, so callers never receive null.
    /// </summary>
    public static FolderRedirection Marshal(Folder? from)
    {
        if (from is not null)
        {
            return new FolderRedirection
            {
                IsEnabled = from.IsEnabled,
                FolderName = from.FolderName,
                DirectlyToRoot = from.DirectlyToRoot
            };
        }
        return new FolderRedirection();
    }
}
