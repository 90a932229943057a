using System;
using System.Configuration;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace LorvaFenLib
{
    // Runs the data layer's SQL on PostgreSQL, with the connection string "LorvaFen" of the
    // application's config. Values are passed as parameters @p0, @p1, … in the order given;
    // strings go as untyped literals, so PostgreSQL casts them to the column's type.
    public class DBConnection
    {
        public static string ConnectionString
        {
            get { return ConfigurationManager.ConnectionStrings["LorvaFen"].ConnectionString; }
        }

        private static NpgsqlCommand Command(NpgsqlConnection con, string sql, object[] args)
        {
            NpgsqlCommand cmd = new NpgsqlCommand(sql, con);
            for (int i = 0; i < args.Length; i++)
            {
                NpgsqlParameter p = cmd.Parameters.AddWithValue("p" + i, args[i] ?? DBNull.Value);
                if (args[i] is string) p.NpgsqlDbType = NpgsqlDbType.Unknown;
            }
            return cmd;
        }

        public DataTable GetTable(string sql, params object[] args)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                DataTable dtbl = new DataTable();
                using (NpgsqlDataReader rd = Command(con, sql, args).ExecuteReader()) dtbl.Load(rd);
                return dtbl;
            }
        }

        public int Execute(string sql, params object[] args)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                return Command(con, sql, args).ExecuteNonQuery();
            }
        }

        public object Scalar(string sql, params object[] args)
        {
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionString))
            {
                con.Open();
                return Command(con, sql, args).ExecuteScalar();
            }
        }
    }
}
