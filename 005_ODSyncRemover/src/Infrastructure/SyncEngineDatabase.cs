using Microsoft.Data.Sqlite;
using ODSyncRemover.Interfaces;
using WELTERIA.PRIVERIO.Logger;

namespace ODSyncRemover.Infrastructure;

/// <summary>
/// Removes one scope from OneDrive's SyncEngineDatabase.db: the files in the scope's folders, the
/// folders (od_ClientFolder_Records.parentScopeID) and the scope record itself
/// (od_ScopeInfo_Records.scopeID), in one transaction.
/// </summary>
internal sealed class SyncEngineDatabase : ISyncEngineDatabase
{
    /// <summary>
    /// Table and row filter, in delete order: files go before the folders they are found through.
    /// </summary>
    private static readonly (string Table, string Where)[] ScopeRows =
    [
        ("od_ClientFile_Records", "parentResourceID IN (SELECT resourceID FROM od_ClientFolder_Records WHERE parentScopeID = $scopeId)"),
        ("od_ClientFolder_Records", "parentScopeID = $scopeId"),
        ("od_ScopeInfo_Records", "scopeID = $scopeId"),
    ];

    private readonly ILog _log;

    public SyncEngineDatabase(ILog log) => _log = log;

    public bool Clean(string path, string scopeIdSeq, bool doDelete)
    {
        if (!File.Exists(path))
        {
            _log.WriteInfo("No sync engine database at {0}.", null, nameof(Clean), path);
            return true;
        }

        try
        {
            // Not pooled, so the file is closed again before OneDrive restarts; read-only mode
            // opens it read-only.
            var connectionString = new SqliteConnectionStringBuilder
            {
                DataSource = path,
                Mode = doDelete ? SqliteOpenMode.ReadWrite : SqliteOpenMode.ReadOnly,
                Pooling = false,
            }.ToString();

            using var connection = new SqliteConnection(connectionString);
            connection.Open();
            using var transaction = connection.BeginTransaction();
            foreach (var (table, where) in ScopeRows)
            {
                using var command = connection.CreateCommand();
                command.Transaction = transaction;
                command.CommandText = doDelete
                    ? $"DELETE FROM {table} WHERE {where}"
                    : $"SELECT COUNT(*) FROM {table} WHERE {where}";
                command.Parameters.AddWithValue("$scopeId", scopeIdSeq);

                if (doDelete)
                {
                    var deleted = command.ExecuteNonQuery();
                    _log.WriteInfo("Deleted {0} row(s) of scope {1} from {2}.", null, nameof(Clean), deleted, scopeIdSeq, table);
                }
                else
                {
                    var count = Convert.ToInt64(command.ExecuteScalar());
                    _log.WriteInfo("(read-only) Would delete {0} row(s) of scope {1} from {2}.", null, nameof(Clean), count, scopeIdSeq, table);
                }
            }

            transaction.Commit();
            return true;
        }
        catch (SqliteException ex)
        {
            _log.WriteError("Could not clean scope {0} from {1}: {2}", null, nameof(Clean), scopeIdSeq, path, ex.Message);
            return false;
        }
    }
}
