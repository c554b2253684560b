using System;
using System.Data;
using Galvovo.Utils;
using System.Data.OleDb;
using Galvovo.Utils.Exceptions;

namespace Galvovo.Utils.Database
{
	/// <summary>
	/// Clase para manipular una base de datos mediante OleDb. Contiene métodos para conectarse a la BD
	/// y para efectuar consultas
	/// </summary>
	public class SqlAccess : SqlBase, ISql
	{
        private OleDbConnection cn = null;

        public SqlAccess(string cstring) : base(cstring)
        {
        }

        #region ISql Members

        public void OpenConnection()
        {
            try
            {
                if (cn == null)
                {
                    cn = new OleDbConnection();
                    cn.ConnectionString = this.ConnectionString;
                }
                cn.Open();
            }
            catch (Exception e)
            {
                // Any failure while creating or opening the connection is wrapped as a critical
                // GalvovoException, with the original exception kept inside it.
                throw new GalvovoException(ExceptionLevel.Critica, ExceptionReaction.Return, e, e.ToString());
            }
        }

        public void CloseConnection()
        {
            // Throws if the connection was never opened or was already closed, because cn is null
            // then. Setting it to null makes the next open build a new connection.
            this.cn.Close();
            this.cn = null;
        }

        public bool IsConnectionAlive()
        {
            // Throws if no connection has been opened yet, since cn is still null.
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
            // Returns null, not an empty DataSet, when the connection is closed or the two
            // parameter arrays differ in length. Null arrays throw instead.
            if (!this.IsConnectionAlive() || parNames.Length != parValues.Length)
                return null;

            OleDbDataAdapter da = null;
            OleDbCommand cmd = new OleDbCommand(query, this.cn);
            System.Data.DataSet ds = new System.Data.DataSet();

            try
            {
                cmd.Prepare();
                // Parameters are paired by index, so parValues[i] must match parNames[i].
                for (int i = 0; i < parNames.Length; i++)
                    cmd.Parameters.Add(parNames[i], parValues[i]);

                // run query
                da = new OleDbDataAdapter(cmd);
                // Results are loaded into a table named tableName inside the returned DataSet.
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
        /// <remarks><para>Si se desea añadir texto al lugar de un parámetro, ponerlo entre comillas simples.</para>
        /// <para>Ejemplo: query="CALL procname(?par1);" parámetros: parNames="{par1}" parValues="{'Hola'}"</para></remarks>
        public int ExecuteQuery(string query, string[] parNames, object[] parValues)
        {
            // Returns -1 when the connection is closed or the array lengths differ, so -1 is never
            // a real row count here.
            if (!this.IsConnectionAlive() || parNames.Length != parValues.Length)
                return -1;

            OleDbCommand cmd = new OleDbCommand(query, this.cn);
            cmd.Prepare();

            for (int i = 0; i < parNames.Length; i++)
            {
                // A null value is sent as DBNull so that the database receives NULL.
                if (parValues[i] == null)
                    cmd.Parameters.Add(parNames[i], System.DBNull.Value);
                else
                    cmd.Parameters.Add(parNames[i], parValues[i]);
            }

            int r = 0;
            try { r = cmd.ExecuteNonQuery(); }
            catch (Exception e) { throw e; }
            return r;
        }


        #endregion
    }
}
