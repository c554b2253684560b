/*
 * Stores and reads custom symbols in the simboli table of an Access database, reached through ODBC
 * under the common application data folder. Every public method reuses the same connection and
 * command fields. Each one sets the connection string, opens, replaces the command text and
 * parameters, runs the statement and closes again, so calls must not overlap. oGetSymbol first
 * asks iCountSimbol how many rows match a name and relative path, and reads the row only when
 * exactly one matches. Insert, update and delete return the number of rows the statement affected.
 */
using System;
using System.Linq;
using System.Text;
using System.Data.Odbc;
using System.IO;
using CalmeRex.Classes.Utils;
using System.Windows.Forms;
using CalmeRex.Classes;

namespace CalmeRex.CustomDB
{
  public class CustomDB
  {
    /// <summary>
    /// Shared by every method. Each method closes it before returning or rethrowing, which
    /// oGetSymbol depends on because iCountSimbol uses this same connection before oGetSymbol opens
    /// it again.
    /// </summary>
    private OdbcConnection odbConn = new OdbcConnection();
    /// <summary>
    /// Reused command. Each method clears its parameters before adding new ones, so values from an
    /// earlier call never carry over.
    /// </summary>
    private OdbcCommand odbCmd = new OdbcCommand();

    /// <summary>
    /// ODBC driver name, passed to DBUtil.sGetConnString together with the database file path and
    /// the password.
    /// </summary>
    private const String sDriver = "Microsoft Access Driver (*.mdb)";

    private String sDBPath;
    private const String sDBName = "CUSTOMDATA.mdb";
    private const String sDBPassword = "<DB_PASSWORD>";

    private const String sProgramFolderName = "Easy Scheme";
    private const String sDBFolderName = "CustomDatabase";

