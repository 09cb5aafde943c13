namespace PRIVERIO.Client.Common.Extensions
{
  /// <summary>
  /// Numeric extensions
  /// </summary>
  public static class NumericExtensions
  {
    /// <summary>
    /// Safely convert to uint
    /// </summary>
    /// <param name="value"></param>
    /// <returns>value converted to uint or 0 if value was negative</returns>
    public static uint SafeToUint( this  int value)
    {
      // Negative values clamp to 0 instead of wrapping, so -1 gives 0 rather than 4294967295.
      if ( value >= 0)
        return ( uint ) value;

      return 0;
    }

    /// <summary>
    /// Safely convert to ulong
    /// </summary>
    /// <param name="value"></param>
    /// <returns>value converted to ulong or 0 if value was negative</returns>
    public static ulong SafeToUlong( this long value )
    {
      // Negative values clamp to 0, so -5 gives 0 rather than 18446744073709551611.
      if ( value >= 0 )
        return ( ulong ) value;

      return 0;
    }
  }
}
