// Stand-in for Microsoft SQL Server Compact (System.Data.SqlServerCe): SqlCeConnection.
// It opens the .sdf file as a SQLite database through Mono.Data.Sqlite and enlists in the ambient
// TransactionScope itself. The connection string's
// password is SQL CE's file encryption, which this stand-in does not do.
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.IO;
using System.Runtime.InteropServices;
using System.Transactions;
using Mono.Data.Sqlite;

namespace System.Data.SqlServerCe
{
    public sealed class SqlCeConnection : IDisposable
    {
        // Files held in exclusive mode by this process: path -> (descriptor holding the flock, open count).
        private static readonly Dictionary<string, int[]> _exclusiveFiles = new Dictionary<string, int[]>();

        private readonly string _connectionString;
        private string _lockedPath;
        private Enlistment _enlistment;
        private bool _closeWhenTransactionEnds;

        public SqlCeConnection(string connectionString)
        {
            _connectionString = connectionString;
        }

        public ConnectionState State { get; private set; } = ConnectionState.Closed;

        internal SqliteConnection Sqlite { get; private set; }

        public void Open()
        {
            if (State == ConnectionState.Open)
            {
                throw new InvalidOperationException("The connection is already open.");
            }
            // Only Data Source and mode are read from the connection string; other SQL Server
            // Compact keywords, such as Password or Max Database Size, are accepted by
            // DbConnectionStringBuilder but have no effect in this stub, whereas SQL Server
            // Compact applies them.
            var pairs = new DbConnectionStringBuilder { ConnectionString = _connectionString ?? "" };
            string path = pairs.TryGetValue("Data Source", out object source) ? source as string : null;
            bool exclusive = pairs.TryGetValue("mode", out object mode) && string.Equals(mode as string, "Exclusive", StringComparison.OrdinalIgnoreCase);
            if (string.IsNullOrEmpty(path))
            {
                throw new ArgumentException("The connection string has no Data Source.");
            }
            if (Path.DirectorySeparatorChar == '/')
            {
                path = path.Replace('\\', '/');
            }
            path = Path.GetFullPath(path);
            if (!File.Exists(path))
            {
                throw new SqlCeException("The database file cannot be found. Check the path to the database. [ Data Source = " + path + " ]", 25009);
            }
            if (exclusive)
            {
                LockExclusive(path);
            }
            try
            {
                Sqlite = new SqliteConnection("Data Source=" + path + ";FailIfMissing=True;Enlist=False");
                Sqlite.Open();
            }
            catch (SqliteException ex)
            {
                Sqlite = null;
                ReleaseExclusive();
                throw new SqlCeException(ex.Message, 25011, ex);
            }
            State = ConnectionState.Open;
            Transaction ambient = Transaction.Current;
            if (ambient != null)
            {
                _enlistment = new Enlistment(this);
                Execute("BEGIN");
                ambient.EnlistVolatile(_enlistment, EnlistmentOptions.None);
            }
        }

        public void Close()
        {
            if (_enlistment != null)
            {
                // As with SQL CE, an enlisted connection stays open until its transaction ends.
                _closeWhenTransactionEnds = true;
                return;
            }
            if (Sqlite != null)
            {
                Sqlite.Close();
                Sqlite.Dispose();
                Sqlite = null;
            }
            ReleaseExclusive();
            State = ConnectionState.Closed;
        }

        public void Dispose()
        {
            Close();
        }

        public SqlCeCommand CreateCommand()
        {
            return new SqlCeCommand(this);
        }

        private void Execute(string sql)
        {
            using (SqliteCommand cmd = Sqlite.CreateCommand())
            {
                cmd.CommandText = sql;
                cmd.ExecuteNonQuery();
            }
        }

        private void EndTransaction(bool commit)
        {
            try
            {
                if (Sqlite != null)
                {
                    Execute(commit ? "COMMIT" : "ROLLBACK");
                }
            }
            finally
            {
                _enlistment = null;
                if (_closeWhenTransactionEnds)
                {
                    Close();
                }
            }
        }

        // Exclusive mode: another process holding the file gets native error 25035. Connections of
        // this process share one advisory lock (flock, apart from SQLite's own fcntl locks).
        private void LockExclusive(string path)
        {
            lock (_exclusiveFiles)
            {
                int[] held;
                if (!_exclusiveFiles.TryGetValue(path, out held))
                {
                    int fd = open(path, 2 /* O_RDWR */);
                    if (fd < 0)
                    {
                        throw new SqlCeException("The database file cannot be opened. [ Data Source = " + path + " ]", 25011);
                    }
                    if (flock(fd, 2 /* LOCK_EX */ | 4 /* LOCK_NB */) != 0)
                    {
                        close(fd);
                        throw new SqlCeException("There is a file sharing violation. A different process might be using the file. [ " + path + " ]", 25035);
                    }
                    held = new[] { fd, 0 };
                    _exclusiveFiles.Add(path, held);
                }
                held[1]++;
                _lockedPath = path;
            }
        }

        private void ReleaseExclusive()
        {
            if (_lockedPath == null)
            {
                return;
            }
            lock (_exclusiveFiles)
            {
                int[] held = _exclusiveFiles[_lockedPath];
                if (--held[1] == 0)
                {
                    close(held[0]);
                    _exclusiveFiles.Remove(_lockedPath);
                }
                _lockedPath = null;
            }
        }

        [DllImport("libc", SetLastError = true)]
        private static extern int open(string path, int flags);

        [DllImport("libc", SetLastError = true)]
        private static extern int flock(int fd, int operation);

        [DllImport("libc")]
        private static extern int close(int fd);

        /// <summary>Commits or rolls back the connection's SQLite transaction with the ambient transaction.</summary>
        private sealed class Enlistment : IEnlistmentNotification
        {
            private readonly SqlCeConnection _connection;

            public Enlistment(SqlCeConnection connection)
            {
                _connection = connection;
            }

            public void Prepare(PreparingEnlistment preparingEnlistment)
            {
                preparingEnlistment.Prepared();
            }

            public void Commit(System.Transactions.Enlistment enlistment)
            {
                _connection.EndTransaction(true);
                enlistment.Done();
            }

            public void Rollback(System.Transactions.Enlistment enlistment)
            {
                _connection.EndTransaction(false);
                enlistment.Done();
            }

            public void InDoubt(System.Transactions.Enlistment enlistment)
            {
                _connection.EndTransaction(false);
                enlistment.Done();
            }
        }
    }
}
