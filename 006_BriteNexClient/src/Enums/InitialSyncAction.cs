/*
 * Created is 1 and Join is 2; 0 matches no member.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum InitialSyncAction
{
    Join = 2,
    Created = 1,
}
