// Stand-in for the maker's DMI library (not available): its database access, here on MariaDB
// through MySqlConnector. Only the members that the project calls.
using System;
using System.Data;
using MySqlConnector;

namespace DMI
{
    public class DMISQLInterface
    {
        private string _connectionString;

        public DMISQLInterface(string connectionString)
        {
            _connectionString = connectionString;
        }

        /// <summary>
        /// Toutes les lignes de la requête
        /// </summary>
        public DataTable Select(string sql)
        {
            DataTable dt = new DataTable();
            using (MySqlConnection cnx = new MySqlConnection(_connectionString))
            using (MySqlDataAdapter da = new MySqlDataAdapter(sql, cnx))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Première colonne de la première ligne, en entier
        /// </summary>
        public int SelectInt(string sql)
        {
            using (MySqlConnection cnx = new MySqlConnection(_connectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, cnx))
            {
                cnx.Open();
                return Convert.ToInt32(cmd.ExecuteScalar());
            }
        }

        /// <summary>
        /// Exécute une requête sans résultat
        /// </summary>
        public void Exec(string sql)
        {
            using (MySqlConnection cnx = new MySqlConnection(_connectionString))
            using (MySqlCommand cmd = new MySqlCommand(sql, cnx))
            {
                cnx.Open();
                cmd.ExecuteNonQuery();
            }
        }
    }
}
