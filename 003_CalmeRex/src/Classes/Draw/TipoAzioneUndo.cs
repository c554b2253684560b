#region using directives
#endregion

namespace CalmeRex.Classes.Draw
{
	/// <summary>
	/// Tipologia generica dell'azione di Undo applicabile
	/// </summary>
	public enum TipoAzioneUndo
	{
		/// <summary>
		/// No explicit values, so the first member is zero and a default instance reads as
		/// AU_CreaSimbolo.
		/// </summary>
		AU_CreaSimbolo,
		AU_CreaLink,
		AU_CancellaSimbolo,
		AU_CancellaLink,
		AU_CancellaHotSpot,
		AU_ModificaGrafica,
		AU_AssegnaProdotto
	}
}
