/*
 * Checks a user name and password against one role table of the School SQLite database. Each
 * subclass fixes the table name through the protected constructor, and Login returns how many rows
 * match both values.
 */
using Mono.Data.Sqlite;

namespace DataSetTableAdapters
{
    public class TableAdapter
    {
        private string table;

        protected TableAdapter(string table)
        {
            this.table = table;
        }

        public int Login(string userName, string pwd)
        {
            using (SqliteConnection conn = new SqliteConnection("Data Source=|DataDirectory|School.db"))
            using (SqliteCommand cmd = new SqliteCommand("SELECT COUNT(*) FROM " + this.table + " WHERE UserName = @userName AND Password = @pwd", conn))
            {
                cmd.Parameters.AddWithValue("@userName", userName);
                cmd.Parameters.AddWithValue("@pwd", pwd);
                conn.Open();
                // SQLite returns COUNT(*) as a boxed long, so it is unboxed as long before
                // narrowing to int; 0 means no account matched.
                return (int)(long)cmd.ExecuteScalar();
            }
        }
    }

    public class StudentTableAdapter : TableAdapter
    {
        public StudentTableAdapter() : base("Student")
        {
        }
    }

    public class TeacherTableAdapter : TableAdapter
    {
        public TeacherTableAdapter() : base("Teacher")
        {
        }
    }

    public class AdminTableAdapter : TableAdapter
    {
        public AdminTableAdapter() : base("Admin")
        {
        }
    }
}
