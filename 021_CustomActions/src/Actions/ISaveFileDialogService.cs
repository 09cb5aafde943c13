/*
 * Declares a save dialog call that returns the file name the user chose.
 */
namespace CustomActions.Actions
{
    public interface ISaveFileDialogService
    {
        string ShowDialogAndGetFilename();
    }
}
