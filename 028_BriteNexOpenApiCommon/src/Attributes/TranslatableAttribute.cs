namespace BriteNex.OpenApi.Common.Attributes
{
    /// <summary>
    /// Indicates that the value should be localized or translated and is not to be used as is. Should always be used carefully and with priorities
    /// on translated properties.
    /// </summary>
    /// <remarks>
    /// While this indicates that the value can be translated, it does not necessarily mean that it is translated.
    /// Consumers using this property should be prepared to handle cases where the property may not contain a
    /// localized value.
    /// </remarks>
    [AttributeUsage(AttributeTargets.Property)]
    public class TranslatableAttribute : Attribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TranslatableAttribute"/> class.
        /// </summary>
        public TranslatableAttribute() { }
    }
}
