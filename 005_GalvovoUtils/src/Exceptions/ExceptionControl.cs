using System;
using Galvovo.Utils.File;

namespace Galvovo.Utils.Exceptions
{
	/// <summary>
	/// ExceptionControl è la definizione della classe che tratta le
	/// Exception, verificando il loggin e la reazione al tipo di errore.
	/// </summary>
	public class ExceptionControl
	{
		/// <summary>
		/// costruttore di default :
		/// utilizza il ferire file text previsto, e la cartellla dell'EXE in corso.
		/// </summary>
		public ExceptionControl() { ft = new FileText("applicationLog.log"); }
		
		/// <summary>
		/// costruttore elastico :
		/// utilizza cartella default, ma definisce nome del file di log.
		/// </summary>
		/// <param name="logfile"></param>
		/// primo parametro : nome del file (con estensione)
		public ExceptionControl(string logfile) { ft = new FileText(logfile); }
		
		/// <summary>
		/// costruttore flessibile :
		/// definisce nome del file con path dove creare/salvare il log.
		/// </summary>
		/// <param name="logfile"></param>
		/// primo parametro : nome del file (con estensione)
		/// <param name="path"></param>
		/// secondo parametro : path del file (senza \ al termine)
		public ExceptionControl(string logfile, string path) { ft = new FileText(logfile, path); }
			
		/// <summary>
		/// metodo di gestione delle Exception :
		/// scrive nel log se il tipo di errore è uguale con il grado di attenzione richiesto.
		/// comunica il tipo di azione da intraprendere.
		/// </summary>
		/// <param name="ex"></param>
		/// primo parametro : Exception da gestire
		/// <returns>ritorna il tipo di reazione a livello applicativo</returns>
		public ExceptionReaction React(Exception ex)
		{
			// Quit is what any exception other than GalvovoException gets back.
			ExceptionReaction er = ExceptionReaction.Quit;
			
			// The log is opened in append mode for each call and closed again, so no handle is
			// held between calls.
			ft.StartWrite(true);
			// The type match is exact, so a subclass of GalvovoException is logged as SYSTEM and
			// gets Quit.
			if (ex.GetType() == typeof(GalvovoException))
			{
				// Logged only when Level is at or above the threshold. With MinExceptionLevel =
				// Debug (20), levels from Debug upward, Critica and Fatale included, are written. Left
				// unset, the threshold is 0 and every leveled exception is logged.
				if (((GalvovoException)ex).Level >= MinExceptionLevel)
					ft.Write(DateTime.Now.ToString() + ".. <" + ((GalvovoException)ex).Level.ToString() + "> " + (((GalvovoException)ex).BaseException != null ? ((GalvovoException)ex).BaseException.GetType() : ex.GetType()) + ": " + ((GalvovoException)ex).CustomMessage);
				
				// The reaction is returned whether or not the entry was written.
				er = ((GalvovoException)ex).Reaction;
			}
			else
				ft.Write(DateTime.Now.ToString() + ".. <SYSTEM> " + ex.GetType() + ": " + ex.Message);

			ft.StopWrite();

			return er;
		}
		
		
		private ExceptionLevel _el;
		/// <summary>
		/// propietario per la modarazione del default di Exceptionlevel
		/// che determina il tipo di "rottura" nell'applicazione.
		/// </summary>
		public ExceptionLevel MinExceptionLevel
		{
			get { return _el; }
			set { _el = value; }
		}

		private FileText ft;
	}
}
