using PRIVERIO.Client.WPF.Services;
using System.Windows;

namespace PRIVERIO.Client.WPF.Services
{
    /// <summary>
    /// Inverts a boolean value, [true] translates to [false], [false] translates to [true]
    /// </summary>
    public sealed class InvertedBooleanConverter : BooleanConverter<bool> {
        /// <summary>
        /// Passing false then true makes the output the opposite of the input.
        /// </summary>
        public InvertedBooleanConverter()
            : base(false, true) { }
    }

    /// <summary>
    /// Converts a boolean value to its visibility equivalent, [true] translates to [Visibility.Visible], [false] translates to
    /// [Visibility.Collapsed]
    /// </summary>
    public sealed class BooleanToVisibilityConverter : BooleanConverter<Visibility> {
        /// <summary>
        /// Collapsed, not Hidden, so a false value also frees the element's layout space.
        /// </summary>
        public BooleanToVisibilityConverter()
            : base(Visibility.Visible, Visibility.Collapsed) { }
    }
}
