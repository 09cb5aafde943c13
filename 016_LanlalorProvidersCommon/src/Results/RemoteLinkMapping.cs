/*
 * Pairs a cloud drive mapping with a deep link identifier.
 */
using Lanlalor.Providers.Types.Models;

namespace Lanlalor.Providers.Common.Results;

public class RemoteLinkMapping
{
    public CloudDriveMapping Mapping { get; set; }

    public string DeepLinkId { get; set; }
}
