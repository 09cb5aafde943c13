/*
 * Parses a setting that lists daily update time ranges and checks whether a local time falls
 * inside any of them. TryParse turns text such as "08:00-12:00;22:00-06:00" into windows and fails
 * on the first malformed range with a message; IsWithinAnyWindow then tests a time against each
 * window, treating a start later than the end as a range that wraps past midnight.
 */
using System.Globalization;

namespace PRIVERIO.Updater.Service.Services;

internal readonly record struct AllowedUpdateWindow(TimeOnly Start, TimeOnly End);

internal static class AllowedUpdateHoursParser
{
    /// <summary>
    /// Accepts 24-hour times with one- or two-digit hours and two-digit minutes, so 7:30 and 07:30
    /// both parse.
    /// </summary>
    private static readonly string[] SupportedTimeFormats = ["H:mm", "HH:mm"];

    public static bool TryParse(
        string? rawValue,
        out IReadOnlyList<AllowedUpdateWindow> windows,
        out string error)
    {
        windows = Array.Empty<AllowedUpdateWindow>();
        error = "OK";
        // Null or blank input succeeds with an empty list, for which IsWithinAnyWindow returns
        // false.
        if (string.IsNullOrWhiteSpace(rawValue))
        {
            return true;
        }

        var tokens = rawValue.Split([',', ';'], StringSplitOptions.TrimEntries | StringSplitOptions.RemoveEmptyEntries);
        // Reached when the text holds only separators, such as ",;".
        if (tokens.Length == 0)
        {
            error = "AllowedUpdateHours does not contain any usable time ranges.";
            return false;
        }

        var parsedWindows = new List<AllowedUpdateWindow>(tokens.Length);
        foreach (var token in tokens)
        {
            var bounds = token.Split('-', StringSplitOptions.TrimEntries);
            // A token with no dash or with several, such as 1:00-2:00-3:00, fails here.
            if (bounds.Length != 2)
            {
                error = $"AllowedUpdateHours range '{token}' is invalid. Expected 'HH:mm-HH:mm'.";
                return false;
            }

            if (!TimeOnly.TryParseExact(bounds[0], SupportedTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var start))
            {
                error = $"AllowedUpdateHours range '{token}' has an invalid start time '{bounds[0]}'.";
                return false;
            }

            if (!TimeOnly.TryParseExact(bounds[1], SupportedTimeFormats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var end))
            {
                error = $"AllowedUpdateHours range '{token}' has an invalid end time '{bounds[1]}'.";
                return false;
            }

            // Equal bounds would fall into the wrap branch of IsWithinWindow and match every time
            // of day.
            if (start == end)
            {
                error = $"AllowedUpdateHours range '{token}' has identical start and end times.";
                return false;
            }

            parsedWindows.Add(new AllowedUpdateWindow(start, end));
        }

        windows = parsedWindows;
        return true;
    }

    public static bool IsWithinAnyWindow(TimeOnly localTime, IReadOnlyList<AllowedUpdateWindow> windows)
    {
        for (var i = 0; i < windows.Count; i++)
        {
            var window = windows[i];
            if (IsWithinWindow(localTime, window))
            {
                return true;
            }
        }

        return false;
    }

    private static bool IsWithinWindow(TimeOnly localTime, AllowedUpdateWindow window)
    {
        if (window.Start < window.End)
        {
            // Same-day range, start inclusive and end exclusive: 09:00-17:00 matches 09:00 and
            // 16:59 but not 17:00.
            return localTime >= window.Start && localTime < window.End;
        }

        // Wrapping range: 22:00-06:00 matches 23:30 by the first test and 05:59 by the second, but
        // not 06:00 or 12:00.
        return localTime >= window.Start || localTime < window.End;
    }
}
