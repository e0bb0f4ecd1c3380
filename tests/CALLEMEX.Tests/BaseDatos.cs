using MySqlConnector;

namespace CALLEMEX.Tests
{
    /// <summary>
    /// Runs a test's own SQL (values as parameters) on the database the program uses.
    /// </summary>
    public static class BaseDatos
    {
        public static string Cadena
        {
            get { using (var db = new CALLEMEX.DLL.drabevo_FEEntities()) return db.Database.Connection.ConnectionString; }
        }

        public static object Ejecutar(string sql, params (string, object)[] parametros)
        {
            using (var conexion = new MySqlConnection(Cadena))
            using (var comando = new MySqlCommand(sql, conexion))
            {
                conexion.Open();
                foreach (var (nombre, valor) in parametros) comando.Parameters.AddWithValue(nombre, valor);
                return comando.ExecuteScalar();
            }
        }
    }
}
