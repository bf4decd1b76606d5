using System;
using System.Data;
using System.IO;
using System.Linq;
using Microsoft.Data.Sqlite;

namespace Banking_System.Model
{
    /// <summary>
    /// The SQLite file Database.db in the program's folder. Connections are not pooled, so the
    /// file can be copied over while the program runs.
    /// </summary>
    public class Database
    {
        public string fullName { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Database.db"); } }

        string backupFolder { get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Backup"); } }

        SqliteConnection open()
        {
            SqliteConnection connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = fullName, Pooling = false }.ToString());
            connection.Open();
            return connection;
        }

        void execute(string sql)
        {
            using (SqliteConnection connection = open())
            using (SqliteCommand command = new SqliteCommand(sql, connection))
                command.ExecuteNonQuery();
        }

        /// <summary>
        /// Adds the column only when the table lacks it, so the step can run at every start.
        /// </summary>
        void addColumn(string table, string column, string definition)
        {
            using (SqliteConnection connection = open())
            {
                using (SqliteCommand command = new SqliteCommand("SELECT COUNT(*) FROM pragma_table_info(@table) WHERE name = @column", connection))
                {
                    command.Parameters.AddWithValue("@table", table);
                    command.Parameters.AddWithValue("@column", column);
                    if ((long)command.ExecuteScalar() > 0) return;
                }
                using (SqliteCommand command = new SqliteCommand("ALTER TABLE " + table + " ADD COLUMN " + column + " " + definition, connection))
                    command.ExecuteNonQuery();
            }
        }

        public void dbChange1060()
        {
            execute("CREATE TABLE IF NOT EXISTS person (id INTEGER PRIMARY KEY AUTOINCREMENT, name TEXT);" +
                "CREATE TABLE IF NOT EXISTS salary (id INTEGER PRIMARY KEY AUTOINCREMENT, person_id INTEGER, price INTEGER, date TEXT);");
        }

        public void dbChange1100()
        {
            execute("CREATE TABLE IF NOT EXISTS loan (id INTEGER PRIMARY KEY AUTOINCREMENT, person_id INTEGER, price INTEGER, date TEXT);");
        }

        public void dbChange2000()
        {
            addColumn("loan", "duration", "INTEGER");
            addColumn("loan", "commission", "REAL");
        }

        public void dbChange2320()
        {
            addColumn("person", "balance", "INTEGER DEFAULT 0");
        }

        /// <summary>
        /// Copies the database into the Backup folder, named by the time so the newest sorts last.
        /// </summary>
        void backup()
        {
            Directory.CreateDirectory(backupFolder);
            File.Copy(fullName, Path.Combine(backupFolder, DateTime.Now.ToString("yyyyMMddHHmmssfffffff") + ".db"));
        }

        string[] backups()
        {
            if (!Directory.Exists(backupFolder)) return new string[0];
            return Directory.GetFiles(backupFolder, "*.db").OrderBy(f => f, StringComparer.Ordinal).ToArray();
        }

        public string dbDrop()
        {
            try
            {
                backup();
                execute("DELETE FROM person; DELETE FROM salary; DELETE FROM loan;");
                return "1";
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Sets each person's balance to the sum of that person's salaries, 0 for none.
        /// </summary>
        public void refreshBalances()
        {
            backup();
            execute("UPDATE person SET balance = (SELECT IFNULL(SUM(price), 0) FROM salary WHERE salary.person_id = person.id);");
        }

        public int dbBackupRestore()
        {
            string[] files = backups();
            if (files.Length == 0) return 0;
            File.Copy(files[files.Length - 1], fullName, true);
            return 1;
        }

        /// <summary>
        /// Deletes all but the newest keep backups; 0 deletes them all.
        /// </summary>
        public int dbBackupRemove(int keep)
        {
            string[] files = backups();
            if (files.Length == 0) return 0;
            foreach (string file in files.Take(Math.Max(files.Length - keep, 0)))
                File.Delete(file);
            return 1;
        }

        /// <summary>
        /// At most count rows of the table from offset, in id order.
        /// </summary>
        public DataTable page(string table, int offset, int count)
        {
            using (SqliteConnection connection = open())
            using (SqliteCommand command = new SqliteCommand("SELECT * FROM " + table + " ORDER BY id LIMIT @count OFFSET @offset", connection))
            {
                command.Parameters.AddWithValue("@count", count);
                command.Parameters.AddWithValue("@offset", offset);
                DataTable result = new DataTable(table);
                using (SqliteDataReader reader = command.ExecuteReader())
                    result.Load(reader);
                return result;
            }
        }
    }
}
