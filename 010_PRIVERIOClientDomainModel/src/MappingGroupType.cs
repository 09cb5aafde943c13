/// <summary>
/// Whether a mapping group uses one drive letter or several.
/// </summary>
public enum MappingGroupType
{
    SingleDriveLetter,
    MultipleDriveLetters
}
