/*
 * Shows a dialog where the user builds an article code for one family by picking a value for each
 * of up to ten series parameters. On load it fills the shared Config object with language strings
 * and paths, opens an Access database over ODBC, and reads the family, its series, the series
 * documents and the ordered parameter list; it then shows one row per parameter. Each row's button
 * opens SelValore, which works on the same Config, and FillVideo then pads each selected code and
 * rebuilds the code strip and the description. Conferma joins the row codes into the article and
 * picks a drawing symbol from the selections, while Annulla, or closing without confirming, clears
 * the article, family and series data. The connection opened on load stays open until OnClosing
 * closes it.
 */
#region Namespaces
using System;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CalmeRex.Classes;
using System.IO;
#endregion
namespace CalmeRex.DBInterface
{
	/// <summary>
	/// Rows are numbered 1 to 10 throughout, matching the button Tags, the Config
	/// PARAMETRO/SELEZIONE indexes and the per-row control arrays below; index 0 of Config arrays
	/// holds counts, not a row.
	/// </summary>
	public class SelArticoliVirtuale : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;

        private System.Windows.Forms.PictureBox Marchio;
        private System.Windows.Forms.Label Titolo;
        private System.Windows.Forms.PictureBox Icona;
        private System.Windows.Forms.Label LBL01;
        private System.Windows.Forms.Label LBL02;
        private System.Windows.Forms.Label Descrizione;
        private System.Windows.Forms.Label Codice1;
        private System.Windows.Forms.Label Codice2;
        private System.Windows.Forms.Label Codice3;
        private System.Windows.Forms.Label Codice4;
        private System.Windows.Forms.Label Codice5;
        private System.Windows.Forms.Label Codice6;
        private System.Windows.Forms.Label Codice7;
        private System.Windows.Forms.Label Codice8;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label LBLcodice1;
        private System.Windows.Forms.Label LBLtitolo1;
        private System.Windows.Forms.Label LBLcodice8;
        private System.Windows.Forms.Label LBLtitolo8;
        private System.Windows.Forms.Label LBLcodice7;
        private System.Windows.Forms.Label LBLtitolo7;
        private System.Windows.Forms.Label LBLcodice6;
        private System.Windows.Forms.Label LBLtitolo6;
        private System.Windows.Forms.Label LBLcodice5;
        private System.Windows.Forms.Label LBLtitolo5;
        private System.Windows.Forms.Label LBLcodice4;
        private System.Windows.Forms.Label LBLtitolo4;
        private System.Windows.Forms.Label LBLcodice3;
        private System.Windows.Forms.Label LBLtitolo3;
        private System.Windows.Forms.Label LBLcodice2;
        private System.Windows.Forms.Label LBLtitolo2;
        private System.Windows.Forms.Label Codice0;
        private System.Windows.Forms.Label LBLdesc8;
        private System.Windows.Forms.Label LBLdesc7;
        private System.Windows.Forms.Label LBLdesc6;
        private System.Windows.Forms.Label LBLdesc5;
        private System.Windows.Forms.Label LBLdesc4;
        private System.Windows.Forms.Label LBLdesc3;
        private System.Windows.Forms.Label LBLdesc2;
        private System.Windows.Forms.Label LBLdesc1;
        private System.Windows.Forms.Button BTN1;
        private System.Windows.Forms.Label LBLtitolo9;
        private System.Windows.Forms.Button BTN9;
        private System.Windows.Forms.Button BTN8;
        private System.Windows.Forms.Button BTN7;
        private System.Windows.Forms.Button BTN6;
        private System.Windows.Forms.Button BTN5;
        private System.Windows.Forms.Button BTN4;
        private System.Windows.Forms.Button BTN3;
        private System.Windows.Forms.Button BTN2;
        private System.Windows.Forms.Label LBLdesc9;
        private System.Windows.Forms.Label LBLcodice9;
        private System.Windows.Forms.Label Codice9;
        private System.Windows.Forms.Label LBLdesc10;
        private System.Windows.Forms.Label LBLcodice10;
        private System.Windows.Forms.Label LBLtitolo10;
        private System.Windows.Forms.Button BTN10;
        private System.Windows.Forms.Label Codice10;
        private System.Windows.Forms.PictureBox Riga;
        private System.Windows.Forms.Button BTNconferma;
        private System.Windows.Forms.Button BTNannulla;
		// tabella 10 label per titoli
		private System.Windows.Forms.Label[] LTitolo = new System.Windows.Forms.Label[12]; 		
		// tabella 10 Bottoni
		private System.Windows.Forms.Button[] Bottone = new System.Windows.Forms.Button[12]; 		
		// tabella 10 label per codici
		private System.Windows.Forms.Label[] LCodice = new System.Windows.Forms.Label[12];			
		// tabella 10 label per descrizioni
		private System.Windows.Forms.Label[] LDesc = new System.Windows.Forms.Label[12];			
		// tabella 11 TextBox per codici di dati parziali 1 ngt 0
		private System.Windows.Forms.Label[] Code = new System.Windows.Forms.Label[12];			
		// Connessione al database
		public OdbcConnection conn = new OdbcConnection();
		// String for numeri con klid 1, 2, 3 .....
		private string[] colonna = new string[10];
		//
		public int Narticoli = 0;
		/// <summary>
		/// Overwritten from dato.GENERALE.IDfamiglia in InitializeMessageText, so a caller must set
		/// the family in Config rather than here.
		/// </summary>
		public int IDfamiglia = 0;
		public string Lingua = "";
		public string sqlART = "";
		/// <summary>
		/// Set to true by Conferma and Annulla so OnClosing knows the outcome has already been
		/// written into Config; reset to false after every parameter selection.
		/// </summary>
		private bool bConferma = false;
		// Dati del modulo
		private Config dato;

		/// <summary>
		/// Only wires the designer controls into the index-addressed arrays; no data is read until
		/// the Load event.
		/// </summary>
		public SelArticoliVirtuale(Config _dato)
		{
			// Required designer variable.
			InitializeComponent();

			// Store parameter
			dato = _dato;
			// Hidden but still placed by Ridimensiona, because its Right edge is where FillVideo
			// starts the row of Code labels.
			Codice0.Visible = false;

			// Inserisco negli array le tabelle di controllo
			// tabella 10 label per titoli
			LTitolo[1] = LBLtitolo1;
			LTitolo[2] = LBLtitolo2;
			LTitolo[3] = LBLtitolo3;
			LTitolo[4] = LBLtitolo4;
			LTitolo[5] = LBLtitolo5;
			LTitolo[6] = LBLtitolo6;
			LTitolo[7] = LBLtitolo7;
			LTitolo[8] = LBLtitolo8;
			LTitolo[9] = LBLtitolo9;
			LTitolo[10] = LBLtitolo10;
			// tabella 10 Bottoni
			Bottone[1] = BTN1;
			Bottone[2] = BTN2;
			Bottone[3] = BTN3;
			Bottone[4] = BTN4;
			Bottone[5] = BTN5;
			Bottone[6] = BTN6;
			Bottone[7] = BTN7;
			Bottone[8] = BTN8;
			Bottone[9] = BTN9;
			Bottone[10] = BTN10;
			// tabella 10 label per codici
			LCodice[1] = LBLcodice1;
			LCodice[2] = LBLcodice2;
			LCodice[3] = LBLcodice3;
			LCodice[4] = LBLcodice4;
			LCodice[5] = LBLcodice5;
			LCodice[6] = LBLcodice6;
			LCodice[7] = LBLcodice7;
			LCodice[8] = LBLcodice8;
			LCodice[9] = LBLcodice9;
			LCodice[10] = LBLcodice10;
			// tabella 10 label per descrizioni
			LDesc[1] = LBLdesc1;
			LDesc[2] = LBLdesc2;
			LDesc[3] = LBLdesc3;
			LDesc[4] = LBLdesc4;
			LDesc[5] = LBLdesc5;
			LDesc[6] = LBLdesc6;
			LDesc[7] = LBLdesc7;
			LDesc[8] = LBLdesc8;
			LDesc[9] = LBLdesc9;
			LDesc[10] = LBLdesc10;
			// tabella 11 label per codici ricomposizione
			Code[0] = Codice0;
			Code[1] = Codice1;
			Code[2] = Codice2;
			Code[3] = Codice3;
			Code[4] = Codice4;
			Code[5] = Codice5;
			Code[6] = Codice6;
			Code[7] = Codice7;
			Code[8] = Codice8;
			Code[9] = Codice9;
			Code[10] = Codice10;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Caricamento della maschera
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void SelArticoliVirtuale_Load(object sender, System.EventArgs e)
		{
			//Init stringhe
			InitializeMessageText();
			// Apertura database scambio dati
			OpenDB();		
			// Lettura informazioni
			LeggeDati(IDfamiglia);		
			// Caricamento video
			FillVideo();			
			// Valori di default ('s)
			this.Top = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Top:name"));
			this.Left = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Left:name"));
			this.Width = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Width:name"));
			this.Height = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.H2:name"));
			// Layout controlli
			Ridimensiona();
		}

		/// <summary>
		/// Re-applies the computed layout on every resize, since the designer positions are
		/// replaced at load.
		/// </summary>
		private void SelArticoliVirtuale_Resize(object sender, System.EventArgs e)
		{
			Ridimensiona();		
		}

		/// <summary>
		/// Prende il valore di un valore del parametro
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Bottone_Click(object sender, System.EventArgs e)
		{
			int num=-1, IDparam=-1;
			Button ptr = (Button) sender;
			num = Convert.ToInt32(ptr.Tag);
			IDparam = dato.PARAMETRO[num].ID;
			dato.GENERALE.IDparametro = IDparam;
			// Parte la form di selezione
			SelValore frmValori = new SelValore(dato);
			frmValori.ShowDialog();
			// Ricopia le selezioni nel video
			FillVideo();
			// Any later close without pressing Conferma now goes through Annulla again.
			bConferma= false;
		}		
		
		private void Annulla_Click(object sender, System.EventArgs e)
		{
			Annulla();
		}

		private void Conferma_Click(object sender, System.EventArgs e)
		{
			Conferma();	
		}

		/// <summary>
		/// An unconfirmed close (window button or Alt+F4) clears the Config data; in every case the
		/// ODBC connection is closed here.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			if (!bConferma) Annulla();		
			CloseDB();
		}

