/*
 * Reads a SharePoint effective-permission mask, held as a high and a low value, and maps selected
 * PermissionKind bits to AllowedFolderOperations flags. Each Can method tests one kind.
 * AllowedOperations combines those tests into a flag set, and the static helpers return fixed sets
 * without looking at any mask.
 */
using Lanlalor.Providers.Microsoft365.Enums;
using Lanlalor.Providers.Microsoft365.Models.SharePointOnline;
using Lanlalor.Providers.Types.Enums;
using Lanlalor.Providers.Types.Extensions;

namespace Lanlalor.Providers.Microsoft365.Helpers;

public class SPOPermissionHelper
{
    private readonly long _highValue;
    private readonly long _lowValue;
    
    public SPOPermissionHelper(EffectivePermissionValues permission)
    {
        _highValue = permission.High;
        _lowValue = permission.Low;
    }
    
    /// <summary>
    /// Starts from an empty flag set and passes each operation flag to ShouldAdd together with the
    /// result of its permission check.
    /// </summary>
    public AllowedFolderOperations AllowedOperations()
    {
        AllowedFolderOperations target = 0;
        target.ShouldAdd(AllowedFolderOperations.ListDirectories, CanListDirectories());
        target.ShouldAdd(AllowedFolderOperations.ReadContent, CanReadContent());
        target.ShouldAdd(AllowedFolderOperations.CreateAndMove, CanCreateAndMove());
        target.ShouldAdd(AllowedFolderOperations.ModifyContent, CanModifyContent());
        target.ShouldAdd(AllowedFolderOperations.Delete, CanDelete());

        return target;
    }
    
    public bool CanListDirectories()           => HasPermission(PermissionKind.ViewListItems);
    public bool CanReadContent()               => HasPermission(PermissionKind.Open);
    public bool CanCreateAndMove()             => HasPermission(PermissionKind.AddListItems);
    public bool CanModifyContent()             => HasPermission(PermissionKind.EditListItems);
    public bool CanDelete()                    => HasPermission(PermissionKind.DeleteListItems);
    
    
    /// <summary>
    /// EmptyMask and FullMask are special-cased. Every other kind maps its numeric value minus one
    /// to a bit index. For example, a kind with value 3 tests bit 2 (mask 0x4) of the low value,
    /// and a value of 40 tests bit 7 of the high value.
    /// </summary>
    private bool HasPermission(PermissionKind permissionBitIndex)
    {
        // This Empty always is allow because this is the default allow permission
        if (permissionBitIndex == PermissionKind.EmptyMask)
            return true;

        // This FullMask permission is a combination of both lower and high values
        if (permissionBitIndex == PermissionKind.FullMask)
            return (_highValue & 0x7FFFL) == 0x7FFFL && _lowValue == 0xFFFFL;

        int bit = (int)permissionBitIndex - 1;
        const uint one = 1u;
        
        // bits 0 - 31 are held in the low value
        if (bit is >= 0 and < 32)
            return (_lowValue & (one << bit)) != 0;

        // bits 32 - 63 are held in the high value
        if (bit is >= 32 and < 64)
            return (_highValue & (one << (bit - 32))) != 0;

        // Kinds whose index falls outside 0 to 63 are reported as not granted.
        return false;
    }
    
    /// <summary>
    /// Grants every operation without consulting any permission mask.
    /// </summary>
    public static AllowedFolderOperations AllowAll()
    {
        return AllowedFolderOperations.ListDirectories | AllowedFolderOperations.ReadContent | AllowedFolderOperations.CreateAndMove |
               AllowedFolderOperations.ModifyContent | AllowedFolderOperations.Delete;
    }
    
    /// <summary>
    /// Grants listing and reading only, regardless of the mask.
    /// </summary>
    public static AllowedFolderOperations AllowReadOnly()
    {
        return AllowedFolderOperations.ListDirectories |
               AllowedFolderOperations.ReadContent;
    }
}
