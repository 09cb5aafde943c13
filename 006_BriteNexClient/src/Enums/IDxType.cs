/*
 * IdxUser is 1, IdxGroup 2, IdxContact 3, IdxDevice 4 and IdxResource 5.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum IDxType
{
    IdxUser = 1,
    IdxResource = 5,
    IdxGroup = 2,
    IdxContact = 3,
    IdxDevice = 4,
}
