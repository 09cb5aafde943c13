/*
 * Expands [Env:Name] placeholders in a drive label or in selected fields of cloud-drive settings
 * JSON, then checks the expanded results. Each value is first format-checked, so nested
 * placeholders and placeholders containing spaces throw. It is then expanded from user variables,
 * falling back to machine variables, and validated as a label, path, URL or email. Drive labels
 * fall back to the original input on any failure. In the JSON, a failing field is logged and left
 * as it was, while the other fields are still processed.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using PRIVERIO.Client.Common.Interfaces;
using WELTERIA.PRIVERIO.Logger;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace PRIVERIO.Client.Common.Helpers;

/// <summary>
///  Provides funcitonality to validate and replace environment variables. Environment variables are in the format of [Env:Name]
/// </summary>
public class EnvironmentVariableValidator : IEnvironmentVariableValidator
{
    private readonly IEnvironmentVariableHelper _environmentVariableHelper;
    private readonly ILog _log;

    /// <summary>
    /// Matches a second '[Env:' opened before the first one is closed, for example
    /// '[Env:A[Env:B]]'.
    /// </summary>
    private readonly Regex _nestedEnvVarPattern;
    /// <summary>
    /// Matches one complete placeholder, from '[Env:' up to the next ']'.
    /// </summary>
    private readonly Regex _validVarPattern;

    public EnvironmentVariableValidator(IEnvironmentVariableHelper environmentVariableHelper, ILog log)
    {
        _environmentVariableHelper = environmentVariableHelper;
        _log = log;

        _nestedEnvVarPattern = new Regex(@"\[Env:[^\]]*\[Env:", RegexOptions.Compiled);
        _validVarPattern = new Regex(@"\[Env:[^\]]*\]", RegexOptions.Compiled);
    }

    /// <summary>
    /// Example: '[Env:DEPT]1' with DEPT set to Sales expands to 'Sales1', which then has to pass
    /// the length and character rules; an empty input returns empty.
    /// </summary>
    public string ValidateAndReplaceDriveLabel(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return string.Empty;
        }

        try
        {
            IsValidEnvironmentVariableFormat(input);
            var result = ReplaceEnvironmentVariables(input);
            ValidateDriveLabel(result, input);
            _log.WriteTrace($"Replaced drive label '{input}' with '{result}'");
            return result;
        }
        catch (Exception ex)
        {
            _log.WriteWarning($"Unable to validate Drive Label so returning original input: {ex.Message}");
            // Any failure returns the unexpanded input, so the placeholder text itself can reach
            // the caller.
            return input;
        }
    }

    /// <summary>
    /// Parses the given JSON string and returns a JObject where all property paths are case insensitive.
    /// </summary>
    private static JObject Parse(string json)
    {
        using (JsonTextReader reader = new JsonTextReader(new StringReader(json)))
        {
            return ConvertToCaseInsensitive(JObject.Load(reader));
        }
    }

    /// <summary>
    /// Recursively converts the properties of a JObject into a new JObject where each property name is lowercase.
    /// </summary>
    private static JObject ConvertToCaseInsensitive(JObject original)
    {
        JObject caseInsensitiveObject = new JObject();

        foreach (JProperty prop in original.Properties())
        {
            // Only nested objects are rebuilt and arrays are copied as they are, so objects inside
            // arrays keep their original casing. Names that differ only in case collapse into one,
            // and the last one wins.
            caseInsensitiveObject[prop.Name.ToLower()] = prop.Value.Type == JTokenType.Object
                ? ConvertToCaseInsensitive((JObject)prop.Value)
                : prop.Value;
        }

        return caseInsensitiveObject;
    }

    /// <summary>
    /// Parse errors and a non-object root throw out of this method, since nothing here catches
    /// them. The returned JSON has lowercased names at the top level and in nested objects.
    /// </summary>
    public string ValidateAndReplaceCloudDriveSettings(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return string.Empty;
        }

        var jsonObject = Parse(input);
        if (jsonObject == null)
        {
            return input;
        }

        // Handles the top-level object first, then each drive's driveSetting.data object.
        ProcessJsonObject(jsonObject);

        if (jsonObject["drives"] is JArray drives)
        {
            foreach (JToken drive in drives)
            {
                // Drive entries sit in an array and so keep their casing; 'driveSetting' and
                // 'data' must match exactly, and each entry must be an object for the cast.
                if (((JObject)drive)["driveSetting"]?["data"] is JObject driveData)
                {
                    ProcessJsonObject(driveData);
                }
            }
        }

        // Serializes with default settings, so the output is compact JSON.
        return JsonConvert.SerializeObject(jsonObject);
    }

    /// <summary>
    /// The three fields are handled independently, each in its own try/catch, so one bad field does
    /// not block the others.
    /// </summary>
    private void ProcessJsonObject(JObject jsonObject)
    {
        if (jsonObject == null)
        {
            return;
        }

        // case 1 - The input is an external mapping input that has EXACTLY property names like this:  deepLinkFolderPath
        var deepLinkFolderPath = jsonObject.GetValue("deepLinkFolderPath", StringComparison.OrdinalIgnoreCase)?.ToString();
        if (!string.IsNullOrEmpty(deepLinkFolderPath))
        {
            try
            {
                IsValidEnvironmentVariableFormat(deepLinkFolderPath);
                var validatedValue = ReplaceEnvironmentVariables(deepLinkFolderPath);
                validatedValue = NormalizeSlashes(validatedValue);
                ValidatePath(validatedValue, deepLinkFolderPath);

                // Reuses the property's existing name so the value is overwritten in place rather
                // than added under a second name; the url and email branches do the same.
                var actualProperty = jsonObject.Properties()
                    .FirstOrDefault(p => p.Name.Equals("deepLinkFolderPath", StringComparison.OrdinalIgnoreCase))?.Name
                    ?? "deepLinkFolderPath";
                jsonObject[actualProperty] = validatedValue;
                _log.WriteTrace($"Replaced {actualProperty} '{deepLinkFolderPath}' with '{validatedValue}'");
            }
            catch (Exception ex)
            {
                _log.WriteWarning($"Unable to validate deepLinkFolderPath: {ex.Message}");
            }
        }

        // case 2 - The input is the external mapping input for links that has EXACTLY propert names like this: url
        var urlValue = jsonObject.GetValue("url", StringComparison.OrdinalIgnoreCase)?.ToString();
        if (!string.IsNullOrEmpty(urlValue))
        {
            try
            {
                IsValidEnvironmentVariableFormat(urlValue);
                var validatedValue = ReplaceEnvironmentVariables(urlValue);
                validatedValue = NormalizeSlashes(validatedValue);
                ValidateUrl(validatedValue, urlValue);

                var actualProperty = jsonObject.Properties()
                    .FirstOrDefault(p => p.Name.Equals("url", StringComparison.OrdinalIgnoreCase))?.Name
                    ?? "url";
                jsonObject[actualProperty] = validatedValue;
                _log.WriteTrace($"Replaced {actualProperty} '{urlValue}' with '{validatedValue}'");
            }
            catch (Exception ex)
            {
                _log.WriteWarning($"Unable to validate url: {ex.Message}");
            }
        }

        // case 3 - The input is the external mapping input that has EXACTLY property names like this: email
        var emailValue = jsonObject.GetValue("email", StringComparison.OrdinalIgnoreCase)?.ToString();
        if (!string.IsNullOrEmpty(emailValue))
        {
            try
            {
                IsValidEnvironmentVariableFormat(emailValue);
                // Email values are expanded and checked but, unlike the path and URL, not
                // slash-normalized.
                var validatedValue = ReplaceEnvironmentVariables(emailValue);
                ValidateEmail(validatedValue, emailValue);

                var actualProperty = jsonObject.Properties()
                    .FirstOrDefault(p => p.Name.Equals("email", StringComparison.OrdinalIgnoreCase))?.Name
                    ?? "email";
                jsonObject[actualProperty] = validatedValue;
                _log.WriteTrace($"Replaced {actualProperty} '{emailValue}' with '{validatedValue}'");
            }
            catch (Exception ex)
            {
                _log.WriteWarning($"Unable to validate email: {ex.Message}");
            }
        }
    }

    // Goes through the given input replacing any found environment variables with their actual values.
    public string ReplaceEnvironmentVariables(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return input;
        }

        MatchCollection matches = Regex.Matches(input, @"\[Env:[^\]]*\]");
        if (matches.Count == 0)
        {
            return input;
        }

        var sb = new StringBuilder(input);
        // Walks the matches from last to first, so each replacement changes only text after the
        // earlier matches, whose indexes stay valid.
        for (int x = matches.Count - 1; x >= 0; x--)
        {
            Match match = matches[x];
            // Strips the five-character '[Env:' prefix and the closing ']'; for example,
            // '[Env:HOME]' gives HOME.
            var name = match.Value.Substring(5, match.Value.Length - 6);
            var value = GetEnvironmentVariableValue(name);
            _log.WriteTrace($"Replacing environment variable {input} which is the name '{name}' with value '{value}'");
            sb.Remove(match.Index, match.Length);
            // An unset variable becomes an empty string, so its placeholder simply disappears.
            sb.Insert(match.Index, value ?? string.Empty);
        }

        return sb.ToString();
    }

    // Validates that the given environment variable is complete. Environment variables must look like this [Env:Name]
    public bool IsValidEnvironmentVariableFormat(string input)
    {
        // Callers in this class ignore the return value and rely on the exceptions thrown here.
        if (_nestedEnvVarPattern.IsMatch(input))
        {
            throw new Exception($"The environment variable input '{input}' is not valid as it looks like it is nested and that is not supported");
        }

        // Only the first bracketed span is checked for a space; for example, '[Env:My Var]'
        // throws.
        if (input.Contains("[") || input.Contains("]"))
        {
            int startIndex = input.IndexOf("[");
            int endIndex = input.IndexOf("]", startIndex);

            if (endIndex > startIndex && input.Substring(startIndex, endIndex - startIndex + 1).Contains(" "))
            {
                throw new Exception($"The environment variable input '{input}' is not valid as it has a space within the variable name and that isn't allowed");
            }
        }

        MatchCollection matches = _validVarPattern.Matches(input);
        return matches.Count > 0 && matches.All(m => IsValidEnvironmentVariableFormat(m.Groups[1].Value));
    }

    /// <summary>
    /// Retrieves the value of an environment variable.
    /// </summary>
    private string? GetEnvironmentVariableValue(string name)
    {
        // User scope is read first, and the machine scope is read only when that lookup returns
        // null.
        var value = _environmentVariableHelper.GetEnvironmentVariable(name, EnvironmentVariableTarget.User);
        if (string.IsNullOrEmpty(value))
        {
            _log.WriteTrace($"User environment variable '{name}' is not set, checking machine environment variables.");
        }

        value ??= _environmentVariableHelper.GetEnvironmentVariable(name, EnvironmentVariableTarget.Machine);
        return value;
    }

    private void ValidatePath(string value, string originalInput)
    {
        // Runs on the expanded value, checking each character against the invalid-character list
        // in Constants.
        if (value.Any(c => Constants.EnvironmentVariableInvalidFolderNamesChars.Contains(c)))
        {
            throw new Exception($"The path after environment resolution for input: {originalInput} contains invalid characters");
        }

        // Adds COM1 to COM9 and LPT1 to LPT9 to the reserved names from Constants.
        string[] reservedNames = Constants.EnvironmentVariableReservedFolderNames
            .Union(Enumerable.Range(1, 9).Select(i => $"COM{i}"))
            .Union(Enumerable.Range(1, 9).Select(i => $"LPT{i}"))
            .ToArray();
        // Segments between slashes of either kind, with empty ones dropped, are compared whole
        // after uppercasing; for example, 'Data/com1' fails.
        if (value.Split(['/', '\\'], StringSplitOptions.RemoveEmptyEntries).Any(part => reservedNames.Contains(part.ToUpperInvariant())))
        {
            throw new Exception($"The path contains a reserved name by windows for input {originalInput}.");
        }
    }

    private void ValidateUrl(string value, string originalInput)
    {
        // An empty expanded value passes without checks, for example when the value was only a
        // placeholder for an unset variable.
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        UriValidator.ValidateUrl(value, originalInput);
    }

    private void ValidateEmail(string value, string originalInput)
    {
        if (string.IsNullOrEmpty(value))
        {
            return;
        }

        try
        {
            // The MailAddress constructor is used only for its format check, and its exception is
            // replaced by one that names the original input.
            _ = new System.Net.Mail.MailAddress(value);
        }
        catch
        {
            throw new Exception($"The email address '{value}' is not in a valid format for input {originalInput}");
        }
    }

    private void ValidateDriveLabel(string value, string originalInput)
    {
        // Length is measured after expansion, so a short placeholder can expand past the limit.
        if (value.Length > Constants.EnvironmentVariableMaxLabelLength)
        {
            throw new Exception($"The drive label '{value}' for input {originalInput} is longer than the maximum allowed length of 32");
        }

        // Letters and digits are always allowed; the only other characters allowed are those
        // listed in Constants.EnvironmentVariableAllowedDriveLabelChars.
        if (!value.All(c => char.IsLetterOrDigit(c) || Constants.EnvironmentVariableAllowedDriveLabelChars.Contains(c)))
        {
            throw new Exception($"The drive label '{value}' is not in a valid for input {originalInput}");
        }
    }

    /// <summary>
    /// Collapses runs of forward slashes; backslashes are left alone apart from trimming.
    /// </summary>
    public string NormalizeSlashes(string input)
    {
        if (string.IsNullOrEmpty(input))
        {
            return input;
        }

        // Check if the path starts with a scheme (e.g., file://)
        if (Uri.TryCreate(input, UriKind.Absolute, out Uri? uri))
        {
            var normalizedAbsolutePath = Regex.Replace(uri.AbsolutePath, @"/+", @"/");
            return input.Replace(uri.AbsolutePath, normalizedAbsolutePath).Trim('\\');
        }
        else
        {
            // Example: 'a//b\c' becomes 'a/b\c'.
            return Regex.Replace(input, @"/+", @"/");
        }
    }
}
