namespace ODSyncRemover.Interfaces;

internal interface ISyncEngineDatabase
{
    /// <summary>
    /// Deletes one scope's rows from OneDrive's SyncEngineDatabase.db; with
    /// <paramref name="doDelete"/> false it only counts them. False when the database could not be
    /// cleaned.
    /// </summary>
    bool Clean(string path, string scopeIdSeq, bool doDelete);
}
