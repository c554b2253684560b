/*
 * Holds one part-list row in public fields and turns it into and out of a single text of 15 fields
 * joined by "##". The related Articoli, in its own text form, is the last field. RigaEntity only
 * supplies the component-type enum.
 */
using System;
using CalmeRex.DBInterface;

namespace CalmeRex.Forms
{
	/// <summary>
	/// Base of the part-list rows. TipoComponente mirrors the drawing's "TipoComponente" tag.
	/// </summary>
	public class RigaEntity
	{
		public enum TipoComponente { COMPONENTE_LINK = 4 }
	}

	/// <summary>
	/// One row of the part list. ToString and the string constructor carry it inside the drawing's
	/// product list the way Articoli does; the text holds no '§', ';' or '>'.
	/// </summary>
	public class RigaProdotto : RigaEntity
	{
		private static readonly string[] SEPARATORE = { "##" };

		public int Idriga;
		public int Progressivo;
		public int Id;
		public string Codice;
		public string Descrizione;
		public string Designazione;
		public string Note;
		public int Quantita;
		public int QToriginale;
		public bool Visibile;
		public bool Compattato;
		public bool Accorpato;
		public bool RigaManuale;
		public string KeyList;
		public Articoli ArticoloRel;
		public string Link3d;
		public string LinkDataSheet;

		/// <summary>
		/// Only Visibile and KeyList get values here. ArticoloRel stays null, and ToString writes
		/// that as an empty field.
		/// </summary>
		public RigaProdotto()
		{
			this.Visibile = true;
			this.KeyList = "";
		}

		public RigaProdotto(int _idriga, int _progressivo, int _id, string _codice, string _descrizione, string _designazione,
			string _note, int _quantita, int _qtOriginale, bool _visibile, bool _compattato, bool _accorpato, bool _rigaManuale,
			string _keyList, Articoli _articoloRel)
		{
			this.Idriga = _idriga;
			this.Progressivo = _progressivo;
			this.Id = _id;
			this.Codice = _codice;
			this.Descrizione = _descrizione;
			this.Designazione = _designazione;
			this.Note = _note;
			this.Quantita = _quantita;
			this.QToriginale = _qtOriginale;
			this.Visibile = _visibile;
			this.Compattato = _compattato;
			this.Accorpato = _accorpato;
			this.RigaManuale = _rigaManuale;
			this.KeyList = _keyList;
			this.ArticoloRel = _articoloRel;
		}

		public RigaProdotto(string _data)
		{
			// The related article is the last field and keeps its own "||" separators.
			string[] _campi = _data.Split(SEPARATORE, 15, StringSplitOptions.None);
			this.Idriga = Convert.ToInt32(_campi[0]);
			this.Progressivo = Convert.ToInt32(_campi[1]);
			this.Id = Convert.ToInt32(_campi[2]);
			this.Codice = _campi[3];
			this.Descrizione = _campi[4];
			this.Designazione = _campi[5];
			this.Note = _campi[6];
			this.Quantita = Convert.ToInt32(_campi[7]);
			this.QToriginale = Convert.ToInt32(_campi[8]);
			// Convert.ToBoolean reads the "True" and "False" that bool.ToString writes.
			this.Visibile = Convert.ToBoolean(_campi[9]);
			this.Compattato = Convert.ToBoolean(_campi[10]);
			this.Accorpato = Convert.ToBoolean(_campi[11]);
			this.RigaManuale = Convert.ToBoolean(_campi[12]);
			this.KeyList = _campi[13];
			// A missing or empty last field gives an empty Articoli, so ArticoloRel is never null
			// after this constructor.
			this.ArticoloRel = _campi.Length > 14 && _campi[14] != "" ? new Articoli(_campi[14]) : new Articoli();
		}

		public override string ToString()
		{
			// Link3d and LinkDataSheet are not part of the text, so they are lost on a round trip.
			// A null text field is joined as empty and reads back as "". For example, a row 1, 2,
			// 30, "A1" starts as 1##2##30##A1##.
			return string.Join(SEPARATORE[0], new string[] {
				Idriga.ToString(), Progressivo.ToString(), Id.ToString(), Codice, Descrizione, Designazione, Note,
				Quantita.ToString(), QToriginale.ToString(), Visibile.ToString(), Compattato.ToString(), Accorpato.ToString(),
				RigaManuale.ToString(), KeyList, ArticoloRel == null ? "" : ArticoloRel.ToString() });
		}
	}
}