    public CustomDB()
    {
      // Builds the folder with a trailing separator so that sDBPath + sDBName is the full file
      // path. For a common data folder D this gives D, then Easy Scheme, then CustomDatabase, then
      // CUSTOMDATA.mdb.
      sDBPath = Path.Combine(
          Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),
                        sProgramFolderName), sDBFolderName) + Path.DirectorySeparatorChar; 
    }

    /// <summary>
    /// Returns the symbol whose name and relative path both match. When nothing matches it returns
    /// a new oCustomSymbol with its default field values, and when more than one row matches it
    /// raises the localized duplicate-symbol error.
    /// </summary>
    public oCustomSymbol oGetSymbol(String sNomeSimbolo, String sPathSimbolo)
    {
      oCustomSymbol oSimboloCorrente = new oCustomSymbol();
      OdbcDataReader odbReader = null;

      int iNumSimboli = 0;
      try
      {
        // Counted before this method opens the connection, because iCountSimbol opens and closes
        // the same connection object itself.
        iNumSimboli = iCountSimbol(sNomeSimbolo, sPathSimbolo);
        odbConn.ConnectionString = DBUtil.sGetConnString(sDriver, sDBPath + sDBName, sDBPassword);
        odbConn.Open();
        odbCmd.Connection = odbConn;

        // ODBC binds the ? markers by position, not by parameter name, so the values must be added
        // in the order nome, pathrel.
        odbCmd.CommandText = "SELECT * FROM simboli WHERE nome = ? AND pathrel = ?;";
        odbCmd.Parameters.Clear();
        // A null argument becomes an empty string, so it matches rows stored with an empty value
        // rather than NULL ones.
        odbCmd.Parameters.AddWithValue("@nome", sNomeSimbolo ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@pathrel", sPathSimbolo ?? String.Empty);

        odbReader = odbCmd.ExecuteReader();

        if (iNumSimboli == 1)
        {
          odbReader.Read();

          // Columns are read by position, so this mapping depends on the table order code, name,
          // description, relative path. A NULL in any of them makes GetString throw, and the catch
          // below handles it.
          oSimboloCorrente.sCodice = odbReader.GetString(0);
          oSimboloCorrente.sNome = odbReader.GetString(1);
          oSimboloCorrente.sDescr = odbReader.GetString(2);
          oSimboloCorrente.sPathRel = odbReader.GetString(3);

          odbReader.Close();

          odbConn.Close();
        }
        else if(iNumSimboli>1)
        {
          // Thrown while the reader is still open; the catch closes the reader and the connection
          // before passing the error on.
          throw new Exception(ProgramHub.LanguageItem("CustomDB.errors.DuplicatedSymbol:testo"));
        }
        else
        {
          odbReader.Close();

          odbConn.Close();
        }
      }
      catch (System.Exception exp)
      {
        // Closes whatever was opened so the next call can open the shared connection again, then
        // rethrows to the caller.
        if (odbReader != null)
          odbReader.Close();
        if (odbConn != null)
          odbConn.Close();

        throw exp;
      }

      return oSimboloCorrente;
    }

    /// <summary>
    /// Returns how many rows have the given name and relative path, or 0 when the query yields no
    /// row.
    /// </summary>
    private int iCountSimbol(String sNomeSimbolo, String sPathSimbolo)
    {     
      int iRes = 0;
      OdbcDataReader odbReader = null;
      try
      {
        odbConn.ConnectionString = DBUtil.sGetConnString(sDriver, sDBPath + sDBName, sDBPassword);
        odbConn.Open();
        odbCmd.Connection = odbConn;

        odbCmd.CommandText = "SELECT COUNT(1) FROM simboli WHERE nome = ? AND pathrel = ?;";
        odbCmd.Parameters.Clear();
        odbCmd.Parameters.AddWithValue("@nome", sNomeSimbolo ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@pathrel", sPathSimbolo ?? String.Empty);

        odbReader = odbCmd.ExecuteReader();

        if (odbReader.HasRows)
        {
          odbReader.Read();
          // The count is read as text and parsed. A result of 2, for example, makes oGetSymbol
          // raise its duplicate error.
          iRes = int.Parse(odbReader.GetString(0));
        }
        odbReader.Close();

        odbConn.Close();
      }
      catch (Exception exc)
      {
        if (odbReader != null)
          odbReader.Close();
        if (odbConn != null)
          odbConn.Close();
        throw exc;
      }
      return iRes;
    }

    /// <summary>
    /// Adds one symbol row and returns the affected row count, normally 1. A constraint violation
    /// returns 0 instead of throwing.
    /// </summary>
    public int iInsertSimbol(String sCode, String sName, String sDescr, String sPath)
    {
      int iRes = 0;
      try
      {
        odbConn.ConnectionString = DBUtil.sGetConnString(sDriver, sDBPath + sDBName, sDBPassword);
        odbConn.Open();
        odbCmd.Connection = odbConn;

        odbCmd.CommandText = "INSERT INTO simboli ( codice, nome, descrizione,pathrel )" +
          "VALUES (?,?,?,?);";
        odbCmd.Parameters.Clear();
        odbCmd.Parameters.AddWithValue("@codice", sCode ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@nome", sName ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@descrizione", sDescr ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@pathrel", sPath ?? String.Empty);

        iRes = odbCmd.ExecuteNonQuery();

        odbConn.Close();
      }
      catch (Exception exc)
      {
        odbConn.Close();
        // SQLSTATE 23000 is an integrity constraint violation. Matching it in the message text
        // turns a duplicate key into a 0 result, while any other error is rethrown.
        if (exc.Message.Contains("ERROR [23000]"))
        { 
          // primary key rilevata
          return iRes;
        }
        
        throw exc;
      }

      return iRes;  
    }

    /// <summary>
    /// Changes the code and description of the rows found by name and relative path, and returns
    /// how many rows changed, 0 when none matched. The name and path themselves are never updated.
    /// </summary>
    public int iUpdateSimbol(String sCode, String sName, String sDescr, String sPath)
    {
      int iRes = 0;
      try
      {
        odbConn.ConnectionString = DBUtil.sGetConnString(sDriver, sDBPath + sDBName, sDBPassword);
        odbConn.Open();
        odbCmd.Connection = odbConn;

        odbCmd.CommandText = "UPDATE simboli SET codice = ?, descrizione = ? " + 
          "WHERE nome = ? AND  pathrel = ?;";
        odbCmd.Parameters.Clear();
        // Parameter order follows the ? markers: the two SET values first, then the two WHERE
        // values.
        odbCmd.Parameters.AddWithValue("@codice", sCode ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@descrizione", sDescr ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@nome", sName ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@pathrel", sPath ?? String.Empty);

        iRes = odbCmd.ExecuteNonQuery();

        odbConn.Close();
      }
      catch (Exception exc)
      {
        odbConn.Close();
        // Same handling as in iInsertSimbol: a constraint violation gives 0, and everything else
        // is rethrown.
        if (exc.Message.Contains("ERROR [23000]"))
        { // primary key rilevata
          return iRes;
        }

        throw exc;
      }

      return iRes;   
    }

    /// <summary>
    /// Deletes the rows matching name and relative path and returns how many were removed, 0 if
    /// none. Unlike insert and update, this method rethrows every error.
    /// </summary>
    public int iRemoveSymbol(String sName,String sPathRel)
    {
      int iRes = 0;
      try
      {
        odbConn.ConnectionString = DBUtil.sGetConnString(sDriver, sDBPath + sDBName, sDBPassword);
        odbConn.Open();
        odbCmd.Connection = odbConn;

        odbCmd.CommandText = @"DELETE FROM simboli WHERE nome = ? AND pathrel = ?;";
        odbCmd.Parameters.Clear();
        odbCmd.Parameters.AddWithValue("@nome", sName ?? String.Empty);
        odbCmd.Parameters.AddWithValue("@pathrel", sPathRel ?? String.Empty);

        iRes = odbCmd.ExecuteNonQuery();

        odbConn.Close();
      }
      catch (Exception exc)
      {
        odbConn.Close();
        throw exc;
      }

      return iRes;   
    }

  }
}
