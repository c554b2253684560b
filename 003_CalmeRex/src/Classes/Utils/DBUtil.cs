/*
 * Builds an ODBC connection string from a driver name, the database path as Dbq, and a Pwd entry
 * only when the password is non-empty.
 */
using System.Data.Odbc;

namespace CalmeRex.Classes.Utils
{
    static class DBUtil
    {
        public static string sGetConnString(string sDriver, string sDBFullPath, string sDBPassword)
        {
            OdbcConnectionStringBuilder OdbcCS = new OdbcConnectionStringBuilder();

            OdbcCS.Clear();

            OdbcCS.Driver = sDriver;

            OdbcCS.Add("Dbq", sDBFullPath);
            if (!sDBPassword.Equals(""))
            {
                OdbcCS.Add("Pwd", sDBPassword);
            }

            return OdbcCS.ConnectionString;
        }
    }
}
