/*
 * Declares two protobuf enums, one for a subscription's state and one for a kind of subscription
 * error, each member keeping its schema name through its attribute.
 */
#pragma warning disable 1591, 0612, 3021, 8981
#region Designer generated code

using pbr = global::Google.Protobuf.Reflection;
using scg = global::System.Collections.Generic;
namespace Lanlalor.Priverio.Ui {

  #region Enums
  /// <summary>SubscriptionState enum.</summary>
  public enum SubscriptionState {
    /// <summary>
    /// Zero is the proto3 default, so a message that never sets this field reads as Undefined
    /// rather than as any real state.
    /// </summary>
    [pbr::OriginalName("SUBSCRIPTION_STATE_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("SUBSCRIPTION_STATE_SUBSCRIBED")] Subscribed = 1,
    [pbr::OriginalName("SUBSCRIPTION_STATE_UNSUBSCRIBED")] Unsubscribed = 2,
    [pbr::OriginalName("SUBSCRIPTION_STATE_NOT_SUPPORTED")] NotSupported = 3,
    [pbr::OriginalName("SUBSCRIPTION_STATE_ERROR")] Error = 4,
  }

  /// <summary>SubscriptionError enum.</summary>
  public enum SubscriptionError {
    /// <summary>
    /// Undefined likewise stands for an unset error field, since zero is the default.
    /// </summary>
    [pbr::OriginalName("SUBSCRIPTION_ERROR_UNDEFINED")] Undefined = 0,
    [pbr::OriginalName("SUBSCRIPTION_ERROR_FORBIDDEN")] Forbidden = 1,
    [pbr::OriginalName("SUBSCRIPTION_ERROR_TEMPORARY")] Temporary = 2,
    [pbr::OriginalName("SUBSCRIPTION_ERROR_PERSISTENT")] Persistent = 3,
  }

  #endregion

}

#endregion Designer generated code
