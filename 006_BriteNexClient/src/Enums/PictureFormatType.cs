namespace BriteNex.Client.Enums;

/// <summary>Format of the picture in a picture attribute</summary>
[global::System.CodeDom.Compiler.GeneratedCode("bifrost-generator", "1.0.0")]
public enum PictureFormatType
{
    /// <summary>
    /// No member has the value 0.
    /// </summary>
    Gif = 3,
    Tiff = 5,
    Jpeg = 1,
    Png = 2,
    Bmp = 4,
}
