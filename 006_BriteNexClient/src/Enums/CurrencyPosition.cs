/*
 * Beginning is 1 and End is 2; 0 matches neither member.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum CurrencyPosition
{
    End = 2,
    Beginning = 1,
}
