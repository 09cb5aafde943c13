/*
 * A class-only attribute that carries one string given at construction.
 */
using System;

namespace PRIVERIO.Attributes
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class GenerateStringCompareAttribute : Attribute
    {
        public string Value { get; }

        public GenerateStringCompareAttribute(string value)
        {
            // A null argument throws, so Value is never null.
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }
    }
}