		#region Subroutine
		// Routine di ridimensionamento form
		private void Ridimensiona()
		{
			try
			{
				// Layout uses fixed pixel sizes; only the title, panel and bottom strip widths
				// follow the client width, clamped to at least 320.
				int w,h,co,i;
				// Dimensioni di sistema
				Size sz = this.ClientSize;
				w = sz.Width;
				h = sz.Height;
				// Verifica minima dimensione
				if (w < 320) w = 320; 
				if (h < 240) h = 240;
				if (dato.PARAMETRO[0].NUM > 0)
					co = Convert.ToInt32(dato.PARAMETRO[0].NUM);
				else co = -1;
				// Riposizionamento controlli
				this.Marchio.Bounds = new Rectangle(4,4,240,100);
				this.Titolo.Bounds = new Rectangle(this.Marchio.Right +4,this.Marchio.Top,w - (this.Marchio.Right+8),120);
				this.Icona.Bounds = new Rectangle(this.Marchio.Left,this.Marchio.Bottom +4,240,244);
				this.panel1.Bounds = new Rectangle(this.Icona.Right+4, this.Icona.Top,Titolo.Width,244);
				// Layout parametri		
				for(i=1; i<=10; i++)
				{
					LTitolo[i].Bounds = new Rectangle(2, ((i-1)*24)+2, 180, 22); 		
					Bottone[i].Bounds = new Rectangle(LTitolo[i].Right, LTitolo[i].Top, 24, LTitolo[i].Height); 		
					LCodice[i].Bounds = new Rectangle(Bottone[i].Right, Bottone[i].Top , 140, Bottone[i].Height);			
					LDesc[i].Bounds = new Rectangle(LCodice[i].Right, LCodice[i].Top, panel1.Width-LCodice[i].Right-2, LCodice[i].Height);	
				}
				// A 30-px strip under the icon; both buttons are right-aligned inside it, Conferma
				// at its right end and Annulla 82 px further left.
				this.Riga.Bounds = new Rectangle(Marchio.Left,this.Icona.Top + this.Icona.Height + 2,w-8,30);
				//--------------------------------------------------------
				this.BTNconferma.Bounds = new Rectangle(this.Riga.Right-82,this.Riga.Top+2,80,26);
				this.BTNannulla.Bounds =  new Rectangle(this.Riga.Right-164,this.Riga.Top+2,80,26);
				//--------------------------------------------------------
				this.LBL01.Left = 4;
				this.LBL01.Top =  this.Riga.Bottom + 8;
				this.Codice0.Left = panel1.Left; 
				this.Codice0.Top =  LBL01.Top-4;
				this.LBL02.Left = 4;
				this.LBL02.Top = this.Riga.Bottom +48;
				this.Descrizione.Bounds = new Rectangle(panel1.Left,LBL02.Top-2,panel1.Width,24);
				//--------------------------------------------------------
				for(i=1; i<11; i++)
				{
					Code[i].Top = Codice0.Top;
				}
			}
			catch
			{
			}
		}

		// Legge le stringhe di linguaggio
		private void InitializeMessageText()
		{
			// Lingua
			this.Text = ProgramHub.LanguageItem("DBInterface.SelArticoli.Caption:name");
			dato.GENERALE.Lingua = ProgramHub.LanguageItem("DBInterface.Generale.SiglaLingua:name");
			// The path must be set before OpenDB, which builds the database file path as Path +
			// Database.
			dato.GENERALE.Path = System.Windows.Forms.Application.StartupPath + "\\Database\\";		// definire prima il valore !!!!!!!!
			dato.GENERALE.Database = ProgramHub.CommonDataItem("DBInterface.DataBase:name");
			dato.GENERALE.PathIco = ProgramHub.CommonDataItem("DBInterface.PathIco:name");
			// Solo frasi image
			this.BTNconferma.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliVirtuale.BTNconferma:name");
			this.BTNannulla.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliVirtuale.BTNannulla:name");
			this.LBL01.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliVirtuale.LBL01:name");
			this.LBL02.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliVirtuale.LBL02:name");
			// Inserisco dati nel oggetto applicativo
			Lingua = dato.GENERALE.Lingua;
			// Copies language and family id into the form fields that LeggeDati and CercaSimbolo
			// read.
			IDfamiglia = dato.GENERALE.IDfamiglia;
		}

		// Routine di ricomposizione
		private void Conferma()
		{
			string StrTmp="";
			bool all_ok=true;
			for(int i=1; i<=10; i++)
			{
				if ((i<=dato.PARAMETRO[0].NUM) && (Code[i].Text.Equals("")))
				{
					all_ok = false;
					break;
				}
				StrTmp = StrTmp + Code[i].Text;
			}
			if (!all_ok)
			{
				MessageBox.Show(ProgramHub.LanguageItem("MessageBox.NotCompleted:testo"),"",MessageBoxButtons.OK,MessageBoxIcon.Warning);
				return;
			}
			//
			dato.ART.ID = dato.FAMIGLIA.ID;
			dato.ART.Produttore = "MWOR";
			dato.ART.Codice = StrTmp;
			dato.ART.Descrizione = Descrizione.Text;
			dato.ART.Umisura = "PZ";
			dato.ART.Prezzo = "0";
			dato.ART.Quantita = "1";
			dato.ART.Icona = dato.FAMIGLIA.ICONA;
			// Runs before Close because it queries the connection that OnClosing closes.
			dato.ART.Simb_name = CercaSimbolo(dato.FAMIGLIA.SIMBOLO);
			dato.ART.id_fam = dato.FAMIGLIA.ID.ToString();
			dato.ART.paramConfigurati = dato.SelezioniToString() ;
			// Marks the result as kept so OnClosing does not clear it.
			bConferma = true;
			Close();
		}

		// Routine di annullamento
		private void Annulla()
		{
			dato.ART.ID = 0;
			dato.ART.Produttore = "";
			dato.ART.Codice = "";
			dato.ART.Descrizione = "";
			dato.ART.Umisura = "";
			dato.ART.Prezzo = "";
			dato.ART.Icona = "";
			dato.ART.Quantita = "";
			//
			dato.FAMIGLIA.ID = 0;
			dato.FAMIGLIA.CODICE = "";
			dato.FAMIGLIA.DESCRIZIONE = "";
			dato.FAMIGLIA.ICONA = "";
			dato.FAMIGLIA.SIMBOLO = "";
			//
			dato.SERIE.ID = 0;
			dato.SERIE.CODICE = "";
			dato.SERIE.DESCRIZIONE = "";
			//
			dato.DOCUMENTO[0].NUM = 0;
			dato.PARAMETRO[0].NUM =0;
			dato.SELEZIONE[0].IDVALORE = 0;
            // Set before Close so the resulting OnClosing does not run this routine a second time.
            bConferma = true;
			Close();
		}
	
