/*
 * Runs the SQLite wrapper against a temporary database file and private in-memory databases. The
 * first test writes a row through one connection and reads it back through a second. The second
 * checks that a query on a missing table surfaces as the wrapper's exception, and the third binds
 * a command to its connection through System.Data's IDbCommand.
 */
using System.IO;
using Pritatro.Data.SQLite;
using Xunit;

namespace Tests
{
    public class SQLiteWrapperTests
    {
        [Fact]
        public void TableWrittenToATemporaryFileReadsBack()
        {
            // The finally deletes this file even when an assertion fails.
            string path = Path.GetTempFileName();
            try
            {
                SQLiteConnection.CreateFile(path);
                using (var connection = new SQLiteConnection("Data Source=" + path))
                {
                    connection.Open();
                    SQLiteCommand create = connection.CreateCommand();
                    create.CommandText = "CREATE TABLE Zone (Id INTEGER PRIMARY KEY, Name TEXT)";
                    create.ExecuteNonQuery();

                    SQLiteCommand insert = connection.CreateCommand();
                    insert.CommandText = "INSERT INTO Zone (Id, Name) VALUES (@id, @name)";
                    insert.Parameters.Add(new SQLiteParameter("@id", 7));
                    insert.Parameters.Add(new SQLiteParameter("@name", "Zone 7"));
                    // ExecuteNonQuery returns the affected row count, which is 1 for one inserted
                    // row.
                    Assert.Equal(1, insert.ExecuteNonQuery());
                    // The wrapper must keep each parameter's name as given, "@" prefix included.
                    foreach (SQLiteParameter parameter in insert.Parameters)
                        Assert.StartsWith("@", parameter.ParameterName);
                }

                // A second connection reads the row, so it must have reached the file and not just
                // the first connection.
                using (var connection = new SQLiteConnection("Data Source=" + path))
                {
                    connection.Open();
                    SQLiteCommand select = connection.CreateCommand();
                    select.CommandText = "SELECT Name FROM Zone WHERE Id = @id";
                    select.Parameters.Add(new SQLiteParameter("@id", 7));
                    Assert.Equal("Zone 7", select.ExecuteScalar());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void ProviderErrorsReachCallersAsTheWrapperException()
        {
            // An in-memory database belongs to its connection alone, so the table Missing never
            // exists here.
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                SQLiteCommand command = connection.CreateCommand();
                command.CommandText = "SELECT * FROM Missing";

                Assert.Throws<SQLiteException>(() => command.ExecuteNonQuery());
            }
        }

        [Fact]
        public void ACommandTakesItsConnectionThroughTheDataInterface()
        {
            using (var connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                System.Data.IDbCommand command = new SQLiteCommand("SELECT 7");
                command.Connection = connection;

                // SQLite hands integers back as Int64, so the expected value is 7L; an int 7 would
                // not equal the boxed long.
                Assert.Equal(7L, command.ExecuteScalar());
            }
        }
    }
}
