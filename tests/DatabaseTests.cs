/*
 * Tests the SQLite schema steps, paging, balance refresh, clearing, and backup restore and removal
 * against the real Database.db and Backup folder in the test output folder. Before each test the
 * constructor deletes both and runs the schema steps, so every test starts from empty tables and
 * no backups. Each test then inserts rows with the raw-SQL helper and checks them through page.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using Banking_System.Model;
using Microsoft.Data.Sqlite;
using Xunit;

namespace BankingSystem.Tests
{
    /// <summary>
    /// Each test starts from a new Database.db with the schema steps run as at a start.
    /// </summary>
    public class DatabaseTests
    {
        Database db = new Database();
        string backupFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Backup");

        /// <summary>
        /// xUnit builds a new instance for each test, so this cleanup runs before every test.
        /// File.Delete does not throw when the file is absent, and the recursive Delete removes old
        /// backups.
        /// </summary>
        public DatabaseTests()
        {
            File.Delete(db.fullName);
            if (Directory.Exists(backupFolder)) Directory.Delete(backupFolder, true);
            // Opening a connection creates the missing file, so these steps build the schema from
            // nothing.
            migrate();
        }

        /// <summary>
        /// Same order as at program start: the later steps alter tables created by the earlier
        /// ones.
        /// </summary>
        void migrate()
        {
            db.dbChange1060();
            db.dbChange1100();
            db.dbChange2000();
            db.dbChange2320();
        }

        void run(string sql, params object[] values)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + db.fullName + ";Pooling=False"))
            using (SqliteCommand command = new SqliteCommand(sql, connection))
            {
                connection.Open();
                for (int i = 0; i < values.Length; i++)
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                command.ExecuteNonQuery();
            }
        }

        [Fact]
        public void SchemaStepsRunTwiceAndTakeEveryColumn()
        {
            // Second run of every step: CREATE IF NOT EXISTS and addColumn's column check must
            // make it a no-op rather than throw.
            migrate();
            run("INSERT INTO person (name, balance) VALUES (@p0, @p1)", "Ali", 7);
            run("INSERT INTO salary (person_id, price, date) VALUES (1, @p0, @p1)", 100000, "1403/01/01");
            run("INSERT INTO loan (person_id, price, date, duration, commission) VALUES (1, @p0, @p1, @p2, @p3)", 5000000, "1403/01/02", 12, 5.5);

            DataRow loan = db.page("loan", 0, 10).Rows[0];
            // SQLite integers load into the DataTable as Int64, hence 12L; REAL loads as double.
            Assert.Equal(12L, loan["duration"]);
            Assert.Equal(5.5, loan["commission"]);
            Assert.Equal(7L, db.page("person", 0, 10).Rows[0]["balance"]);
            Assert.Equal("1403/01/01", db.page("salary", 0, 10).Rows[0]["date"]);
        }

        [Fact]
        public void PageReadsFromOffsetAtMostCount()
        {
            foreach (string name in new[] { "a", "b", "c" })
                run("INSERT INTO person (name) VALUES (@p0)", name);

            // Offset 1 and count 1 on rows a, b, c in id order skip a and return only b.
            DataTable page = db.page("person", 1, 1);
            Assert.Equal("b", Assert.Single(page.Rows.Cast<DataRow>())["name"]);
        }

        [Fact]
        public void RefreshBalancesSumsEachPersonsSalaries()
        {
            // Balances start at 9 to show that refreshBalances overwrites them.
            run("INSERT INTO person (name, balance) VALUES (@p0, 9)", "Ali");
            run("INSERT INTO person (name, balance) VALUES (@p0, 9)", "Sara");
            run("INSERT INTO salary (person_id, price) VALUES (1, @p0), (1, @p1)", 100, 250);

            db.refreshBalances();

            DataTable persons = db.page("person", 0, 10);
            // Ali: 100 + 250 = 350. Sara has no salaries, so IFNULL turns the empty SUM into 0
            // instead of NULL.
            Assert.Equal(350L, persons.Rows[0]["balance"]);
            Assert.Equal(0L, persons.Rows[1]["balance"]);
        }

        [Fact]
        public void DropEmptiesTablesAndBackupRestoreBringsRowsBack()
        {
            run("INSERT INTO person (name) VALUES (@p0)", "Ali");
            run("INSERT INTO salary (person_id, price) VALUES (1, @p0)", 100);
            run("INSERT INTO loan (person_id, price) VALUES (1, @p0)", 500);

            // dbDrop backs up the file before deleting rows, so that backup still holds the three
            // rows restored below.
            Assert.Equal("1", db.dbDrop());
            Assert.Empty(db.page("person", 0, 10).Rows);
            Assert.Empty(db.page("salary", 0, 10).Rows);
            Assert.Empty(db.page("loan", 0, 10).Rows);

            // Restore copies the newest backup over Database.db; pooling is off, so the copy is
            // possible while the program keeps running.
            Assert.Equal(1, db.dbBackupRestore());
            Assert.Equal("Ali", db.page("person", 0, 10).Rows[0]["name"]);
        }

        [Fact]
        public void BackupRemoveKeepsNewestAndReportsNone()
        {
            // With no Backup folder yet, both methods report 0 and do nothing.
            Assert.Equal(0, db.dbBackupRemove(0));
            Assert.Equal(0, db.dbBackupRestore());
            // Each refreshBalances call writes one backup named by the current time.
            for (int i = 0; i < 3; i++)
                db.refreshBalances();
            string[] backups = Directory.GetFiles(backupFolder).OrderBy(f => f, StringComparer.Ordinal).ToArray();
            Assert.Equal(3, backups.Length);

            // Keeping 2 of 3 deletes only the first file in ordinal name order, the oldest,
            // leaving backups.Skip(1).
            Assert.Equal(1, db.dbBackupRemove(2));
            Assert.Equal(backups.Skip(1), Directory.GetFiles(backupFolder).OrderBy(f => f, StringComparer.Ordinal));

            // Keep 0 deletes every file but leaves the folder, so the next call finds no files and
            // returns 0.
            Assert.Equal(1, db.dbBackupRemove(0));
            Assert.Empty(Directory.GetFiles(backupFolder));
            Assert.Equal(0, db.dbBackupRemove(0));
        }
    }
}
