/*
 * Holds the two required reachability callbacks for the UI-host link, settable only at
 * initialization.
 */
using System;

namespace PRIVERIO.Link
{
    public class UiHostLinkActions
    {
        public required Action OnUiHostReachable { get; init; }
        public required Action OnUiHostUnreachable { get; init; }
    }
}
