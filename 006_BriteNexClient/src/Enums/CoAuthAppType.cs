/*
 * Flags bits that combine, so Word | PowerPoint | Excel is 7.
 */
namespace BriteNex.Client.Enums;

[global::System.Flags]
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum CoAuthAppType
{
    Word = 1,
    PowerPoint = 2,
    Excel = 4,
}