		// Routine di aggiornamento
		private void LeggeDati(int IDFamiglia)
		{
			// Variabili temporanee
			string del, sqlart;
			string path_bitmap="", path_vect="", file_bitmap="", file_vect="";
			int iii=0, i;
			OdbcCommand comm = new OdbcCommand();
			OdbcDataReader reader;
			int indice;
			//............................
			del="D1"+Lingua;
			sqlart = " SELECT " + del + ".* FROM " + del + " WHERE " + del + ".ID_FAM = " + IDFamiglia + " ;";
			comm.CommandText = sqlart;
			comm.Connection = conn;
			reader = comm.ExecuteReader();
			if (reader.HasRows == true)
			{
				reader.Read();
				dato.FAMIGLIA.ID = IDfamiglia;
				// The null checks use ordinals 1 and 2 while the values are read by column name,
				// so COD_IND and DESCRI must be at those positions.
				if (!reader.IsDBNull(1))
					dato.FAMIGLIA.CODICE = reader["COD_IND"].ToString();
				if (!reader.IsDBNull(2))
					dato.FAMIGLIA.DESCRIZIONE = reader["DESCRI"].ToString();
                //
                indice = reader.GetOrdinal("PATH_BITMAP");
                if (!reader.IsDBNull(indice))
                    path_bitmap = reader[indice].ToString();
                indice = reader.GetOrdinal("FILE_BITMAP");
                if (!reader.IsDBNull(indice))
					file_bitmap = reader[indice].ToString();
                indice = reader.GetOrdinal("PATH_VECT");
                if (!reader.IsDBNull(indice))
                    path_vect = reader[indice].ToString();
                indice = reader.GetOrdinal("FILE_VECT");
                if (!reader.IsDBNull(indice))
                    file_vect = reader[indice].ToString();
				// The symbol is path\file only when a vector file is named; the icon keeps only a
				// leading backslash and file name so FillVideo can append it to the icon folder.
				if (file_vect.Length>0)  
					dato.FAMIGLIA.SIMBOLO = path_vect + "\\" + file_vect;
				else  
					dato.FAMIGLIA.SIMBOLO = "";
				if (file_bitmap.Length>0)
					dato.FAMIGLIA.ICONA = "\\" + file_bitmap ;
				else  
					dato.FAMIGLIA.ICONA = "";
			}
			reader.Close();
			//
			// Trova il codice della serie
			//
			sqlart = " SELECT KBD.ID_SERIE FROM KBD WHERE KBD.ID_FILE = 'D01' AND KBD.ID_ITEM = " + IDfamiglia + " ;";
			comm.CommandText = sqlart;
			comm.Connection = conn;
			reader = comm.ExecuteReader();
			if (reader.HasRows == true)
			{
				reader.Read();
				dato.SERIE.ID = reader.GetInt32(0);
			}
			reader.Close();
			reader.Dispose();
			//
			// Cerca i dati della serie
			//
			del = " SELECT K1" + Lingua + ".* FROM K1" + Lingua + " ";
			del = del + " WHERE ( K1" + Lingua + ".ID_SERIE = " + dato.SERIE.ID + " );";
			comm = new OdbcCommand(del, conn);
			reader = comm.ExecuteReader();
			if (reader.HasRows == true)
			{
				reader.Read();
				if (!reader.IsDBNull(1))
					dato.SERIE.CODICE = reader.GetString(1);
				if (!reader.IsDBNull(2))
					dato.SERIE.DESCRIZIONE = reader.GetString(2);
			}
			reader.Close();
			//
			// Legge Documenti di serie
			//
			del = "CD1"+ Lingua;
			iii=0;
			sqlart = " SELECT C00.TIPO_FILE, C00.PATH_FILE, C00.NOME_FILE, C00.TITOLO ";
			sqlart = sqlart + " FROM " + del + " INNER JOIN C00 ON " + del + ".ID_DATO = C00.ID_DATO ";
			// Documents are stored from index 1 and their count goes into DOCUMENTO[0].NUM.
			sqlart = sqlart + " WHERE (((" + del + ".ID_LEGAME)=" + dato.FAMIGLIA.ID + "));";
			comm.CommandText = sqlart;
			comm.Connection = conn;
			reader = comm.ExecuteReader();
			while(reader.Read())
			{
				iii++;
				if (!reader.IsDBNull(0))
					dato.DOCUMENTO[iii].TIPO = reader.GetString(0);
				if (!reader.IsDBNull(3))
					dato.DOCUMENTO[iii].TITOLO = reader.GetString(3);
				// A null path or name keeps the value from the previous row, or the family's
				// bitmap path and file for the first row.
				if (!reader.IsDBNull(1))
					path_bitmap = reader.GetString(1);
				if (!reader.IsDBNull(2))
					file_bitmap = reader.GetString(2);
				dato.DOCUMENTO[iii].FILE = path_bitmap + "\\" + file_bitmap;
			}
			// Numero documenti 
			dato.DOCUMENTO[0].NUM = iii;
			reader.Close();
			//
			// Legge i dati puntatori ai parametri di serie
			//
			iii=0;
            sqlart = " SELECT L1" + Lingua + ".ID_ATTR, L1" + Lingua + ".TITOLO, L1" + Lingua + ".DATO_VARIABILE, ";
            sqlart += " KL1.LUNGHEZZA, KL1.FIL_CHR ";
			sqlart = sqlart + " FROM KL1 INNER JOIN L1" + Lingua + " ON KL1.ID_ATTR = L1" + Lingua + ".ID_ATTR";
			sqlart = sqlart + " WHERE (((KL1.ID_SERIE)=" + dato.SERIE.ID + ")) ";
            // ORDER BY ORDINE fixes which parameter lands in which row, and so the order of code
            // pieces Conferma joins.
            sqlart += " ORDER BY KL1.ORDINE; ";
			comm.CommandText = sqlart;
			comm.Connection = conn;
			reader = comm.ExecuteReader();
			while(reader.Read())
			{
				iii++;
				if (!reader.IsDBNull(0))
					dato.PARAMETRO[iii].ID = reader.GetInt32(0);
				if (!reader.IsDBNull(1))
					dato.PARAMETRO[iii].DESCRIZIONE = reader.GetString(1);
				if (!reader.IsDBNull(2))
					dato.PARAMETRO[iii].VARIABILE = reader.GetBoolean(2);
				if (!reader.IsDBNull(3))
					dato.PARAMETRO[iii].LUNGHEZZA = reader.GetInt16(3);
				if (!reader.IsDBNull(4))
					dato.PARAMETRO[iii].FILLCHAR = reader.GetString(4);
			}
			//
			dato.PARAMETRO[0].NUM = iii;
			reader.Close();
			reader.Dispose();
			//
			Titolo.Text = dato.SERIE.DESCRIZIONE;
			Descrizione.Text = dato.SERIE.DESCRIZIONE;
			Codice0.Text = dato.SERIE.CODICE;
			// Rows up to the parameter count are shown, titled and emptied; the rest are hidden
			// and their selections zeroed so they do not feed CercaSimbolo.
			for (i=1; i<=10; i++)
			{
				if (i<=dato.PARAMETRO[0].NUM)
				{
					LTitolo[i].Visible = true;
					Bottone[i].Visible = true;
					LCodice[i].Visible = true;
					LDesc[i].Visible = true;
					LTitolo[i].Visible = true;
					LCodice[i].Text = "";
					LDesc[i].Text = "";
					LTitolo[i].Text = dato.PARAMETRO[i].DESCRIZIONE;		
				}
				else
				{
					LTitolo[i].Visible = false;
					LCodice[i].Visible = false;
					LDesc[i].Visible = false;
					Bottone[i].Visible = false;
					dato.SELEZIONE[i].IDPARAMETRO = 0;
					dato.SELEZIONE[i].IDVALORE = 0;
				}
			}
		}

