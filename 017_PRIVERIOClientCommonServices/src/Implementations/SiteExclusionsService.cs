namespace PRIVERIO.Client.CommonServices.Implementations;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using PRIVERIO.Client.CommonServices.Models;

public class SiteExclusionsService
{
    private readonly string _filePath;

    public SiteExclusionsService(string filePath)
    {
        // The path may contain environment variables such as %ProgramData%; it is expanded before
        // the existence check so the check applies to the real file.
        if (string.IsNullOrEmpty(filePath))
            throw new ArgumentException("The file path cannot be null or empty.", nameof(filePath));

        filePath = Environment.ExpandEnvironmentVariables(filePath);
            
        if (!File.Exists(filePath))
            throw new FileNotFoundException("The file path is invalid or the file does not exist.");

        _filePath = filePath;
    }
    
    public List<SiteExclusion> RetrieveContent()
    {
        // Every URL arrives lowercased and already checked as an absolute URI, which the Uri
        // constructors in FindParentPath rely on.
        var urls = GetDirectivesAndUrls();
            
        // Dictionary to store all exclusions
        var exclusionsDict = new Dictionary<string, HashSet<string>>(StringComparer.OrdinalIgnoreCase);
            
        // Track all except paths for later reference
        var allExceptPaths = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            
        // Track except paths that need to be moved to their parent's except list
        var patternsToRelocate = new List<(string parentKey, string exceptPath)>();
            
        // Add an empty Url key with empty except list at initialization
        exclusionsDict[""] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            
        // First pass: collect all URLs as exclusions and except items
        foreach (var (directive, url) in urls)
        {
            if (directive.Equals("Exclude", StringComparison.OrdinalIgnoreCase))
            {
                // If new exclusion item, add it if not exists
                if (!exclusionsDict.ContainsKey(url))
                {
                    // Repeated Exclude lines for the same URL collapse into one group.
                    exclusionsDict[url] = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                }
            }
            else if (directive.Equals("Except", StringComparison.OrdinalIgnoreCase))
            {
                // Track except paths for later reference
                patternsToRelocate.Add((url, url));
                // Each Except URL starts as an orphan and is taken out of this set only when a
                // parent Exclude is found for it.
                allExceptPaths.Add(url.ToLowerInvariant());
            }
        }
            
        // Second pass: move except paths to their parent's except list
        foreach (var (exceptPath, _) in patternsToRelocate)
        {
            // Find the appropriate parent path
            // We'll look for the exclusion key that matches this path's structure
            string? parentKey = FindParentPath(
                exclusionsDict.Keys.Where(k => !string.IsNullOrEmpty(k)), 
                exceptPath);
                    
            // The first matching parent in dictionary order wins, so an Except under two nested
            // Exclude URLs goes to whichever is enumerated first, not necessarily the closest.
            if (parentKey != null)
            {
                // Move this path to the parent's except list
                exclusionsDict[parentKey].Add(exceptPath.ToLowerInvariant());
                    
                // Remove from the tracking set since it's no longer a standalone exception
                allExceptPaths.Remove(exceptPath.ToLowerInvariant());
            }
        }
            
        // Third pass: add orphaned except paths to empty Url group
        foreach (var orphanedExceptPath in allExceptPaths)
        {
            // Excepts with no matching Exclude are gathered under the empty-key group, which
            // becomes a SiteExclusion with a null Url.
            exclusionsDict[""].Add(orphanedExceptPath);
        }
            
        // Convert the dictionary to SiteExclusion objects, filtering out empty ones
        return exclusionsDict
            .Where(kvp => kvp.Value.Any() || !string.IsNullOrEmpty(kvp.Key))
            .Select(kvp => new SiteExclusion
            {
                Url = string.IsNullOrEmpty(kvp.Key) ? null : kvp.Key,
                Except = kvp.Value.Any() ? kvp.Value.ToList() : null
            })
            .ToList();
    }
        
    /// <summary>
    /// Finds the first parent path for a given except path from a list of possible parents
    /// </summary>
    /// <param name="possibleParents">List of potential parent paths</param>
    /// <param name="childUrl">The URL path to find a parent for</param>
    /// <returns>The first matching parent path or null if none found</returns>
    private string? FindParentPath(IEnumerable<string> possibleParents, string childUrl)
    {
        // Convert to Uri to work with path segments
        Uri childUri = new(childUrl);
            
        // Get path segments, ignoring empty segments
        var childSegments = GetNonEmptySegments(childUri.AbsolutePath.ToLowerInvariant());
            
        foreach (var parentPath in possibleParents)
        {
            // Convert to Uri to work with path segments
            Uri parentUri = new(parentPath);
            
            // Skip if hosts don't match (case insensitive)
            if (!parentUri.Host.Equals(childUri.Host, StringComparison.OrdinalIgnoreCase))
                continue;
                    
            // Get path segments, ignoring empty segments and normalize case
            var parentSegments = GetNonEmptySegments(parentUri.AbsolutePath.ToLowerInvariant());
                
            // Skip if parent path is not shorter (closer to root) than child path
            if (parentSegments.Length >= childSegments.Length)
                continue;
                    
            // Check if the parent path is a potential parent of the child path
            bool isPotentialParent = true;
            for (int i = 0; i < parentSegments.Length; i++)
            {
                // Use case-insensitive comparison to match paths like /DataPreview with /datapreview
                if (!parentSegments[i].Equals(childSegments[i], StringComparison.OrdinalIgnoreCase))
                {
                    isPotentialParent = false;
                    break;
                }
            }
                
            if (isPotentialParent)
            {
                // For exact path matching, check if there's a direct parent relationship
                // meaning the child URL starts with the parent path and has a path separator
                var normalizedParentPath = parentUri.AbsolutePath.ToLowerInvariant().TrimEnd('/');
                var normalizedChildPath = childUri.AbsolutePath.ToLowerInvariant();
                    
                // The segment check alone already requires whole segments; this extra test rejects
                // a parent such as /doc for /docs only where segments coincide, and fails for a
                // root parent whose trimmed path is empty unless the child path starts with '/'.
                if (normalizedChildPath.Length > normalizedParentPath.Length && 
                    normalizedChildPath[normalizedParentPath.Length] == '/')
                {
                    // Direct hierarchical relationship found
                    return parentPath;
                }
            }
        }
            
        return null;
    }
        
    /// <summary>
    /// Gets non-empty path segments from a path, ignoring empty segments that might result from duplicate or trailing slashes
    /// </summary>
    private string[] GetNonEmptySegments(string path)
    {
        return path.Split('/').Where(s => !string.IsNullOrEmpty(s)).ToArray();
    }

    private List<(string, string)> GetDirectivesAndUrls()
    {
        var directivesAndUrls = new List<(string, string)>();
            
        using var reader = new StreamReader(_filePath);
        string? line;
            
        while ((line = reader.ReadLine()) != null)
        {
            line = line?.Trim(); // Trim any leading/trailing whitespace
            if (string.IsNullOrEmpty(line)) continue;

            var parts = line.Split(new[] { ':' }, 2); // Split into directive and URL
            if (parts.Length != 2) continue;

            var directive = parts[0].Trim();
            var url = parts[1].Trim().ToLowerInvariant();

            // Ensure the URL is well-formed
            if (Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                directivesAndUrls.Add((directive, url));
            }
        }
            
        return directivesAndUrls;
    }
        

}
