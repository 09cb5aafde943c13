/*
 * Model type name plus the settings data as a nullable JSON object.
 */
using System.Text.Json.Nodes;

namespace PRIVERIO.Client.CommonServices.Models;

public class DriveSettings
{
    public string ModelType { get; set; } = string.Empty;
    public JsonObject? Data { get; set; }
}
