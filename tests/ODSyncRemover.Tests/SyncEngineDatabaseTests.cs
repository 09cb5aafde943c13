/*
 * Builds a small SQLite file in a fresh temp directory with scope, folder and file tables for two
 * scopes. It runs SyncEngineDatabase.Clean for the team scope, then lists every remaining id
 * across the three tables. With deletion on, the team scope row, its two folders and the files
 * under those folders must be gone, and the other scope's rows must stay. With deletion off, every
 * row must stay. Helper connections turn pooling off, so each one really closes the file before
 * Clean or Dispose touches it.
 */
using Microsoft.Data.Sqlite;
using ODSyncRemover.Infrastructure;
using WELTERIA.PRIVERIO.Logger;

namespace ODSyncRemover.Tests;

public sealed class SyncEngineDatabaseTests : IDisposable
{
    private const string TeamScope = "4f5a0c5d4b1e4f3a9c2e7d6b5a4c3b2a+1";
    private const string OtherScope = "fedcba9876543210fedcba9876543210+1";

    /// <summary>
    /// CreateTempSubdirectory gives each test instance its own directory, which Dispose deletes
    /// recursively along with the database.
    /// </summary>
    private readonly string _dir = Directory.CreateTempSubdirectory("ods-db-").FullName;
    private readonly Log _log = new();

    public void Dispose()
    {
        Directory.Delete(_dir, true);
        _log.Dispose();
    }

    [Theory]
    [InlineData(true, new[] { OtherScope, "other-file", "other-root" })]
    [InlineData(false, new[] { TeamScope, OtherScope, "other-file", "other-root", "team-file-1", "team-file-2", "team-root", "team-sub" })]
    public void Clean_DeletesOnlyThatScopesRows(bool doDelete, string[] remaining)
    {
        var path = Path.Combine(_dir, "SyncEngineDatabase.db");
        // File rows have no scope column, so team-file-2 links to the team scope only through
        // team-sub and then team-root.
        Execute(path, """
            CREATE TABLE od_ScopeInfo_Records(scopeID TEXT PRIMARY KEY, webURL TEXT);
            CREATE TABLE od_ClientFolder_Records(resourceID TEXT PRIMARY KEY, parentResourceID TEXT, parentScopeID TEXT, folderName TEXT);
            CREATE TABLE od_ClientFile_Records(resourceID TEXT PRIMARY KEY, parentResourceID TEXT, fileName TEXT);
            INSERT INTO od_ScopeInfo_Records VALUES ('4f5a0c5d4b1e4f3a9c2e7d6b5a4c3b2a+1', 'https://contoso.sharepoint.test/sites/team'),
                ('fedcba9876543210fedcba9876543210+1', 'https://contoso.sharepoint.test/sites/other');
            INSERT INTO od_ClientFolder_Records VALUES ('team-root', '', '4f5a0c5d4b1e4f3a9c2e7d6b5a4c3b2a+1', 'Documents'),
                ('team-sub', 'team-root', '4f5a0c5d4b1e4f3a9c2e7d6b5a4c3b2a+1', 'Reports'),
                ('other-root', '', 'fedcba9876543210fedcba9876543210+1', 'Documents');
            INSERT INTO od_ClientFile_Records VALUES ('team-file-1', 'team-root', 'a.docx'), ('team-file-2', 'team-sub', 'b.xlsx'),
                ('other-file', 'other-root', 'c.pptx');
            """);

        // Clean reports true in both modes, and in read-only mode the rows must come through
        // untouched.
        Assert.True(new SyncEngineDatabase(_log).Clean(path, TeamScope, doDelete));

        // The three id columns are combined into one sorted list, so the comparison does not
        // depend on table order.
        Assert.Equal(remaining, Query(path, """
            SELECT scopeID FROM od_ScopeInfo_Records UNION ALL SELECT resourceID FROM od_ClientFolder_Records
            UNION ALL SELECT resourceID FROM od_ClientFile_Records ORDER BY 1
            """));
    }

    private static void Execute(string path, string sql)
    {
        using var connection = Open(path);
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        command.ExecuteNonQuery();
    }

    /// <summary>
    /// Reads only the first column of each row, as a string.
    /// </summary>
    private static List<string> Query(string path, string sql)
    {
        using var connection = Open(path);
        using var command = connection.CreateCommand();
        command.CommandText = sql;
        using var reader = command.ExecuteReader();
        var values = new List<string>();
        while (reader.Read())
        {
            values.Add(reader.GetString(0));
        }

        return values;
    }

    private static SqliteConnection Open(string path)
    {
        // Pooling=False makes disposing the connection close the file handle, so no idle pooled
        // connection holds the file when Directory.Delete runs.
        var connection = new SqliteConnection($"Data Source={path};Pooling=False");
        connection.Open();
        return connection;
    }
}
