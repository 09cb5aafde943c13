namespace Lanlalor.Providers.Types
{
    /// <summary>
    /// Numeric values are fixed and have gaps, so existing numbers must not be renumbered. Only
    /// Retry carries RetryIntervalSecs from ProviderException.
    /// </summary>
    public enum ProviderError
    {
        Success = 0,
        CriticalError = 1,
        UnknownError = 2,
        SetupIncomplete = 3,
        UnknownServerError = 4,

        NetworkError = 25,

        VersionUnavailable = 96,
        TokenInvalid = 99,
        Retry = 100,
        AuthenticationFailed = 101,
        ConnectionFailed = 102,
        Gone = 103,
        NotFound = 104,
        Locked = 105,
        Forbidden = 106,
        InsufficientStorage = 107,
        LocalUploadConflict = 108,
        LocalUploadAborted = 109,
        ContentTagMismatch = 110,
        Conflict = 111,
        SlowRead = 113,
        Paused = 114,
        SignedOut = 115,
        DriveMappingNotFound = 117,
        InvalidInput = 118,
        NotSupported = 119,
        ShutdownRequested = 121,
        Timeout = 122,
        UploadIsBlocked = 127, // This error cannot be sent by the providers

        CoAuthForbiddenByDrive = 128, //SPO, aka co-auth is explicitly turned off
        CoAuthForbiddenByPolicy = 129,
    }
}
