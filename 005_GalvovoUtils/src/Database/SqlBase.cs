/*
 * Stores the connection string passed to the constructor, which subclasses read through the
 * read-only ConnectionString property.
 */
using Galvovo.Utils;

namespace Galvovo.Utils.Database
{
	public class SqlBase
	{
        protected string _connectionString = "";
        public string ConnectionString { get { return _connectionString; } }
        public string[] NoData = new string[] { };

        public SqlBase(string cstring)
        {
            _connectionString = cstring;
        }
	}
}
