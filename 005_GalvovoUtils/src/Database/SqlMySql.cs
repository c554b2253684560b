using System;
using System.Data;
using Galvovo.Utils;
using MySql.Data.MySqlClient;

namespace Galvovo.Utils.Database
{
	/// <summary>
	/// Clase para manipular la base de datos MySql. Contiene métodos para conectarse a la BD
	/// y para efectuar consultas
	/// </summary>
	public class SqlMysql : SqlBase,ISql
	{
        private MySqlConnection cn = null;

        public SqlMysql(string cstring) : base(cstring)
        {
        }

        #region ISql Members

        public void OpenConnection()
        {
            // The connection object is created only once and reused for later opens. Calling this
            // while the connection is already open lets the exception from Open propagate.
            if (cn == null)
            {
                cn = new MySqlConnection();
                cn.ConnectionString = this.ConnectionString;
            }
            cn.Open();
        }

        public void CloseConnection()
        {
            // Throws if the connection was never opened, since cn is null then. Afterwards the
            // next OpenConnection builds a new connection.
            this.cn.Close();
            this.cn = null;
        }

        public bool IsConnectionAlive()
        {
            // Throws if no connection has been opened yet.
            if (cn.State == System.Data.ConnectionState.Closed || this.cn.State == System.Data.ConnectionState.Broken)
                return false;
            else
                return true;
        }

        public void ChangeDB(string db)
        {
            this.cn.ChangeDatabase(db);
        }

        public System.Data.DataSet ExecuteSelect(string query, string tableName, string[] parNames, object[] parValues)
        {
            // Returns null when the connection is not open or the name and value arrays differ in
            // length.
            if (!this.IsConnectionAlive() || parNames.Length != parValues.Length)
                return null;

            MySqlDataAdapter da = null;
            MySqlCommand cmd = new MySqlCommand(query, this.cn);
            System.Data.DataSet ds = new System.Data.DataSet();

            try
            {
                cmd.Prepare();
                // Parameters are paired by index. Null values are passed as they are, unlike in
                // ExecuteQuery of the Access helper.
                for (int i = 0; i < parNames.Length; i++)
                    cmd.Parameters.Add(parNames[i], parValues[i]);

                // run query
                da = new MySqlDataAdapter(cmd);
                da.Fill(ds, tableName);
            }
            catch (Exception e)
            {
                throw e;
            }
            return ds;
        }

        /// <summary>
        /// Ejecuta una query en modalidad ExecuteNonQuery().
        /// </summary>
        /// <param name="query">Query a ejecutar.</param>
        /// <param name="parNames">Nombres de los parámetros de la query.</param>
        /// <param name="parValues">Valores de los parámetros de la query (en el mismo orden correspondiente a parNames).</param>
        /// <remarks>Si se desea añadir texto al lugar de un parámetro, ponerlo entre comillas simples. 
        /// Ejemplo: query="CALL procname(?par1);" parámetros: parNames="{par1}" parValues="{'Hola'}"</remarks>
        public int ExecuteQuery(string query, string[] parNames, object[] parValues)
        {
            // -1 signals a closed connection or mismatched arrays. Otherwise the result is the
            // affected row count reported by the provider.
            if (!this.IsConnectionAlive() || parNames.Length != parValues.Length)
                return -1;

            MySqlCommand cmd = new MySqlCommand(query, this.cn);
            cmd.Prepare();

            for (int i = 0; i < parNames.Length; i++)
                cmd.Parameters.Add(parNames[i], parValues[i]);

            return cmd.ExecuteNonQuery();
        }


        #endregion
    }
}