		// Carica la videata con le selezioni 
		private void FillVideo()
		{
			string del="";
			int co=0;
			string descr = dato.SERIE.DESCRIZIONE;
			char  chr;
			//
			for (int i=1; i<=10; i++)
			{
				if (i<=dato.PARAMETRO[0].NUM)
				{
					co++;
					// Rows with a negative IDPARAMETRO are skipped and keep their previous texts.
					if (dato.SELEZIONE[i].IDPARAMETRO >=0)
					{
						int len=0;
						string carattere="";
						string var="";
						string tmp="";
						//
						del = "";
						// A null, empty or lone-space code counts as no selection and gives an
						// empty code piece.
						if ((dato.SELEZIONE[i].CODICE != null) && (dato.SELEZIONE[i].CODICE.CompareTo(" ") > 0))
						{
							del = dato.SELEZIONE[i].CODICE;
							len = dato.PARAMETRO[i].LUNGHEZZA;
							// The fill character is the first character of FILLCHAR, or a space
							// when it is null or empty; the padded value keeps its rightmost
							// LUNGHEZZA characters. With length 4, fill "0" and code "25":
							// "0000"+"25" gives "000025", cut to "0025"; "12345" with length 3
							// gives "345".
							carattere = dato.PARAMETRO[i].FILLCHAR + " ";
							carattere = carattere.Substring(0,1);
							chr = Convert.ToChar(carattere);
							var = dato.SELEZIONE[i].INPUT;
							if (carattere.CompareTo("")>0) 
								tmp = new String(chr,len);
							del = tmp + dato.SELEZIONE[i].CODICE;
							del = del.Substring(del.Length - len,len);
							// A typed input value replaces the selected code in the padded piece.
							if ((dato.SELEZIONE[i].INPUT != null) && (dato.SELEZIONE[i].INPUT.CompareTo(" ") > 0)) 
							{
								del = tmp + var;
								del = del.Substring(del.Length - len,len);
							}
						}
						//
						Code[i].Text = del;
						LCodice[i].Text = del;
						//
						del = dato.SELEZIONE[i].DESCRIZIONE;
						// With an input the description reads "description = input"; e.g. series
						// "Cyl", row "Stroke" with input 50 adds " Stroke = 50".
						if ((dato.SELEZIONE[i].INPUT != null) && (dato.SELEZIONE[i].INPUT.CompareTo(" ") > 0))
							del = dato.SELEZIONE[i].DESCRIZIONE + " = " + dato.SELEZIONE[i].INPUT;
						descr = descr + " " + del;
						LDesc[i].Text = del;
					}
				}
				else
				{
					Code[i].Text = "";
					LCodice[i].Text = "";
					LDesc[i].Text = "";
				}
				// Runs for every row, so each label starts 2 px after the previous one and empty
				// ones shrink, keeping the strip packed after the hidden Codice0.
				Code[i].Left = Code[i-1].Right +2; 
			}
			Descrizione.Text = descr;
			// Stampa l'icona
            string ff = Application.StartupPath + dato.GENERALE.PathIco + dato.FAMIGLIA.ICONA;
			if (File.Exists(ff))
			{
				Icona.Image = System.Drawing.Image.FromFile(ff);
			}
			else
			{
				Icona.Image = null;
			}
		}

		/// <summary>
		/// Ricerca del simbolo corretto dipendente dalle sezioni fatte
		/// </summary>
		/// <param name="defalultSimbol"></param>
		/// <returns></returns>
		private string CercaSimbolo(string defalultSimbol)
		{
			int nrParam = 0;
            int IDserie = dato.SERIE.ID;
			if (IDserie<1) return (defalultSimbol);
			//
			OdbcCommand comm = new OdbcCommand();
			OdbcDataReader reader;
			//
			int[] ATTR = new int[4];
			int[] VALO = new int[4];
			int[] SELE = new int[4];
			// Nome del file di menu simbolo
			int iii = 0;
			string sqlART = "";
			// Path e nome del file attualmente proposto
			string tmpPath = "";
			string tmpFile = "";
			//
			string PATH = "PATH";
			string FILE = "FILE";
			// Italian uses the plain PATH and FILE columns; any other language uses the suffixed
			// ones, e.g. PATH_E.
			if (Lingua != "I")
			{
				PATH = PATH + "_" + Lingua;
				FILE = FILE + "_" + Lingua;
			}

            sqlART = "SELECT SIM_SERIE.ID_ATT1, SIM_SERIE.ID_ATT2, SIM_SERIE.ID_ATT3";
            sqlART += ",SIM_SERIE." + PATH + ",SIM_SERIE." + FILE;
			sqlART = sqlART + " FROM SIM_SERIE";
			sqlART = sqlART + " WHERE SIM_SERIE.ID_SERIE = " + IDserie + " ;";
			comm.CommandText = sqlART;
			comm.Connection = conn;
			reader = comm.ExecuteReader();
			if (reader.HasRows == true)
			{
				reader.Read();
				// Non-zero attribute ids are packed from slot 1 in order, so with ID_ATT1 = 0 and
				// ID_ATT2 = 7, ATTR[1] is 7.
				iii = reader.GetInt32(0);
				if (iii>0)
				{
					nrParam++;
					ATTR[nrParam] = iii;
				}
				iii = reader.GetInt32(1);
				if (iii>0)
				{
					nrParam++;
					ATTR[nrParam] = iii;
				}
				iii = reader.GetInt32(2);
				if (iii>0)
				{
					nrParam++;
					ATTR[nrParam] = iii;
				}
				defalultSimbol = reader.GetString(3) + "\\" + reader.GetString(4);
			}
			reader.Close();
			reader.Dispose();
			comm.Dispose();
			// se non esistono parametri, imposta il file
			if (nrParam<1) return defalultSimbol;
			//
			// Verifica che i parametri siano presenti nelle selezioni
			//
			nrParam = 0;
			// For each key attribute, the last matching selection with a non-zero value gives the
			// attribute and value used in the query.
			for (int i=1; i<=11; i++)
			{
				if ((dato.SELEZIONE[i].IDPARAMETRO>0) && (dato.SELEZIONE[i].IDVALORE>0))
				{
					if ((ATTR[1]>0) && (dato.SELEZIONE[i].IDPARAMETRO == ATTR[1]))
					{
						nrParam++;
						VALO[1] = dato.SELEZIONE[i].IDPARAMETRO;
						SELE[1] = dato.SELEZIONE[i].IDVALORE;
					}
					if ((ATTR[2]>0) && (dato.SELEZIONE[i].IDPARAMETRO == ATTR[2]))
					{
						nrParam++;
						VALO[2] = dato.SELEZIONE[i].IDPARAMETRO;
						SELE[2] = dato.SELEZIONE[i].IDVALORE;
					}
					if ((ATTR[3]>0) && (dato.SELEZIONE[i].IDPARAMETRO == ATTR[3]))
					{
						nrParam++;
						VALO[3] = dato.SELEZIONE[i].IDPARAMETRO;
						SELE[3] = dato.SELEZIONE[i].IDVALORE;
					}
				}
			}
			// se parametri non presenti imposta quello di default
			if (nrParam<1)  return defalultSimbol;
			// Inserisco i valori in file ID_SERIE, ID_ATT1, ID_ATT2, ID_ATT3 ------------------------------------------------
			tmpPath = "";
			tmpFile = "";
			string nomecampopath="SIM_CONFIGURA.PATH_"+ Lingua;
			if (Lingua=="I"){nomecampopath ="SIM_CONFIGURA.PATH";}
			string nomecampofile="SIM_CONFIGURA.FILE_"+ Lingua;
			if (Lingua=="I"){nomecampofile ="SIM_CONFIGURA.FILE";}

            // Unmatched slots stay 0, so the query matches configuration rows whose unused
            // attribute and value are 0. With ATTR[1]=12 selected as value 45 it asks ID_ATT1=12,
            // ID_VAL1=45 and zeros for slots 2 and 3.
            sqlART = " SELECT " + nomecampopath + " , " + nomecampofile + " FROM SIM_CONFIGURA ";
			sqlART = sqlART + " WHERE (";
			sqlART = sqlART + " ( SIM_CONFIGURA.ID_SERIE = " + IDserie + " ) AND ";
			sqlART = sqlART + " ( SIM_CONFIGURA.ID_ATT1  = " + VALO[1] + " AND SIM_CONFIGURA.ID_VAL1 = " + SELE[1] + " ) AND ";
			sqlART = sqlART + " ( SIM_CONFIGURA.ID_ATT2 = " + VALO[2] + " AND SIM_CONFIGURA.ID_VAL2 = " + SELE[2] + " ) AND ";
			sqlART = sqlART + " ( SIM_CONFIGURA.ID_ATT3 = " + VALO[3] + " AND SIM_CONFIGURA.ID_VAL3 = " + SELE[3] + " ) ";
			sqlART = sqlART + " ) ;";
			comm.CommandText = sqlART;
			comm.Connection = conn;
			reader = comm.ExecuteReader();
			if (reader.HasRows == true)
			{
				reader.Read();
				tmpPath = reader.GetString(0);
				tmpFile = reader.GetString(1);
			}
			reader.Close();
			reader.Dispose();
			comm.Dispose();
			//
			// Se non trova torna valore di default
			if (tmpPath.Length + tmpFile.Length > 1)
				return (tmpPath + "\\" + tmpFile);
			//
			return defalultSimbol;
		}

