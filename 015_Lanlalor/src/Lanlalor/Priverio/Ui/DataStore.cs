/*
 * Declares a protobuf enum for choosing registry or database storage, each member keeping its
 * schema name through its attribute.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanlalor.Priverio.Ui {

  #region Enums
  /// <summary>DataStore enum.</summary>
  public enum DataStore {
    /// <summary>
    /// Zero is the proto3 default, so an unset field reads as Registry.
    /// </summary>
    [pbr::OriginalName("DATASTORE_REGISTRY")] Registry = 0,
    [pbr::OriginalName("DATASTORE_DATABASE")] Database = 1,
  }

  #endregion

}

#endregion Designer generated code
