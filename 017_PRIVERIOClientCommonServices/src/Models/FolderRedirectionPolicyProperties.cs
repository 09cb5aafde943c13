/*
 * Folder redirection settings: a base folder and an entry for each of six user folders, each
 * created non-null by default.
 */
namespace PRIVERIO.Client.CommonServices.Models;

public class FolderRedirectionPolicyProperties
{
    public string BaseFolder { get; set; } = string.Empty;
    public FolderRedirection Desktop { get; set; } = new FolderRedirection();
    public FolderRedirection Documents { get; set; } = new FolderRedirection();
    public FolderRedirection Downloads { get; set; } = new FolderRedirection();
    public FolderRedirection Music { get; set; } = new FolderRedirection();
    public FolderRedirection Pictures { get; set; } = new FolderRedirection();
    public FolderRedirection Videos { get; set; } = new FolderRedirection();
}

/// <summary>
/// One folder's redirection: whether it is on, an optional folder name and a flag named
/// DirectlyToRoot.
/// </summary>
public class FolderRedirection
{
    public bool IsEnabled { get; set; }
    public string? FolderName { get; set; }
    public bool DirectlyToRoot { get; set; }
}
