/*
 * Declares connection handling and parameterized query execution for the database access classes.
 */
namespace Galvovo.Utils.Database
{
	public interface ISql
	{
        void OpenConnection();
        void CloseConnection();
        bool IsConnectionAlive();

        void ChangeDB(string db);

        /// <summary>
        /// Parameter names and values are parallel arrays that are matched by index.
        /// </summary>
        System.Data.DataSet ExecuteSelect(string query, string tableName, string[] parNames, object[] parValues);
        int ExecuteQuery(string query, string[] parNames, object[] parValues);
	}
}
