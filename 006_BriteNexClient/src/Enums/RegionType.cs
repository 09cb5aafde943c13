/*
 * EU is 1, US 2 and UK 3, whatever the listing order.
 */
namespace BriteNex.Client.Enums;

[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum RegionType
{
    UK = 3,
    EU = 1,
    US = 2,
}
