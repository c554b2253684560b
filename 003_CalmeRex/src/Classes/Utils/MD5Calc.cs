using System.Security.Cryptography;
using System.Text;

namespace SelvaTec.SecurityEngine
{
	/// <summary>
	/// MD5 of a text as 32 lowercase hex digits; the drawing uses it for unique object ids.
	/// </summary>
	public static class MD5Calc
	{
		public static string CalculateMD5Hash(string input)
		{
			using (MD5 md5 = MD5.Create())
			{
				StringBuilder sb = new StringBuilder();
				foreach (byte b in md5.ComputeHash(Encoding.UTF8.GetBytes(input)))
					sb.Append(b.ToString("x2"));
				return sb.ToString();
			}
		}
	}
}
