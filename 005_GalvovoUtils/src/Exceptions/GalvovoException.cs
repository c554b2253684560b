using System;

namespace Galvovo.Utils.Exceptions
{
	/// <summary>
	/// GalvovoException è la classe che implementa le Exception
	/// personalizzate per l'ambiente applicativo.
	/// Può trasferire un messaggio personalizzato, il grado di "rottura"
	/// applicativo, la reazione desiderata posso includere una Exception classica.
	/// </summary>
	public class GalvovoException : ApplicationException
	{
		/// <summary>
		///  costruttore :
		/// senza parametri
		/// </summary>
		public GalvovoException() {}

		/// <summary>
		/// costruttore :
		/// definisce il tipo di segnalzione per l'utente.
		/// definisce il grado di attenzione applicativa voluta.
		/// definisce la reazione che il sistema deve assumere.
		/// definisce la Exception classica che eventualmente incapsulare.
		/// </summary>
		/// <param name="el"></param>
		/// parametro : ExceptionLevel
		/// <param name="er"></param>
		/// parametro : ExceptionReaction
		/// <param name="ex"></param>
		/// parametro : Exception
		/// <param name="msg"></param>
		/// parametro : string
		public GalvovoException(ExceptionLevel el, ExceptionReaction er, Exception ex, string msg) { _exlev = el; _exrct = er; _ex = ex; _msg = msg; }
		
		/// <summary>
		/// The parameterless constructor leaves Level and Reaction at 0, which is no named member.
		/// It also leaves BaseException and CustomMessage null.
		/// </summary>
		private ExceptionLevel _exlev;
		private ExceptionReaction _exrct;
		private Exception _ex;
		private string _msg;
		
		/// <summary>
		/// propietario di lettura/scrittura del messaggio personalizzato
		/// </summary>
		public string CustomMessage
		{
			// This is the only member that can change after construction.
			get { return _msg; }
			set { _msg = value; }
		}
		
		/// <summary>
		/// propietario di sola lettura del grado di attenzione applicativo
		/// </summary>
		public ExceptionLevel Level
		{
			get { return _exlev; }
		}
		
	    /// <summary>
	    /// propietario di sola lettura della reazione applicativa
	    /// </summary>
		public ExceptionReaction Reaction
		{
			get { return _exrct; }
		}
		
		/// <summary>
		/// propietario di sola lettura della exception classica incapsulata
		/// </summary>
		public Exception BaseException
		{
			get { return _ex; }
		}
	}

	
	/// <summary>
	/// The values rise with severity, and ExceptionControl compares them with &lt;=, so renumbering
	/// changes what gets logged.
	/// </summary>
	public enum ExceptionLevel { Info = 10, Debug = 20, Critica = 30, Fatale = 40 }
	/// <summary>
	/// Quit is also what ExceptionControl returns for exceptions that carry no reaction.
	/// </summary>
	public enum ExceptionReaction { Quit = 10, Continue = 20, Return = 30 }
}
