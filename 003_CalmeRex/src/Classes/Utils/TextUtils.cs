using System;
using System.Globalization;
using System.IO;

namespace CalmeRex.Classes.Utils
{
	/// <summary>
	/// Text-file helpers for the DXF import and export, name checks for new projects and drawings,
	/// and the multiplier of scale texts such as "2x".
	/// </summary>
	static class TextUtils
	{
		/// <summary>False when the file could not be deleted; a missing file counts as deleted.</summary>
		public static bool bDeleteFile(string sPath)
		{
			try
			{
				File.Delete(sPath);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>A name without folder parts or characters a file name cannot hold.</summary>
		public static bool IsValidFileName(string sName)
		{
			return !string.IsNullOrEmpty(sName) && sName.Trim() == sName && sName.IndexOfAny(Path.GetInvalidFileNameChars()) < 0
				&& sName.IndexOfAny(new[] { '\\', '/', ':', '*', '?', '"', '<', '>', '|' }) < 0;
		}

		/// <summary>A rooted path whose characters a path can hold.</summary>
		public static bool IsValidPath(string sPath)
		{
			if (string.IsNullOrEmpty(sPath) || sPath.IndexOfAny(Path.GetInvalidPathChars()) >= 0)
				return false;
			try
			{
				return Path.IsPathRooted(sPath) && Path.GetFullPath(sPath) != null;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>Replaces every occurrence of a text in the file; the file is left alone when it holds none.</summary>
		public static void ReplaceInFile(string sPath, string sOld, string sNew)
		{
			string sContent = File.ReadAllText(sPath);
			if (sContent.Contains(sOld))
				File.WriteAllText(sPath, sContent.Replace(sOld, sNew));
		}

		public static string sReadFile(string sPath)
		{
			return File.ReadAllText(sPath);
		}

		public static void CreateFile(string sPath, string sContent)
		{
			File.WriteAllText(sPath, sContent);
		}

		/// <summary>The number before the trailing "x" of a scale text: "2x" gives 2, "0.5x" gives 0.5.</summary>
		public static float fGetFloatMoltiplicatorFromString(string sScale)
		{
			return float.Parse(sScale.Trim().TrimEnd('x', 'X'), CultureInfo.InvariantCulture);
		}
	}
}
