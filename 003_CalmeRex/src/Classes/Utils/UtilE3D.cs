using CalmeRex.Forms;

namespace CalmeRex.Classes.Utils
{
	/// <summary>
	/// Requests to the 3D-model web service; the request type is the usage FormFormatoCad opens with.
	/// </summary>
	class UtilE3D
	{
		public enum TIPOLOGIA_RICHIESTA
		{
			GENERICO = FormFormatoCad.RICEVI_EMAIL_USAGE,
			DOWNLOAD = FormFormatoCad.DOWNLOAD_USAGE
		}
	}
}