		// Apro il database 
		private void OpenDB()
		{
			OdbcConnectionStringBuilder db = new OdbcConnectionStringBuilder();
			db.Clear();
			db.Driver = "Microsoft Access Driver (*.mdb)";
			db.Add("Dbq",(dato.GENERALE.Path+ dato.GENERALE.Database));
			db.Add("Pwd","YOUR_DB_PASSWORD");
			conn.ConnectionString = db.ConnectionString;
			conn.Open();
		}

		// Chiudo il database 
		private void CloseDB()
		{
			conn.Close();
		}

		// Legge il valore del dato secondo la posizione
		private int GetValue(string dato, int posizione)
		{
			int Numero = 0;
			int iniz=0, fine, cont=0;
			string temp;
			//
			string Stringa = dato + ",";				// aggiunge carattere di terminazione
			do
			{
				fine = Stringa.IndexOf(",", iniz);
				if (fine < 0) break;
				cont++;
				temp = Stringa.Substring(iniz, fine-iniz);
				iniz = fine+1;
				try
				{
					Numero = Convert.ToInt32(temp);
				}
				catch
				{
					Numero = 0;
				}
				if (cont == posizione)
				{
					return Numero;
				}
			} while(fine > -1);

			return Numero;
		}
		#endregion	//------------------------------------------------------------------------

		#region Windows Designer generated Code
		
