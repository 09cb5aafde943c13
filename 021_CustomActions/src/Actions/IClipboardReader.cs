/*
 * Declares a single operation that returns the clipboard's text.
 */
namespace CustomActions.Actions
{
    public interface IClipboardReader
    {
        string GetText();
    }
}
