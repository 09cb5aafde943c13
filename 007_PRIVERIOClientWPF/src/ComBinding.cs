/// <summary>
/// Six enumerations whose members carry explicit integer values, so casting any member gives a
/// fixed number. UiChoice and UnionChoice start at one; the other four start at zero.
/// </summary>
internal enum RevocationCheckFlags
{
    None = 0,
    WholeChain = 1,
}

internal enum UIContext
{
    Execute = 0,
    Install = 1,
}

internal enum UiChoice
{
    All = 1,
    NoUI = 2,
    NoBad = 3,
    NoGood = 4
}

internal enum UnionChoice
{
    File = 1,
    Catalog = 2,
    Blob = 3,
    Signer = 4,
    Cert = 5
}

internal enum AllocMethod
{
    HGlobal = 0,
    CoTaskMem = 1,
}

internal enum StateAction
{
    Ignore = 0x00000000,
    Verify = 0x00000001,
    Close = 0x00000002,
    AutoCache = 0x00000003,
    AutoCacheFlush = 0x00000004,
}
