/*
 * Parses enum names case-insensitively and returns the given fallback, or the type's default, when
 * parsing fails.
 */
using System;

namespace PRIVERIO.Client.Common.Helpers;

public static class EnumHelper
{
    public static T EnumFromString<T>(string str, T fallback = default(T))
        where T : struct
    {
        if (Enum.TryParse(str, true, out T value))
        {
            return value;
        }

        return fallback;
    }
}