		/// <summary>
		/// Designer layout; positions and sizes set here are replaced by Ridimensiona on load, but
		/// the button Tags 1 to 10 and the Click, Load and Resize wiring are what the code above
		/// relies on.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalmeRex.DBInterface.SelArticoliVirtuale));
			this.Marchio = new System.Windows.Forms.PictureBox();
			this.Titolo = new System.Windows.Forms.Label();
			this.Icona = new System.Windows.Forms.PictureBox();
			this.LBL01 = new System.Windows.Forms.Label();
			this.LBL02 = new System.Windows.Forms.Label();
			this.Descrizione = new System.Windows.Forms.Label();
			this.Codice1 = new System.Windows.Forms.Label();
			this.Codice2 = new System.Windows.Forms.Label();
			this.Codice3 = new System.Windows.Forms.Label();
			this.Codice4 = new System.Windows.Forms.Label();
			this.Codice5 = new System.Windows.Forms.Label();
			this.Codice6 = new System.Windows.Forms.Label();
			this.Codice7 = new System.Windows.Forms.Label();
			this.Codice8 = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.LBLdesc10 = new System.Windows.Forms.Label();
			this.LBLcodice10 = new System.Windows.Forms.Label();
			this.LBLtitolo10 = new System.Windows.Forms.Label();
			this.BTN10 = new System.Windows.Forms.Button();
			this.LBLdesc9 = new System.Windows.Forms.Label();
			this.LBLcodice9 = new System.Windows.Forms.Label();
			this.LBLtitolo9 = new System.Windows.Forms.Label();
			this.BTN9 = new System.Windows.Forms.Button();
			this.BTN8 = new System.Windows.Forms.Button();
			this.BTN7 = new System.Windows.Forms.Button();
			this.BTN6 = new System.Windows.Forms.Button();
			this.BTN5 = new System.Windows.Forms.Button();
			this.BTN4 = new System.Windows.Forms.Button();
			this.BTN3 = new System.Windows.Forms.Button();
			this.BTN2 = new System.Windows.Forms.Button();
			this.BTN1 = new System.Windows.Forms.Button();
			this.LBLdesc8 = new System.Windows.Forms.Label();
			this.LBLdesc7 = new System.Windows.Forms.Label();
			this.LBLdesc6 = new System.Windows.Forms.Label();
			this.LBLdesc5 = new System.Windows.Forms.Label();
			this.LBLdesc4 = new System.Windows.Forms.Label();
			this.LBLdesc3 = new System.Windows.Forms.Label();
			this.LBLdesc2 = new System.Windows.Forms.Label();
			this.LBLdesc1 = new System.Windows.Forms.Label();
			this.LBLcodice8 = new System.Windows.Forms.Label();
			this.LBLtitolo8 = new System.Windows.Forms.Label();
			this.LBLcodice7 = new System.Windows.Forms.Label();
			this.LBLtitolo7 = new System.Windows.Forms.Label();
			this.LBLcodice6 = new System.Windows.Forms.Label();
			this.LBLtitolo6 = new System.Windows.Forms.Label();
			this.LBLcodice5 = new System.Windows.Forms.Label();
			this.LBLtitolo5 = new System.Windows.Forms.Label();
			this.LBLcodice4 = new System.Windows.Forms.Label();
			this.LBLtitolo4 = new System.Windows.Forms.Label();
			this.LBLcodice3 = new System.Windows.Forms.Label();
			this.LBLtitolo3 = new System.Windows.Forms.Label();
			this.LBLcodice2 = new System.Windows.Forms.Label();
			this.LBLtitolo2 = new System.Windows.Forms.Label();
			this.LBLcodice1 = new System.Windows.Forms.Label();
			this.LBLtitolo1 = new System.Windows.Forms.Label();
			this.Codice0 = new System.Windows.Forms.Label();
			this.Codice9 = new System.Windows.Forms.Label();
			this.Codice10 = new System.Windows.Forms.Label();
			this.Riga = new System.Windows.Forms.PictureBox();
			this.BTNconferma = new System.Windows.Forms.Button();
			this.BTNannulla = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.Marchio)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Icona)).BeginInit();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Riga)).BeginInit();
			this.SuspendLayout();
			// 
			// Marchio
			// 
			this.Marchio.BackColor = System.Drawing.Color.White;
			this.Marchio.Image = ((System.Drawing.Image)(resources.GetObject("Marchio.Image")));
			this.Marchio.Location = new System.Drawing.Point(8, 27);
			this.Marchio.Name = "Marchio";
			this.Marchio.Size = new System.Drawing.Size(196, 81);
			this.Marchio.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.Marchio.TabIndex = 0;
			this.Marchio.TabStop = false;
			// 
			// Titolo
			// 
			this.Titolo.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.Titolo.BackColor = System.Drawing.Color.White;
			this.Titolo.Cursor = System.Windows.Forms.Cursors.No;
			this.Titolo.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Titolo.ForeColor = System.Drawing.Color.FromArgb(((System.Byte)(125)), ((System.Byte)(125)), ((System.Byte)(125)));
			this.Titolo.Location = new System.Drawing.Point(208, 27);
			this.Titolo.Name = "Titolo";
			this.Titolo.Size = new System.Drawing.Size(768, 81);
			this.Titolo.TabIndex = 1;
			this.Titolo.Text = "Cilindri serie ISO 6431 STD";
			this.Titolo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Icona
			// 
			this.Icona.BackColor = System.Drawing.Color.Gray;
			this.Icona.Location = new System.Drawing.Point(8, 129);
			this.Icona.Name = "Icona";
			this.Icona.Size = new System.Drawing.Size(196, 243);
			this.Icona.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.Icona.TabIndex = 2;
			this.Icona.TabStop = false;
			// 
			// LBL01
			// 
			this.LBL01.AutoSize = true;
			this.LBL01.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBL01.Location = new System.Drawing.Point(19, 459);
			this.LBL01.Name = "LBL01";
			this.LBL01.Size = new System.Drawing.Size(119, 16);
			this.LBL01.TabIndex = 11;
			this.LBL01.Text = "Codice prodotto";
			// 
			// LBL02
			// 
			this.LBL02.AutoSize = true;
			this.LBL02.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBL02.Location = new System.Drawing.Point(48, 486);
			this.LBL02.Name = "LBL02";
			this.LBL02.Size = new System.Drawing.Size(90, 16);
			this.LBL02.TabIndex = 12;
			this.LBL02.Text = "Descrizione";
			// 
			// Descrizione
			// 
			this.Descrizione.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Descrizione.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Descrizione.Location = new System.Drawing.Point(208, 483);
			this.Descrizione.Name = "Descrizione";
			this.Descrizione.Size = new System.Drawing.Size(663, 21);
			this.Descrizione.TabIndex = 13;
			this.Descrizione.Text = "Cilindro serie ISO 6431 STD";
			// 
			// Codice1
			// 
			this.Codice1.AutoSize = true;
			this.Codice1.BackColor = System.Drawing.Color.Gray;
			this.Codice1.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice1.ForeColor = System.Drawing.Color.White;
			this.Codice1.Location = new System.Drawing.Point(333, 446);
			this.Codice1.Name = "Codice1";
			this.Codice1.Size = new System.Drawing.Size(62, 31);
			this.Codice1.TabIndex = 14;
			this.Codice1.Text = "444";
			// 
			// Codice2
			// 
			this.Codice2.AutoSize = true;
			this.Codice2.BackColor = System.Drawing.Color.Gray;
			this.Codice2.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice2.ForeColor = System.Drawing.Color.White;
			this.Codice2.Location = new System.Drawing.Point(401, 446);
			this.Codice2.Name = "Codice2";
			this.Codice2.Size = new System.Drawing.Size(62, 31);
			this.Codice2.TabIndex = 17;
			this.Codice2.Text = "444";
			// 
			// Codice3
			// 
			this.Codice3.AutoSize = true;
			this.Codice3.BackColor = System.Drawing.Color.Gray;
			this.Codice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice3.ForeColor = System.Drawing.Color.White;
			this.Codice3.Location = new System.Drawing.Point(469, 446);
			this.Codice3.Name = "Codice3";
			this.Codice3.Size = new System.Drawing.Size(62, 31);
			this.Codice3.TabIndex = 18;
			this.Codice3.Text = "444";
			// 
			// Codice4
			// 
			this.Codice4.AutoSize = true;
			this.Codice4.BackColor = System.Drawing.Color.Gray;
			this.Codice4.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice4.ForeColor = System.Drawing.Color.White;
			this.Codice4.Location = new System.Drawing.Point(537, 446);
			this.Codice4.Name = "Codice4";
			this.Codice4.Size = new System.Drawing.Size(62, 31);
			this.Codice4.TabIndex = 19;
			this.Codice4.Text = "444";
			// 
			// Codice5
			// 
			this.Codice5.AutoSize = true;
			this.Codice5.BackColor = System.Drawing.Color.Gray;
			this.Codice5.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice5.ForeColor = System.Drawing.Color.White;
			this.Codice5.Location = new System.Drawing.Point(605, 446);
			this.Codice5.Name = "Codice5";
			this.Codice5.Size = new System.Drawing.Size(62, 31);
			this.Codice5.TabIndex = 20;
			this.Codice5.Text = "444";
			// 
			// Codice6
			// 
			this.Codice6.AutoSize = true;
			this.Codice6.BackColor = System.Drawing.Color.Gray;
			this.Codice6.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice6.ForeColor = System.Drawing.Color.White;
			this.Codice6.Location = new System.Drawing.Point(673, 446);
			this.Codice6.Name = "Codice6";
			this.Codice6.Size = new System.Drawing.Size(62, 31);
			this.Codice6.TabIndex = 21;
			this.Codice6.Text = "444";
			// 
			// Codice7
			// 
			this.Codice7.AutoSize = true;
			this.Codice7.BackColor = System.Drawing.Color.Gray;
			this.Codice7.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice7.ForeColor = System.Drawing.Color.White;
			this.Codice7.Location = new System.Drawing.Point(741, 446);
			this.Codice7.Name = "Codice7";
			this.Codice7.Size = new System.Drawing.Size(62, 31);
			this.Codice7.TabIndex = 22;
			this.Codice7.Text = "444";
			// 
			// Codice8
			// 
			this.Codice8.AutoSize = true;
			this.Codice8.BackColor = System.Drawing.Color.Gray;
			this.Codice8.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice8.ForeColor = System.Drawing.Color.White;
			this.Codice8.Location = new System.Drawing.Point(809, 446);
			this.Codice8.Name = "Codice8";
			this.Codice8.Size = new System.Drawing.Size(62, 31);
			this.Codice8.TabIndex = 23;
			this.Codice8.Text = "444";
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.panel1.Controls.Add(this.LBLdesc10);
			this.panel1.Controls.Add(this.LBLcodice10);
			this.panel1.Controls.Add(this.LBLtitolo10);
			this.panel1.Controls.Add(this.BTN10);
			this.panel1.Controls.Add(this.LBLdesc9);
			this.panel1.Controls.Add(this.LBLcodice9);
			this.panel1.Controls.Add(this.LBLtitolo9);
			this.panel1.Controls.Add(this.BTN9);
			this.panel1.Controls.Add(this.BTN8);
			this.panel1.Controls.Add(this.BTN7);
			this.panel1.Controls.Add(this.BTN6);
			this.panel1.Controls.Add(this.BTN5);
			this.panel1.Controls.Add(this.BTN4);
			this.panel1.Controls.Add(this.BTN3);
			this.panel1.Controls.Add(this.BTN2);
			this.panel1.Controls.Add(this.BTN1);
			this.panel1.Controls.Add(this.LBLdesc8);
			this.panel1.Controls.Add(this.LBLdesc7);
			this.panel1.Controls.Add(this.LBLdesc6);
			this.panel1.Controls.Add(this.LBLdesc5);
			this.panel1.Controls.Add(this.LBLdesc4);
			this.panel1.Controls.Add(this.LBLdesc3);
			this.panel1.Controls.Add(this.LBLdesc2);
			this.panel1.Controls.Add(this.LBLdesc1);
			this.panel1.Controls.Add(this.LBLcodice8);
			this.panel1.Controls.Add(this.LBLtitolo8);
			this.panel1.Controls.Add(this.LBLcodice7);
			this.panel1.Controls.Add(this.LBLtitolo7);
			this.panel1.Controls.Add(this.LBLcodice6);
			this.panel1.Controls.Add(this.LBLtitolo6);
			this.panel1.Controls.Add(this.LBLcodice5);
			this.panel1.Controls.Add(this.LBLtitolo5);
			this.panel1.Controls.Add(this.LBLcodice4);
			this.panel1.Controls.Add(this.LBLtitolo4);
			this.panel1.Controls.Add(this.LBLcodice3);
			this.panel1.Controls.Add(this.LBLtitolo3);
			this.panel1.Controls.Add(this.LBLcodice2);
			this.panel1.Controls.Add(this.LBLtitolo2);
			this.panel1.Controls.Add(this.LBLcodice1);
			this.panel1.Controls.Add(this.LBLtitolo1);
			this.panel1.Location = new System.Drawing.Point(215, 111);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(811, 261);
			this.panel1.TabIndex = 32;
			// 
			// LBLdesc10
			// 
			this.LBLdesc10.BackColor = System.Drawing.Color.White;
			this.LBLdesc10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc10.Location = new System.Drawing.Point(258, 227);
			this.LBLdesc10.Name = "LBLdesc10";
			this.LBLdesc10.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc10.TabIndex = 85;
			this.LBLdesc10.Text = "label1";
			// 
			// LBLcodice10
			// 
			this.LBLcodice10.BackColor = System.Drawing.Color.White;
			this.LBLcodice10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice10.Location = new System.Drawing.Point(174, 227);
			this.LBLcodice10.Name = "LBLcodice10";
			this.LBLcodice10.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice10.TabIndex = 84;
			this.LBLcodice10.Text = "label1";
			// 
			// LBLtitolo10
			// 
			this.LBLtitolo10.BackColor = System.Drawing.Color.White;
			this.LBLtitolo10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo10.Location = new System.Drawing.Point(2, 227);
			this.LBLtitolo10.Name = "LBLtitolo10";
			this.LBLtitolo10.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo10.TabIndex = 83;
			this.LBLtitolo10.Tag = "10";
			this.LBLtitolo10.Text = "label1";
			// 
			// BTN10
			// 
			this.BTN10.Location = new System.Drawing.Point(137, 227);
			this.BTN10.Name = "BTN10";
			this.BTN10.Size = new System.Drawing.Size(31, 23);
			this.BTN10.TabIndex = 82;
			this.BTN10.Tag = "10";
			this.BTN10.UseVisualStyleBackColor = true;
			this.BTN10.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// LBLdesc9
			// 
			this.LBLdesc9.BackColor = System.Drawing.Color.White;
			this.LBLdesc9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc9.Location = new System.Drawing.Point(258, 203);
			this.LBLdesc9.Name = "LBLdesc9";
			this.LBLdesc9.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc9.TabIndex = 81;
			this.LBLdesc9.Text = "label1";
			// 
			// LBLcodice9
			// 
			this.LBLcodice9.BackColor = System.Drawing.Color.White;
			this.LBLcodice9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice9.Location = new System.Drawing.Point(174, 203);
			this.LBLcodice9.Name = "LBLcodice9";
			this.LBLcodice9.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice9.TabIndex = 80;
			this.LBLcodice9.Text = "label1";
			// 
			// LBLtitolo9
			// 
			this.LBLtitolo9.BackColor = System.Drawing.Color.White;
			this.LBLtitolo9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo9.Location = new System.Drawing.Point(2, 203);
			this.LBLtitolo9.Name = "LBLtitolo9";
			this.LBLtitolo9.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo9.TabIndex = 79;
			this.LBLtitolo9.Tag = "9";
			this.LBLtitolo9.Text = "label1";
			// 
			// BTN9
			// 
			this.BTN9.Location = new System.Drawing.Point(137, 203);
			this.BTN9.Name = "BTN9";
			this.BTN9.Size = new System.Drawing.Size(31, 23);
			this.BTN9.TabIndex = 78;
			this.BTN9.Tag = "9";
			this.BTN9.UseVisualStyleBackColor = true;
			this.BTN9.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// BTN8
			// 
			this.BTN8.Location = new System.Drawing.Point(137, 178);
			this.BTN8.Name = "BTN8";
			this.BTN8.Size = new System.Drawing.Size(31, 23);
			this.BTN8.TabIndex = 77;
			this.BTN8.Tag = "8";
			this.BTN8.UseVisualStyleBackColor = true;
			this.BTN8.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// BTN7
			// 
			this.BTN7.Location = new System.Drawing.Point(137, 153);
			this.BTN7.Name = "BTN7";
			this.BTN7.Size = new System.Drawing.Size(31, 23);
			this.BTN7.TabIndex = 76;
			this.BTN7.Tag = "7";
			this.BTN7.UseVisualStyleBackColor = true;
			this.BTN7.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// BTN6
			// 
			this.BTN6.Location = new System.Drawing.Point(137, 128);
			this.BTN6.Name = "BTN6";
			this.BTN6.Size = new System.Drawing.Size(31, 23);
			this.BTN6.TabIndex = 75;
			this.BTN6.Tag = "6";
			this.BTN6.UseVisualStyleBackColor = true;
			this.BTN6.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// BTN5
			// 
			this.BTN5.Location = new System.Drawing.Point(137, 103);
			this.BTN5.Name = "BTN5";
			this.BTN5.Size = new System.Drawing.Size(31, 23);
			this.BTN5.TabIndex = 74;
			this.BTN5.Tag = "5";
			this.BTN5.UseVisualStyleBackColor = true;
			this.BTN5.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// BTN4
			// 
			this.BTN4.Location = new System.Drawing.Point(137, 78);
			this.BTN4.Name = "BTN4";
			this.BTN4.Size = new System.Drawing.Size(31, 23);
			this.BTN4.TabIndex = 73;
			this.BTN4.Tag = "4";
			this.BTN4.UseVisualStyleBackColor = true;
			this.BTN4.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// BTN3
			// 
			this.BTN3.Location = new System.Drawing.Point(137, 53);
			this.BTN3.Name = "BTN3";
			this.BTN3.Size = new System.Drawing.Size(31, 23);
			this.BTN3.TabIndex = 72;
			this.BTN3.Tag = "3";
			this.BTN3.UseVisualStyleBackColor = true;
			this.BTN3.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// BTN2
			// 
			this.BTN2.Location = new System.Drawing.Point(137, 28);
			this.BTN2.Name = "BTN2";
			this.BTN2.Size = new System.Drawing.Size(31, 23);
			this.BTN2.TabIndex = 71;
			this.BTN2.Tag = "2";
			this.BTN2.UseVisualStyleBackColor = true;
			this.BTN2.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// BTN1
			// 
			this.BTN1.Location = new System.Drawing.Point(137, 3);
			this.BTN1.Name = "BTN1";
			this.BTN1.Size = new System.Drawing.Size(31, 23);
			this.BTN1.TabIndex = 70;
			this.BTN1.Tag = "1";
			this.BTN1.UseVisualStyleBackColor = true;
			this.BTN1.Click += new System.EventHandler(this.Bottone_Click);
			// 
			// LBLdesc8
			// 
			this.LBLdesc8.BackColor = System.Drawing.Color.White;
			this.LBLdesc8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc8.Location = new System.Drawing.Point(258, 178);
			this.LBLdesc8.Name = "LBLdesc8";
			this.LBLdesc8.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc8.TabIndex = 69;
			this.LBLdesc8.Text = "label1";
			// 
			// LBLdesc7
			// 
			this.LBLdesc7.BackColor = System.Drawing.Color.White;
			this.LBLdesc7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc7.Location = new System.Drawing.Point(258, 153);
			this.LBLdesc7.Name = "LBLdesc7";
			this.LBLdesc7.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc7.TabIndex = 68;
			this.LBLdesc7.Text = "label1";
			// 
			// LBLdesc6
			// 
			this.LBLdesc6.BackColor = System.Drawing.Color.White;
			this.LBLdesc6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc6.Location = new System.Drawing.Point(258, 128);
			this.LBLdesc6.Name = "LBLdesc6";
			this.LBLdesc6.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc6.TabIndex = 67;
			this.LBLdesc6.Text = "label1";
			// 
			// LBLdesc5
			// 
			this.LBLdesc5.BackColor = System.Drawing.Color.White;
			this.LBLdesc5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc5.Location = new System.Drawing.Point(258, 103);
			this.LBLdesc5.Name = "LBLdesc5";
			this.LBLdesc5.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc5.TabIndex = 66;
			this.LBLdesc5.Text = "label1";
			// 
			// LBLdesc4
			// 
			this.LBLdesc4.BackColor = System.Drawing.Color.White;
			this.LBLdesc4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc4.Location = new System.Drawing.Point(258, 78);
			this.LBLdesc4.Name = "LBLdesc4";
			this.LBLdesc4.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc4.TabIndex = 65;
			this.LBLdesc4.Text = "label1";
			// 
			// LBLdesc3
			// 
			this.LBLdesc3.BackColor = System.Drawing.Color.White;
			this.LBLdesc3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc3.Location = new System.Drawing.Point(258, 53);
			this.LBLdesc3.Name = "LBLdesc3";
			this.LBLdesc3.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc3.TabIndex = 64;
			this.LBLdesc3.Text = "label1";
			// 
			// LBLdesc2
			// 
			this.LBLdesc2.BackColor = System.Drawing.Color.White;
			this.LBLdesc2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc2.Location = new System.Drawing.Point(258, 28);
			this.LBLdesc2.Name = "LBLdesc2";
			this.LBLdesc2.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc2.TabIndex = 63;
			this.LBLdesc2.Text = "label1";
			// 
			// LBLdesc1
			// 
			this.LBLdesc1.BackColor = System.Drawing.Color.White;
			this.LBLdesc1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLdesc1.Location = new System.Drawing.Point(258, 3);
			this.LBLdesc1.Name = "LBLdesc1";
			this.LBLdesc1.Size = new System.Drawing.Size(548, 23);
			this.LBLdesc1.TabIndex = 62;
			this.LBLdesc1.Text = "label1";
			// 
			// LBLcodice8
			// 
			this.LBLcodice8.BackColor = System.Drawing.Color.White;
			this.LBLcodice8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice8.Location = new System.Drawing.Point(174, 178);
			this.LBLcodice8.Name = "LBLcodice8";
			this.LBLcodice8.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice8.TabIndex = 61;
			this.LBLcodice8.Text = "label1";
			// 
			// LBLtitolo8
			// 
			this.LBLtitolo8.BackColor = System.Drawing.Color.White;
			this.LBLtitolo8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo8.Location = new System.Drawing.Point(2, 178);
			this.LBLtitolo8.Name = "LBLtitolo8";
			this.LBLtitolo8.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo8.TabIndex = 60;
			this.LBLtitolo8.Tag = "8";
			this.LBLtitolo8.Text = "label1";
			// 
			// LBLcodice7
			// 
			this.LBLcodice7.BackColor = System.Drawing.Color.White;
			this.LBLcodice7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice7.Location = new System.Drawing.Point(174, 153);
			this.LBLcodice7.Name = "LBLcodice7";
			this.LBLcodice7.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice7.TabIndex = 58;
			this.LBLcodice7.Text = "label1";
			// 
			// LBLtitolo7
			// 
			this.LBLtitolo7.BackColor = System.Drawing.Color.White;
			this.LBLtitolo7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo7.Location = new System.Drawing.Point(2, 153);
			this.LBLtitolo7.Name = "LBLtitolo7";
			this.LBLtitolo7.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo7.TabIndex = 57;
			this.LBLtitolo7.Tag = "7";
			this.LBLtitolo7.Text = "label1";
			// 
			// LBLcodice6
			// 
			this.LBLcodice6.BackColor = System.Drawing.Color.White;
			this.LBLcodice6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice6.Location = new System.Drawing.Point(174, 128);
			this.LBLcodice6.Name = "LBLcodice6";
			this.LBLcodice6.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice6.TabIndex = 55;
			this.LBLcodice6.Text = "label1";
			// 
			// LBLtitolo6
			// 
			this.LBLtitolo6.BackColor = System.Drawing.Color.White;
			this.LBLtitolo6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo6.Location = new System.Drawing.Point(2, 128);
			this.LBLtitolo6.Name = "LBLtitolo6";
			this.LBLtitolo6.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo6.TabIndex = 54;
			this.LBLtitolo6.Tag = "6";
			this.LBLtitolo6.Text = "label1";
			// 
			// LBLcodice5
			// 
			this.LBLcodice5.BackColor = System.Drawing.Color.White;
			this.LBLcodice5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice5.Location = new System.Drawing.Point(174, 103);
			this.LBLcodice5.Name = "LBLcodice5";
			this.LBLcodice5.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice5.TabIndex = 52;
			this.LBLcodice5.Text = "label1";
			// 
			// LBLtitolo5
			// 
			this.LBLtitolo5.BackColor = System.Drawing.Color.White;
			this.LBLtitolo5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo5.Location = new System.Drawing.Point(2, 103);
			this.LBLtitolo5.Name = "LBLtitolo5";
			this.LBLtitolo5.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo5.TabIndex = 51;
			this.LBLtitolo5.Tag = "5";
			this.LBLtitolo5.Text = "label1";
			// 
			// LBLcodice4
			// 
			this.LBLcodice4.BackColor = System.Drawing.Color.White;
			this.LBLcodice4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice4.Location = new System.Drawing.Point(174, 78);
			this.LBLcodice4.Name = "LBLcodice4";
			this.LBLcodice4.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice4.TabIndex = 49;
			this.LBLcodice4.Text = "label1";
			// 
			// LBLtitolo4
			// 
			this.LBLtitolo4.BackColor = System.Drawing.Color.White;
			this.LBLtitolo4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo4.Location = new System.Drawing.Point(2, 78);
			this.LBLtitolo4.Name = "LBLtitolo4";
			this.LBLtitolo4.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo4.TabIndex = 48;
			this.LBLtitolo4.Tag = "4";
			this.LBLtitolo4.Text = "label1";
			// 
			// LBLcodice3
			// 
			this.LBLcodice3.BackColor = System.Drawing.Color.White;
			this.LBLcodice3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice3.Location = new System.Drawing.Point(174, 53);
			this.LBLcodice3.Name = "LBLcodice3";
			this.LBLcodice3.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice3.TabIndex = 46;
			this.LBLcodice3.Text = "label1";
			// 
			// LBLtitolo3
			// 
			this.LBLtitolo3.BackColor = System.Drawing.Color.White;
			this.LBLtitolo3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo3.Location = new System.Drawing.Point(2, 53);
			this.LBLtitolo3.Name = "LBLtitolo3";
			this.LBLtitolo3.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo3.TabIndex = 45;
			this.LBLtitolo3.Tag = "3";
			this.LBLtitolo3.Text = "label1";
			// 
			// LBLcodice2
			// 
			this.LBLcodice2.BackColor = System.Drawing.Color.White;
			this.LBLcodice2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice2.Location = new System.Drawing.Point(174, 28);
			this.LBLcodice2.Name = "LBLcodice2";
			this.LBLcodice2.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice2.TabIndex = 43;
			this.LBLcodice2.Text = "label1";
			// 
			// LBLtitolo2
			// 
			this.LBLtitolo2.BackColor = System.Drawing.Color.White;
			this.LBLtitolo2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo2.Location = new System.Drawing.Point(2, 28);
			this.LBLtitolo2.Name = "LBLtitolo2";
			this.LBLtitolo2.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo2.TabIndex = 42;
			this.LBLtitolo2.Tag = "2";
			this.LBLtitolo2.Text = "label1";
			// 
			// LBLcodice1
			// 
			this.LBLcodice1.BackColor = System.Drawing.Color.White;
			this.LBLcodice1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLcodice1.Location = new System.Drawing.Point(174, 3);
			this.LBLcodice1.Name = "LBLcodice1";
			this.LBLcodice1.Size = new System.Drawing.Size(78, 23);
			this.LBLcodice1.TabIndex = 40;
			this.LBLcodice1.Text = "label1";
			// 
			// LBLtitolo1
			// 
			this.LBLtitolo1.BackColor = System.Drawing.Color.White;
			this.LBLtitolo1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.LBLtitolo1.Location = new System.Drawing.Point(2, 3);
			this.LBLtitolo1.Name = "LBLtitolo1";
			this.LBLtitolo1.Size = new System.Drawing.Size(134, 23);
			this.LBLtitolo1.TabIndex = 32;
			this.LBLtitolo1.Tag = "1";
			this.LBLtitolo1.Text = "label1";
			// 
			// Codice0
			// 
			this.Codice0.AutoSize = true;
			this.Codice0.BackColor = System.Drawing.Color.Gray;
			this.Codice0.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice0.ForeColor = System.Drawing.Color.White;
			this.Codice0.Location = new System.Drawing.Point(211, 446);
			this.Codice0.Name = "Codice0";
			this.Codice0.Size = new System.Drawing.Size(62, 31);
			this.Codice0.TabIndex = 33;
			this.Codice0.Text = "444";
			// 
			// Codice9
			// 
			this.Codice9.AutoSize = true;
			this.Codice9.BackColor = System.Drawing.Color.Gray;
			this.Codice9.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice9.ForeColor = System.Drawing.Color.White;
			this.Codice9.Location = new System.Drawing.Point(877, 446);
			this.Codice9.Name = "Codice9";
			this.Codice9.Size = new System.Drawing.Size(62, 31);
			this.Codice9.TabIndex = 35;
			this.Codice9.Text = "444";
			// 
			// Codice10
			// 
			this.Codice10.AutoSize = true;
			this.Codice10.BackColor = System.Drawing.Color.Gray;
			this.Codice10.Font = new System.Drawing.Font("Microsoft Sans Serif", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Codice10.ForeColor = System.Drawing.Color.White;
			this.Codice10.Location = new System.Drawing.Point(945, 446);
			this.Codice10.Name = "Codice10";
			this.Codice10.Size = new System.Drawing.Size(62, 31);
			this.Codice10.TabIndex = 36;
			this.Codice10.Text = "444";
			// 
			// Riga
			// 
			this.Riga.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(224)), ((System.Byte)(224)), ((System.Byte)(224)));
			this.Riga.Location = new System.Drawing.Point(8, 378);
			this.Riga.Name = "Riga";
			this.Riga.Size = new System.Drawing.Size(1018, 35);
			this.Riga.TabIndex = 39;
			this.Riga.TabStop = false;
			// 
			// BTNconferma
			// 
			this.BTNconferma.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BTNconferma.Location = new System.Drawing.Point(936, 386);
			this.BTNconferma.Name = "BTNconferma";
			this.BTNconferma.Size = new System.Drawing.Size(85, 27);
			this.BTNconferma.TabIndex = 41;
			this.BTNconferma.Text = "Conferma";
			this.BTNconferma.UseVisualStyleBackColor = true;
			this.BTNconferma.Click += new System.EventHandler(this.Conferma_Click);
			// 
			// BTNannulla
			// 
			this.BTNannulla.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.BTNannulla.Location = new System.Drawing.Point(845, 386);
			this.BTNannulla.Name = "BTNannulla";
			this.BTNannulla.Size = new System.Drawing.Size(85, 27);
			this.BTNannulla.TabIndex = 42;
			this.BTNannulla.Text = "Annulla";
			this.BTNannulla.UseVisualStyleBackColor = true;
			this.BTNannulla.Click += new System.EventHandler(this.Annulla_Click);
			// 
			// SelArticoliVirtuale
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1028, 624);
			this.Controls.Add(this.BTNannulla);
			this.Controls.Add(this.BTNconferma);
			this.Controls.Add(this.Riga);
			this.Controls.Add(this.Codice10);
			this.Controls.Add(this.Codice9);
			this.Controls.Add(this.Codice0);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.Codice8);
			this.Controls.Add(this.Codice7);
			this.Controls.Add(this.Codice6);
			this.Controls.Add(this.Codice5);
			this.Controls.Add(this.Codice4);
			this.Controls.Add(this.Codice3);
			this.Controls.Add(this.Codice2);
			this.Controls.Add(this.Codice1);
			this.Controls.Add(this.Descrizione);
			this.Controls.Add(this.LBL02);
			this.Controls.Add(this.LBL01);
			this.Controls.Add(this.Icona);
			this.Controls.Add(this.Titolo);
			this.Controls.Add(this.Marchio);
			this.Name = "SelArticoliVirtuale";
			this.Text = "SelArticoliVirtuale";
			this.Load += new System.EventHandler(this.SelArticoliVirtuale_Load);
			this.Resize += new System.EventHandler(this.SelArticoliVirtuale_Resize);
			((System.ComponentModel.ISupportInitialize)(this.Marchio)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Icona)).EndInit();
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Riga)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
