/*
 * Seventeen relationships numbered 1 to 17 with no gaps but listed out of order. Mother is 1 and
 * the highest, Other, is 17.
 */
namespace BriteNex.Client.Enums;

/// <summary>Indicates a human relationship between the sender and receiver.</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ContactRelationshipType
{
    Husband = 10,
    Sister = 4,
    LegalGuardian = 8,
    Mother = 1,
    Son = 15,
    Brother = 3,
    Daughter = 16,
    Father = 2,
    Family = 14,
    Friend = 5,
    Neighbour = 7,
    Wife = 9,
    Boyfriend = 12,
    Other = 17,
    Girlfriend = 11,
    Colleague = 6,
    Partner = 13,
}
