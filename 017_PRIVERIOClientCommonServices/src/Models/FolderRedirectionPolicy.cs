/*
 * Builds the client's folder redirection policy model from a PriverioPolicy: a base folder plus
 * six user folders, each converted to a FolderRedirection.
 */
using BriteNex.Client.Models;
using PRIVERIO.Client.CommonServices.Enums;

namespace PRIVERIO.Client.CommonServices.Models;

public class FolderRedirectionPolicy
{
    public Guid Id { get; set; } = Guid.Empty;
    public string Name { get; set; } = string.Empty;
    public bool IsDefault { get; set; }
    public PriverioPolicyType Type { get; set; } = PriverioPolicyType.FolderRedirection;
    public PolicyData<FolderRedirectionPolicyProperties> PolicyData { get; set; } = new PolicyData<FolderRedirectionPolicyProperties>();

    public FolderRedirectionPolicy() { }
    /// <summary>
    /// Drive builds this for DirectOneDrive drives; a null policy yields Guid.Empty, an empty name,
    /// Type Undefined and an empty base folder.
    /// </summary>
    public FolderRedirectionPolicy(PriverioPolicy policy)
    {
        Id = policy?.Id ?? Guid.Empty;
        Name = policy?.Name ?? string.Empty;
        Type = BifrostMarshalling.Marshal(policy?.Type);
        PolicyData.ModelType = policy?.PolicyData.ModelType.ToString() ?? string.Empty;
        var folderRedirection = policy?.PolicyData.Data.As<PriverioFolderRedirectionPolicy>();
        PolicyData.Data.BaseFolder = folderRedirection?.BaseFolder ?? string.Empty;
        // Marshal returns a disabled FolderRedirection for a null folder, so all six properties
        // are non-null after construction whatever the input.
        PolicyData.Data.Desktop = BifrostMarshalling.Marshal(folderRedirection?.Desktop);
        PolicyData.Data.Documents = BifrostMarshalling.Marshal(folderRedirection?.Documents);
        PolicyData.Data.Downloads = BifrostMarshalling.Marshal(folderRedirection?.Downloads);
        PolicyData.Data.Music = BifrostMarshalling.Marshal(folderRedirection?.Music);
        PolicyData.Data.Pictures = BifrostMarshalling.Marshal(folderRedirection?.Pictures);
        PolicyData.Data.Videos = BifrostMarshalling.Marshal(folderRedirection?.Videos);
    }
}
