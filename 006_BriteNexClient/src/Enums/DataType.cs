/*
 * Value types are numbered 1 to 24 with no gaps but listed out of order. Look a number up by value
 * rather than by position: Guid is 5, Int64 19 and Country 24.
 */
namespace BriteNex.Client.Enums;

/// <summary>Type of attribute value</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum DataType
{
    Int = 2,
    DateTime = 3,
    Boolean = 12,
    Binary = 13,
    AssociatedContact = 11,
    Time = 22,
    Reference = 18,
    Guid = 5,
    Note = 10,
    Name = 6,
    Country = 24,
    ApplicationAttribute = 15,
    EducationalInstitutes = 20,
    String = 1,
    Picture = 9,
    Custom = 17,
    Date = 4,
    Enum = 16,
    Address = 7,
    SocialIdentities = 14,
    Projects = 21,
    Workinghours = 23,
    Int64 = 19,
    Telephone = 8,
}
