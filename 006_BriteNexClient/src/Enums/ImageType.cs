namespace BriteNex.Client.Enums;

/// <summary>The image type (declaring where the image is used)</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum ImageType
{
    /// <summary>
    /// Product is 1, and the other image types use 2 to 4.
    /// </summary>
    VariantOptionValue = 4,
    ProductVariant = 2,
    Product = 1,
    ProductCategory = 3,
}
