// Stand-in for the SqliteDatabase helper (with DataTable / DataRow) that the game used over the
// native sqlite3 library: the same calls, done with the NuGet package Microsoft.Data.Sqlite.
// A database lives at Application.persistentDataPath/<name>; when that file is missing it is
// created by running the shipped script Application.streamingAssetsPath/<name>.sql.
// Values come back as the old helper gave them: INTEGER as int, REAL as double, TEXT as string,
// BLOB as byte[], NULL as null. A column the row lacks reads as null; when a join yields two
// columns of one name, the later one wins.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Data.Sqlite;
using UnityEngine;

public class DataRow
{
    private readonly Dictionary<string, object> values = new Dictionary<string, object>();

    public object this[string column]
    {
        get
        {
            object value;
            return values.TryGetValue(column, out value) ? value : null;
        }
        set { values[column] = value; }
    }
}

public class DataTable
{
    public List<DataRow> Rows { get; } = new List<DataRow>();
}

public class SqliteDatabase
{
    private readonly string path;
    private SqliteConnection transactionConnection;
    private SqliteTransaction transaction;

    public SqliteDatabase(string dbName, bool x = true)
    {
        path = Path.Combine(Application.persistentDataPath, dbName);
        if (!File.Exists(path))
        {
            CreateFromScript(Path.Combine(Application.streamingAssetsPath, dbName + ".sql"));
        }
    }

    public DataTable ExecuteQuery(string sql)
    {
        var table = new DataTable();
        Run(sql, command =>
        {
            using (var reader = command.ExecuteReader())
            {
                while (reader.Read())
                {
                    var row = new DataRow();
                    for (var i = 0; i < reader.FieldCount; i++)
                    {
                        row[reader.GetName(i)] = ToValue(reader.GetValue(i));
                    }
                    table.Rows.Add(row);
                }
            }
        });
        return table;
    }

    public void ExecuteNonQuery(string sql)
    {
        Run(sql, command => command.ExecuteNonQuery());
    }

    // Runs inside the transaction opened by transactionStart (on its own when none is open).
    public void ExecuteNonQueryEx(string sql)
    {
        Run(sql, command => command.ExecuteNonQuery());
    }

    public void transactionStart()
    {
        if (transaction != null)
        {
            return;
        }
        transactionConnection = Open();
        transaction = transactionConnection.BeginTransaction();
    }

    public void transactionCommit()
    {
        if (transaction == null)
        {
            return;
        }
        try
        {
            transaction.Commit();
        }
        finally
        {
            transaction.Dispose();
            transactionConnection.Dispose();
            transaction = null;
            transactionConnection = null;
        }
    }

    private void Run(string sql, Action<SqliteCommand> action)
    {
        if (transaction != null)
        {
            using (var command = transactionConnection.CreateCommand())
            {
                command.Transaction = transaction;
                command.CommandText = sql;
                action(command);
            }
            return;
        }
        using (var connection = Open())
        using (var command = connection.CreateCommand())
        {
            command.CommandText = sql;
            action(command);
        }
    }

    // Pooling is off, so closing a connection releases the file at once.
    private SqliteConnection Open()
    {
        var builder = new SqliteConnectionStringBuilder { DataSource = path, Pooling = false };
        var connection = new SqliteConnection(builder.ToString());
        connection.Open();
        return connection;
    }

    private void CreateFromScript(string scriptPath)
    {
        if (!File.Exists(scriptPath))
        {
            throw new FileNotFoundException("SqliteDatabase: no database and no script to create it", scriptPath);
        }
        var directory = Path.GetDirectoryName(path);
        if (!string.IsNullOrEmpty(directory))
        {
            Directory.CreateDirectory(directory);
        }
        var script = File.ReadAllText(scriptPath);
        try
        {
            // No transaction around the script (it may hold its own BEGIN/COMMIT, as a .dump
            // does); syncing is off for this one connection so its inserts stay quick.
            using (var connection = Open())
            using (var command = connection.CreateCommand())
            {
                command.CommandText = "PRAGMA synchronous = OFF; PRAGMA journal_mode = MEMORY;";
                command.ExecuteNonQuery();
                command.CommandText = script;
                command.ExecuteNonQuery();
            }
        }
        catch
        {
            File.Delete(path);
            throw;
        }
    }

    private static object ToValue(object value)
    {
        if (value is DBNull)
        {
            return null;
        }
        if (value is long)
        {
            return unchecked((int)(long)value);
        }
        return value;
    }
}
