/*
 * Shows a dialog for one symbol file. It lists the database items linked to that symbol in up to
 * three grids, shows a preview of the symbol, and on confirmation writes the chosen item into the
 * shared Config's ART record. The constructor normalises the path, fills the settings and creates
 * the SQLite access object. Load then opens the database, fills the grids through FillArt and
 * draws the preview. Ridimensiona stacks whichever grids are visible. Conferma or Annulla set the
 * result, close the database and close the form, and callers then read the result through
 * Prodotto.
 */
#region Using directives

using CalmeRex.Classes.Symbol;
using SelvaTec.XmlEngine;
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CalmeRex.Classes;

#endregion

namespace CalmeRex.DBInterface
{
	/// <summary>
	/// Description of SelArticoliSimbolo.
	/// </summary>
	public class SelArticoliSimbolo : Form
	{
        #region enum
        /// <summary>
        /// Tells Conferma which grid to read: Articles is Grid, Configurables is GridCil and
        /// Composites is GridVal.
        /// </summary>
        private enum GridType
        {
            /// <summary>
            /// Tipologia della Grid non valida
            /// </summary>
          NotValid = 0,
          /// <summary>
          /// Griglia Articoli
          /// </summary>
          Articles = 1,
          /// <summary>
          /// Griglia Articoli Configurabili
          /// </summary>
          Configurables = 2,
          /// <summary>
          /// Griglia Composite
          /// </summary>
          Composites = 3
        }

        #endregion
		#region Private fields

        /// <summary>
        /// Opened in the Load handler and closed by Annulla and Conferma; FillArt and every lookup
        /// in Conferma run through it while it is open.
        /// </summary>
        private DBCalrevan db;
        /// <summary>
        /// Its GENERALE section holds the language, path and database settings filled by
        /// InitializeMessageText, and its ART section carries the result that Prodotto exposes.
        /// </summary>
        private Config dato;

		private XmlEngine Mess = new XmlEngine();
		
		/// <summary>
		/// Header texts for the code and description columns, read from the language resources and
		/// applied by SetColumns.
		/// </summary>
		private string[] colonna = new string[2];

		/// <summary>
		/// Row counts set by FillArt; they decide which grids are visible and whether the Conferma
		/// menu confirms or cancels.
		/// </summary>
		public int iNumberArticles = 0;
        public int iNumberConfigurables = 0;
        public int iNumberComposites = 0;

        /// <summary>
        /// gestione del rilascio del collegamento tra i simboli in ingresso/uscita
        /// </summary>
        public bool MoveLine = false;

        /// <summary>
        /// True when the symbol's file name equals that of ProgramHub.FileSimboloNoComponent; it
        /// switches the article query, the lookup in Conferma and the preview method.
        /// </summary>
        private bool bCompNoSym;

        private System.ComponentModel.IContainer components;

	    #endregion
		#region Properties

		/// <summary>
		/// Confidurazioni sui testi
		/// </summary>
		public String Lingua = "";
	    /// <summary>
	    /// Passed by ref to the database queries, which can write into them; sqlART, sqlCIL and
	    /// sqlVAL go to the article, configurable and composite queries.
	    /// </summary>
	    public string sqlART = "";
	    public string sqlCIL = "";
	    public string sqlCILF = "";
	    public string sqlVAL = "";
	    public string pathSimbolo;
	    public FileInfo fiSimbolo;
	    public String simbolo = "";
        /// <summary>
        /// Valid only after the form closes: ID 0 after Annulla or a failed lookup, otherwise the
        /// item chosen in Conferma.
        /// </summary>
        public Articoli Prodotto => dato.ART;

	    #endregion
		#region Constructor

		public SelArticoliSimbolo(string SYMBOLname) {
			SYMBOLname = SYMBOLname.Replace("file:///", "").Replace(@"/", @"\");
            
            dato = new Config();
            InitializeComponent();
            // If the path has no backslash, LastIndexOf returns -1 and Substring(0) compares the
            // whole string.
            this.simbolo = SYMBOLname;
            // A symbol whose file name is that of the no-component file switches both the article
            // query and the preview to the variant that uses the selected row's text.
            if (simbolo.Substring(simbolo.LastIndexOf("\\") + 1).Equals(ProgramHub.FileSimboloNoComponent.Substring(ProgramHub.FileSimboloNoComponent.LastIndexOf("\\") + 1))) bCompNoSym = true;
			
			// This Config replaces the one created above. InitializeMessageText then fills its
			// GENERALE.Path, which the SQLite object below is built on, so these steps must keep
			// this order.
			dato = new Config();

			//Initialize Resource Messages
			//---------------------------
	
			InitializeMessageText();


			// Database variable creation
			//----------------------------
            db = new DBCalrevanSQLite(dato.GENERALE.Path);
		}

        #endregion
        #region Methods

		/// <summary>
		/// Window geometry comes from the common data items. The database is opened before FillArt
		/// because all three grid queries need it.
		/// </summary>
		void SelArticoliSimbolo_Load(object sender, EventArgs e) {
			Top = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Top:name"));
			Left = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Left:name"));
			Width = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Width:name"));
			Height = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.H1:name"));
			db.Open();
			//Seleziono la connesione con il database degli articoli
			TXTcerca.Text = "";
			FillArt("");

			// Lays out the grids once their visibility is known; FillArt already did this, and the
			// call is repeated before the preview is drawn.
			SelArticoliSimbolo_Resize(null, null);
			string fileName = simbolo.Substring(simbolo.LastIndexOf("\\") + 1);
			LBLsimbolo.Text = fileName;
			// The no-component symbol is drawn with the selected article's text; any other symbol
			// is drawn as stored in its file.
			if (!bCompNoSym) LoadSimbolo(simbolo);
			else LoadSimboloNoImgComp();
			Ridimensiona();

		}

        private void SelArticoliSimbolo_Resize(object sender, EventArgs e) {
			Ridimensiona();
		}

        /// <summary>
        /// Sets the form captions and the GENERALE settings. For example, Path becomes the
        /// executable folder plus "Database" and a trailing separator, such as "...\Database\".
        /// </summary>
        private void InitializeMessageText() {
			// Resource caption messages
            Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.Caption:name");
			//Generale che legge il path, la lingua ed il database 
			dato.GENERALE.Lingua = ProgramHub.LanguageItem("DBInterface.Generale.SiglaLingua:name");
            dato.GENERALE.Path = System.IO.Path.Combine(CalmeRex.Classes.ProgramHub.PathEseguibile, "Database") + System.IO.Path.DirectorySeparatorChar;
            dato.GENERALE.Database = ProgramHub.CommonDataItem("DBInterface.DataBase:name");
            dato.GENERALE.PathIco = ProgramHub.CommonDataItem("DBInterface.PathIco:name");
			//-----------------------
			//Bottoni sul form-------
			BTNcerca.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.BTNcerca:name");
			LBLcerca.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.LBLcerca:name");
			MENUannulla.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.MenuAnnulla:name");
			MENUconferma.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.MenuConferma:name");
			//-----------------------
			//Box del form
			//-----------------------
			Frame.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.Frame:name");
			//-----------------------
			//Griglia dei risultati
			//-----------------------
			colonna[0] = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.GridCodice:name");
			colonna[1] = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.GridDescrizione:name");
			LabCil.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.Titolo2:name");
			LabVal.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.Titolo3:name");
			LABnessuno.Text = ProgramHub.LanguageItem("DBInterface.SelArticoliSimbolo.Nessuno:name");
			//-----------------------
			Lingua = dato.GENERALE.Lingua;
		}

        /// <summary>
        /// Keeps a 200-pixel symbol frame on the left and splits the height below the menu evenly
        /// among the visible grids. Example: with a 24-pixel menu at the top, htop is 28; with a
        /// 568-pixel client area and two grids, y is 270. Grid then starts at 52 with height 242,
        /// and LabCil starts at 298.
        /// </summary>
        private void Ridimensiona() {
			int htop = Menu01.Top + Menu01.Height + 4;
			int w = this.ClientSize.Width;
			int h = this.ClientSize.Height;
			int T = 0;
			int c = 0;
			int y = h - htop;

			Frame.Bounds = new Rectangle(4, htop, 200, h - (htop + 4));
			LBLsimbolo.Bounds = new Rectangle(4, 16, this.Frame.ClientSize.Width - 8, 74);
			Simbolo.Bounds = new Rectangle(10, 90, 180, 180);

			LABnessuno.Top = htop;
			LABnessuno.Width = w - 214; ;
			LABnessuno.Left = 208;
			LABnessuno.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			if (Grid.Visible) c += 1;
			if (GridCil.Visible) c += 1;
			if (GridVal.Visible) c += 1;
			// When no grid is shown, the label telling the user that nothing was found takes their
			// place; clicking it cancels.
			if (c < 1) LABnessuno.Visible = true;
			else LABnessuno.Visible = false;
	

            // The height is divided only when at least one grid is visible, so c is never zero
            // here.
            if (c > 0) {
				y = y / c;
				T = htop;

				if (Grid.Visible) {
					LBLcerca.Left = 208;
					LBLcerca.Top = T;
					BTNcerca.Bounds = new Rectangle(w - 66, T, 60, 22);
					TXTcerca.Bounds = new Rectangle(LBLcerca.Right + 2, T, BTNcerca.Left - LBLcerca.Right - 8, 22);
					Grid.Bounds = new Rectangle(208, T + 24, w - 214, y - 28);
					T = T + y;
				}
				if (GridCil.Visible) {
					LabCil.Bounds = new Rectangle(208, T, w - 214, 22);
					GridCil.Bounds = new Rectangle(208, T + 22, w - 214, y - 28);
					T = T + y;
				}
				if (GridVal.Visible) {
					LabVal.Bounds = new Rectangle(208, T, w - 214, 22);
					GridVal.Bounds = new Rectangle(208, T + 22, w - 214, y - 28);
				}
			}
			// Column widths come from each grid's ClientSize, so they are set after the bounds.
			SetColumns();
		}

        /// <summary>
        /// Renders the symbol XML into a bitmap the size of the picture box. If the file is
        /// missing, the previous image stays.
        /// </summary>
        private void LoadSimbolo(string NomeFileSimbolo) {
			// Setup the serialization engine
			XmlEngine sim = new XmlEngine();

			if (File.Exists(NomeFileSimbolo)) {
				sim.LoadDocument(NomeFileSimbolo);
				Bitmap b = new Bitmap(Simbolo.Width, Simbolo.Height);
				Simbolo s = new Simbolo(sim);

				using (Graphics g = Graphics.FromImage(b)) {
					s.DrawToGraphics(g, b.Size, Point.Empty);
				}
				Simbolo.Image = b;
			}
		}

        /// <summary>
        /// Scales the array in place, truncating toward zero; (10,15) scaled by 0.5 becomes (5,7).
        /// </summary>
        private void ScalaPunti(Point[] _pts, float _rapporto) {
			for (int index = 0; index < _pts.Length; index++)
			{
				_pts[index].X = (int)(_pts[index].X * _rapporto);
				_pts[index].Y = (int)(_pts[index].Y * _rapporto);
			}
		}

        private void MENU_Annulla_click(object sender, EventArgs e) {
			Annulla();
		}

        /// <summary>
        /// Confirms the grid that holds the focus. Grid also needs rows, because it stays visible
        /// with an empty result after a search. With no rows in any grid this acts as cancel, and
        /// if no grid has focus nothing happens.
        /// </summary>
        private void MENU_conferma_Click(object sender, EventArgs e) {
			if (iNumberArticles + iNumberConfigurables + iNumberComposites > 0) {
				if (Grid.ContainsFocus && iNumberArticles > 0) Conferma(GridType.Articles);
				if (GridCil.ContainsFocus) Conferma(GridType.Configurables);
                if (GridVal.ContainsFocus) Conferma(GridType.Composites);
			} else {
				Annulla();
			}
		}
        
        /// <summary>
        /// Only the no-component preview depends on the selected row, so only that preview is
        /// redrawn.
        /// </summary>
        private void Grid_SelectionChanged(object sender, EventArgs e) {

			if ( bCompNoSym) LoadSimboloNoImgComp();

		}

		/// <summary>
		/// Loads the symbol XML and puts cell 1 of the selected row (the code column) into the
		/// "item_1.testo:value" entry before drawing. With no selection, the text stored in the
		/// file is used.
		/// </summary>
		void LoadSimboloNoImgComp() {

			if (File.Exists(simbolo)) {
				XmlEngine sim = new XmlEngine();
				sim.LoadDocument(simbolo);
				if (Grid.SelectedRows != null && Grid.SelectedRows.Count > 0) {
					sim.Set("item_1.testo:value", Grid.SelectedRows[0].Cells[1].Value);
				}
				GeneraThumbnail(sim);
			}
		}

		/// <summary>
		/// Crea il bitmap da associare alla picturebox
		/// </summary>
		/// <param name="xengine">xmlengine utilizzato per inizializzare il simbolo</param>
		private void GeneraThumbnail(XmlEngine xengine) {
			// 180 by 180 matches the bounds Ridimensiona gives the picture box.
			Bitmap b = new Bitmap(180, 180);
			Simbolo s = new Simbolo(xengine);

			using (Graphics g = Graphics.FromImage(b)) {
				s.DrawToGraphics(g, b.Size, Point.Empty);
			}
			Simbolo.Image = b;
		}

        /// <summary>
        /// Refills the grids; only the article query uses the text as a filter.
        /// </summary>
        private void BTNcerca_Click_1(object sender, EventArgs e) {
			FillArt(TXTcerca.Text);
		}

        /// <summary>
        /// A double click confirms the clicked grid's current selection without the focus checks
        /// done by the menu.
        /// </summary>
        private void Grid_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			Conferma(GridType.Articles);
		}

        private void GridCil_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			Conferma(GridType.Configurables);
		}

        private void GridVal_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			Conferma(GridType.Composites);
		}

		/// <summary>
		/// Compila le griglie dalle query sulla base dati
		/// </summary>
		/// <param name="Filtro">
		/// indica l'eventuale codice articolo da filtrate
		/// </param>
		private void FillArt(string Filtro) {
			// The counts are reset first, so a query that returns null leaves its count at zero
			// while the grid keeps its old data source. The article query depends on whether this
			// is the no-component symbol; the other two queries ignore Filtro.
			string _symbolFileName = simbolo.Substring(simbolo.LastIndexOf("\\") + 1);
			iNumberArticles = 0;
			iNumberComposites = 0;
			iNumberConfigurables = 0;
			DataTable tempTable = null;

			if (!_symbolFileName.Equals(ProgramHub.FileSimboloNoComponent.Substring(ProgramHub.FileSimboloNoComponent.LastIndexOf("\\") + 1)))
            {
                //articolo con simbolo - recupero la query
                tempTable = db.GetArticlesWithSymbolFromSymbolFile(Lingua, _symbolFileName, Filtro, ref sqlART);
            }
			else
			{
                //articolo senza simbolo
                tempTable = db.GetArticlesWithVirtualSymbol(Lingua, Filtro, _symbolFileName, ref sqlART);
            }

            if (tempTable != null)
            {
                Grid.DataSource = tempTable;
                Grid.Refresh();
                iNumberArticles = Grid.Rows.Count; //preleviamo il numero di righe della grid
            }

            tempTable = db.GetArticlesConfigurablesAndSeriesFromSymbolFile(Lingua, _symbolFileName, ref sqlCIL);
            if (tempTable != null)
            {
                GridCil.DataSource = tempTable;
                GridCil.Refresh();
                iNumberConfigurables = GridCil.Rows.Count; //preleviamo il numero di righe della grid
            }

            tempTable = db.GetArticlesCompositesFromSymbolFile(Lingua, _symbolFileName, ref sqlVAL);
            if (tempTable != null)
            {
                GridVal.DataSource = tempTable;
                GridVal.Refresh();
                iNumberComposites = GridVal.Rows.Count; //preleviamo il numero di righe della grid
            }

            // Grid and the search controls stay visible whenever a filter was typed, even with no
            // rows, so the user can change the search.
            Grid.Visible = (iNumberArticles > 0 || Filtro != "");
			LBLcerca.Visible = Grid.Visible;
			TXTcerca.Visible = Grid.Visible;
			BTNcerca.Visible = Grid.Visible;
			GridCil.Visible = (iNumberConfigurables > 0);
			LabCil.Visible = (iNumberConfigurables > 0);
			GridVal.Visible = (iNumberComposites > 0);
			LabVal.Visible = (iNumberComposites > 0);
            SelArticoliSimbolo_Resize(null, null);
            Cursor.Current = Cursors.Default;
		}

        /// <summary>
        /// Clears ID, Icona and Simb_name so the caller sees an empty result, then closes the
        /// database before the form.
        /// </summary>
        private void Annulla() {

			dato.ART.ID = 0;
			dato.ART.Icona = "";
			dato.ART.Simb_name = "";
			db.Close();
			Close();
		}

        /// <summary>
        /// Each case needs a selected row, because SelectedRows[0] is read. Column 0 holds the item
        /// id, which SetColumns hides. Articles and Composites close the form at the end of this
        /// method; Configurables closes or cancels inside its own case.
        /// </summary>
        private void Conferma(GridType ng) {
			int _RiquadroSel = 0;
			int _ID = 0;
			dato.ART.ID = 0;
			switch (ng) {
				case GridType.Articles:
					dato.ART.ID = 0;
                    dato.ART.tipo = 0;
                    
					_RiquadroSel = Grid.SelectedRows[0].Index;
					_ID = Convert.ToInt32(Grid.Rows[_RiquadroSel].Cells[0].Value);
					if (_ID > 0) {
						DBCalrevan.Symbol2Item symbol2ItemData;
                        // The no-component symbol looks the article up without requiring a symbol
                        // and marks its Icona with that symbol's file.
                        if ( !bCompNoSym ) symbol2ItemData = db.GetArticleWithSymbolFromIDArticle(Lingua, _ID);
						else symbol2ItemData = db.GetArticleFromIDArticle(Lingua, _ID);

						if (symbol2ItemData.hasRows) {
							dato.ART.tipo = 0;
							dato.ART.ID = _ID;
							dato.ART.Codice = symbol2ItemData.Codice;
							dato.ART.Descrizione = symbol2ItemData.Descrizione;
							dato.ART.Produttore = "CALTADOR";
							dato.ART.Quantita = "1";
							dato.ART.Icona = "";
							if ( bCompNoSym ) dato.ART.Icona = ProgramHub.FileSimboloNoComponent;                   
						}
					}
					break;

				case GridType.Configurables:
					_RiquadroSel = GridCil.SelectedRows[0].Index;
					int id_fam;
					// The series id is kept as a string; an empty value leaves ID 0 and the form
					// open.
					string id_ser = GridCil.Rows[_RiquadroSel].Cells[0].Value.ToString();
					dato.ART.tipo = 1;
					dato.ART.ID = 0;
					if (!String.IsNullOrEmpty(id_ser)) {
						dato.ART.tipo = 1;
						dato.ART.ID = 1;
						//si recupera il product code a partire dall'id della serie
						id_fam = db.GetFamilyIDFromSeriesID(id_ser);
						dato.GENERALE.IDfamiglia = id_fam;
						dato.GENERALE.ProductCode = db.GetProductCodeFromFamilyID(id_fam);

						// Lancia la serializzazione con le impostazioni CNF (Configurator Engine)
						ConfigureArticle Conf = new ConfigureArticle(dato.ART, dato.FAMIGLIA, dato.GENERALE.Lingua, dato.GENERALE.ProductCode);
						// Only a DialogResult.None return from the configurator counts as
						// accepted; any other result goes to Annulla.
						if ((System.Windows.Forms.DialogResult)Conf.Execute() == System.Windows.Forms.DialogResult.None) {
							//recupero il nome del simbolo associato a seconda della configurazione definita
							dato.ART.Simb_name = db.GetSymbolFromIDSeriesAndConfigurableParameters(dato.GENERALE.Lingua,
								id_ser, Conf.Parameters.sProductType, Conf.Parameters.sProductExecution, Conf.Parameters.sProductVersion);
							//se non c'è simbolo associato si recupera il simbolo relativo alla sola serie dell'articolo
							//e si assegna classe articolo pari a 1 ossia articolo sw
							if (string.IsNullOrEmpty(dato.ART.Simb_name)) {
								// With no symbol for the chosen type, execution and version, the
								// series symbol is used and ID is set to 1; otherwise ID comes
								// from the same parameters.
								dato.ART.Simb_name = db.GetSymbolFromIDSeries(dato.GENERALE.Lingua, id_ser);
								dato.ART.ID = 1;
							}
							else
							{
								dato.ART.ID = db.GetIDFromIDSeriesAndConfigurableParameters(dato.GENERALE.Lingua, id_ser, Conf.Parameters.sProductType, Conf.Parameters.sProductExecution,
								Conf.Parameters.sProductVersion);
							}

                            dato.ART.id_fam = id_fam.ToString();
							dato.ART.Codice = Conf.Parameters.sProductCode;
							// Language "I" takes the Italian description; any other language takes
							// the English one.
							dato.ART.Descrizione = (dato.GENERALE.Lingua == "I" ? Conf.Parameters.sDescriptionItalian : Conf.Parameters.sDescriptionEnglish);
							dato.ART.Produttore = "CALTADOR";
							dato.ART.Quantita = "1";
							dato.ART.Icona = "";

							db.Close();
							Close();
						}
						else
						{
							Annulla();
						}
					}
					break;

				case GridType.Composites:
					_RiquadroSel = GridVal.SelectedRows[0].Index;
					_ID = Convert.ToInt32(GridVal.Rows[_RiquadroSel].Cells[0].Value);
					dato.ART.tipo = 2;
					if (_ID > 0) {
						dato.ART.tipo = 2;
						dato.ART.ID = _ID;
						DBCalrevan.SymbolItem symbolItemData = db.GetArticleCompositesFromIDComposites(Lingua, _ID);
						if (symbolItemData.hasRows) {
							dato.ART.Codice = symbolItemData.Codice;
							dato.ART.Descrizione = symbolItemData.Descrizione;
							dato.ART.Produttore = "CALTADOR";
							dato.ART.Quantita = "1";
							dato.ART.Icona = "";
						}
					}
					break;
			}

            // For articles and composites, the family id is added when the lookup returns
            // something other than -1; otherwise id_fam keeps its previous value.
            if (ng == GridType.Articles || ng == GridType.Composites) {
            // 26/05/2011 Aggiunta svariche corrispondenti ad articoli all'intero dell'editor editoriale
            if ( dato.ART.ID >0 ) {
               int _IDFamiglia = db.GetIDFamilyFromIDArticle(_ID);
                if ( _IDFamiglia != -1 )
                    dato.ART.id_fam = _IDFamiglia.ToString();
            }

            db.Close();
			Close();
            }
		}

        /// <summary>
        /// Hides the id column and gives the code and description columns 15% and 85% of the width
        /// minus 20. For example, a width of 429 gives w = 409, then 61 and 347. Each step is in
        /// its own try block, so a grid with fewer columns skips the missing ones.
        /// </summary>
        private void SetColumns() {
			int w;
			if (Grid.Columns.Count > 0 && Grid.Visible) {
				w = Grid.ClientSize.Width - 20;
				try {
					Grid.Columns[0].Visible = false;
					Grid.Columns[0].Width = 0;
				}
				catch { }
				try {
					Grid.Columns[1].Visible = true;
					Grid.Columns[1].HeaderText = colonna[0];
					Grid.Columns[1].Width = w * 15 / 100;
				}
				catch { }
				try {
					Grid.Columns[2].Visible = true;
					Grid.Columns[2].HeaderText = colonna[1];
					Grid.Columns[2].Width = w * 85 / 100;
				}
				catch { }
			}

			if (GridCil.Columns.Count > 0 && GridCil.Visible) {
				GridCil.Visible = true;
				w = GridCil.ClientSize.Width - 20;
				try {
					GridCil.Columns[0].Visible = false;
					GridCil.Columns[0].Width = 0;
				}
				catch { }
				try {
					// In GridCil the code column is hidden too, leaving only the description.
					GridCil.Columns[1].Visible = false;
					GridCil.Columns[1].HeaderText = colonna[0];
					GridCil.Columns[1].Width = w * 15 / 100;
				}
				catch { }
				try {
					GridCil.Columns[2].Visible = true;
					GridCil.Columns[2].HeaderText = colonna[1];
					GridCil.Columns[2].Width = w * 85 / 100;
				}
				catch { }
			}

			if (GridVal.Columns.Count > 0 && GridVal.Visible) {
				GridVal.Visible = true;
				w = GridVal.ClientSize.Width - 20;
				try {
					GridVal.Columns[0].Visible = false;
					GridVal.Columns[0].Width = 0;
				}
				catch { }
				try {
					GridVal.Columns[1].Visible = true;
					GridVal.Columns[1].HeaderText = colonna[0];
					GridVal.Columns[1].Width = w * 15 / 100;
				}
				catch { }
				try {
					GridVal.Columns[2].Visible = true;
					GridVal.Columns[2].HeaderText = colonna[1];
					GridVal.Columns[2].Width = w * 85 / 100;
				}
				catch { }
			}
		}

		#endregion

		#region disposal
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing ) {
			// components is disposed only on an explicit Dispose, and only if the designer created
			// it.
			if( disposing && components != null ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}
		#endregion

		
		#region Component Designer generated code
		/// <summary>
		/// This method is required for Windows Forms designer support.
		/// Do not change the method contents inside the source code editor. The Forms designer might
		/// not be able to load this method if it was changed manually.
		/// </summary>
		private void InitializeComponent() {
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelArticoliSimbolo));
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
			this.LBLcerca = new System.Windows.Forms.Label();
			this.BTNcerca = new System.Windows.Forms.Button();
			this.TXTcerca = new System.Windows.Forms.TextBox();
			this.Grid = new System.Windows.Forms.DataGridView();
			this.Frame = new System.Windows.Forms.GroupBox();
			this.LBLsimbolo = new System.Windows.Forms.Label();
			this.Simbolo = new System.Windows.Forms.PictureBox();
			this.Menu01 = new System.Windows.Forms.MenuStrip();
			this.MENUannulla = new System.Windows.Forms.ToolStripMenuItem();
			this.MENUconferma = new System.Windows.Forms.ToolStripMenuItem();
			this.GridCil = new System.Windows.Forms.DataGridView();
			this.GridVal = new System.Windows.Forms.DataGridView();
			this.LabCil = new System.Windows.Forms.Label();
			this.LabVal = new System.Windows.Forms.Label();
			this.LABnessuno = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
			this.Frame.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.Simbolo)).BeginInit();
			this.Menu01.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridCil)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.GridVal)).BeginInit();
			this.SuspendLayout();
			// 
			// LBLcerca
			// 
			this.LBLcerca.AutoSize = true;
			this.LBLcerca.Location = new System.Drawing.Point(276, 40);
			this.LBLcerca.Name = "LBLcerca";
			this.LBLcerca.Size = new System.Drawing.Size(35, 13);
			this.LBLcerca.TabIndex = 15;
			this.LBLcerca.Text = "label1";
			// 
			// BTNcerca
			// 
			this.BTNcerca.Location = new System.Drawing.Point(543, 36);
			this.BTNcerca.Name = "BTNcerca";
			this.BTNcerca.Size = new System.Drawing.Size(52, 20);
			this.BTNcerca.TabIndex = 14;
			this.BTNcerca.Text = "Cerca";
			this.BTNcerca.UseVisualStyleBackColor = true;
			this.BTNcerca.Click += new System.EventHandler(this.BTNcerca_Click_1);
			// 
			// TXTcerca
			// 
			this.TXTcerca.Location = new System.Drawing.Point(358, 37);
			this.TXTcerca.Name = "TXTcerca";
			this.TXTcerca.Size = new System.Drawing.Size(122, 20);
			this.TXTcerca.TabIndex = 12;
			// 
			// Grid
			// 
			this.Grid.AllowUserToAddRows = false;
			this.Grid.AllowUserToDeleteRows = false;
			this.Grid.AllowUserToOrderColumns = true;
			this.Grid.AllowUserToResizeRows = false;
			this.Grid.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.NullValue = null;
			dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.Grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
			this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.Grid.DefaultCellStyle = dataGridViewCellStyle2;
			this.Grid.GridColor = System.Drawing.Color.Silver;
			this.Grid.Location = new System.Drawing.Point(270, 63);
			this.Grid.MultiSelect = false;
			this.Grid.Name = "Grid";
			this.Grid.ReadOnly = true;
			this.Grid.RowHeadersVisible = false;
			this.Grid.RowTemplate.Height = 18; // Mono draws no text in rows under 18 pixels
			this.Grid.RowTemplate.ReadOnly = true;
			this.Grid.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.Grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.Grid.ShowCellErrors = false;
			this.Grid.ShowCellToolTips = false;
			this.Grid.ShowRowErrors = false;
			this.Grid.Size = new System.Drawing.Size(325, 68);
			this.Grid.TabIndex = 11;
			this.Grid.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid_CellMouseDoubleClick);
			this.Grid.SelectionChanged += new System.EventHandler(this.Grid_SelectionChanged);
			// 
			// Frame
			// 
			this.Frame.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("Frame.BackgroundImage")));
			this.Frame.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.Frame.Controls.Add(this.LBLsimbolo);
			this.Frame.Controls.Add(this.Simbolo);
			this.Frame.Location = new System.Drawing.Point(24, 47);
			this.Frame.Name = "Frame";
			this.Frame.Size = new System.Drawing.Size(228, 419);
			this.Frame.TabIndex = 17;
			this.Frame.TabStop = false;
			this.Frame.Text = "Simbolo selezionato";
			// 
			// LBLsimbolo
			// 
			this.LBLsimbolo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBLsimbolo.ForeColor = System.Drawing.Color.Black;
			this.LBLsimbolo.Location = new System.Drawing.Point(6, 16);
			this.LBLsimbolo.Name = "LBLsimbolo";
			this.LBLsimbolo.Size = new System.Drawing.Size(207, 68);
			this.LBLsimbolo.TabIndex = 18;
			this.LBLsimbolo.Text = "label1";
			this.LBLsimbolo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Simbolo
			// 
			this.Simbolo.BackColor = System.Drawing.Color.Gainsboro;
			this.Simbolo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.Simbolo.Location = new System.Drawing.Point(15, 267);
			this.Simbolo.Name = "Simbolo";
			this.Simbolo.Size = new System.Drawing.Size(207, 146);
			this.Simbolo.TabIndex = 17;
			this.Simbolo.TabStop = false;
			// 
			// Menu01
			// 
			this.Menu01.BackColor = System.Drawing.SystemColors.MenuBar;
			this.Menu01.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MENUannulla,
            this.MENUconferma});
			this.Menu01.Location = new System.Drawing.Point(0, 0);
			this.Menu01.Name = "Menu01";
			this.Menu01.Size = new System.Drawing.Size(643, 24);
			this.Menu01.TabIndex = 18;
			this.Menu01.Text = "Menu01";
			// 
			// MENUannulla
			// 
			this.MENUannulla.Name = "MENUannulla";
			this.MENUannulla.Size = new System.Drawing.Size(60, 20);
			this.MENUannulla.Text = "Annulla";
			this.MENUannulla.Click += new System.EventHandler(this.MENU_Annulla_click);
			// 
			// MENUconferma
			// 
			this.MENUconferma.Name = "MENUconferma";
			this.MENUconferma.Size = new System.Drawing.Size(72, 20);
			this.MENUconferma.Text = "Conferma";
			this.MENUconferma.Click += new System.EventHandler(this.MENU_conferma_Click);
			// 
			// GridCil
			// 
			this.GridCil.AllowUserToAddRows = false;
			this.GridCil.AllowUserToDeleteRows = false;
			this.GridCil.AllowUserToOrderColumns = true;
			this.GridCil.AllowUserToResizeRows = false;
			this.GridCil.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.NullValue = null;
			dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.GridCil.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle3;
			this.GridCil.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle4.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle4.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle4.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle4.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.GridCil.DefaultCellStyle = dataGridViewCellStyle4;
			this.GridCil.GridColor = System.Drawing.Color.Silver;
			this.GridCil.Location = new System.Drawing.Point(270, 218);
			this.GridCil.MultiSelect = false;
			this.GridCil.Name = "GridCil";
			this.GridCil.ReadOnly = true;
			this.GridCil.RowHeadersVisible = false;
			this.GridCil.RowTemplate.Height = 18; // Mono draws no text in rows under 18 pixels
			this.GridCil.RowTemplate.ReadOnly = true;
			this.GridCil.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.GridCil.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.GridCil.ShowCellErrors = false;
			this.GridCil.ShowCellToolTips = false;
			this.GridCil.ShowRowErrors = false;
			this.GridCil.Size = new System.Drawing.Size(325, 90);
			this.GridCil.TabIndex = 19;
			this.GridCil.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridCil_CellMouseDoubleClick);
			// 
			// GridVal
			// 
			this.GridVal.AllowUserToAddRows = false;
			this.GridVal.AllowUserToDeleteRows = false;
			this.GridVal.AllowUserToOrderColumns = true;
			this.GridVal.AllowUserToResizeRows = false;
			this.GridVal.BackgroundColor = System.Drawing.Color.White;
			dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle5.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle5.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle5.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle5.NullValue = null;
			dataGridViewCellStyle5.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle5.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle5.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.GridVal.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
			this.GridVal.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
			dataGridViewCellStyle6.BackColor = System.Drawing.Color.White;
			dataGridViewCellStyle6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			dataGridViewCellStyle6.ForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle6.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
			dataGridViewCellStyle6.SelectionForeColor = System.Drawing.Color.Black;
			dataGridViewCellStyle6.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.GridVal.DefaultCellStyle = dataGridViewCellStyle6;
			this.GridVal.GridColor = System.Drawing.Color.Silver;
			this.GridVal.Location = new System.Drawing.Point(270, 353);
			this.GridVal.MultiSelect = false;
			this.GridVal.Name = "GridVal";
			this.GridVal.ReadOnly = true;
			this.GridVal.RowHeadersVisible = false;
			this.GridVal.RowTemplate.Height = 18; // Mono draws no text in rows under 18 pixels
			this.GridVal.RowTemplate.ReadOnly = true;
			this.GridVal.RowTemplate.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.GridVal.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.GridVal.ShowCellErrors = false;
			this.GridVal.ShowCellToolTips = false;
			this.GridVal.ShowRowErrors = false;
			this.GridVal.Size = new System.Drawing.Size(325, 107);
			this.GridVal.TabIndex = 20;
			this.GridVal.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.GridVal_CellMouseDoubleClick);
			// 
			// LabCil
			// 
			this.LabCil.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.LabCil.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabCil.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.LabCil.Location = new System.Drawing.Point(267, 193);
			this.LabCil.Name = "LabCil";
			this.LabCil.Size = new System.Drawing.Size(328, 22);
			this.LabCil.TabIndex = 21;
			this.LabCil.Text = "Articoli configurabili";
			this.LabCil.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LabVal
			// 
			this.LabVal.BackColor = System.Drawing.SystemColors.ActiveCaption;
			this.LabVal.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LabVal.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.LabVal.Location = new System.Drawing.Point(267, 328);
			this.LabVal.Name = "LabVal";
			this.LabVal.Size = new System.Drawing.Size(328, 22);
			this.LabVal.TabIndex = 22;
			this.LabVal.Text = "Gruppi di valvole";
			this.LabVal.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// LABnessuno
			// 
			this.LABnessuno.BackColor = System.Drawing.Color.LightGray;
			this.LABnessuno.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LABnessuno.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(60)))), ((int)(((byte)(18)))));
			this.LABnessuno.Location = new System.Drawing.Point(273, 134);
			this.LABnessuno.Name = "LABnessuno";
			this.LABnessuno.Size = new System.Drawing.Size(322, 44);
			this.LABnessuno.TabIndex = 23;
			this.LABnessuno.Text = "label1";
			this.LABnessuno.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LABnessuno.Click += new System.EventHandler(this.MENU_Annulla_click);
			// 
			// SelArticoliSimbolo
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(643, 568);
			this.Controls.Add(this.LABnessuno);
			this.Controls.Add(this.LabVal);
			this.Controls.Add(this.LabCil);
			this.Controls.Add(this.GridVal);
			this.Controls.Add(this.GridCil);
			this.Controls.Add(this.Frame);
			this.Controls.Add(this.LBLcerca);
			this.Controls.Add(this.BTNcerca);
			this.Controls.Add(this.TXTcerca);
			this.Controls.Add(this.Grid);
			this.Controls.Add(this.Menu01);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MainMenuStrip = this.Menu01;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SelArticoliSimbolo";
			this.Text = "SelArticoliSimbolo";
			this.Load += new System.EventHandler(this.SelArticoliSimbolo_Load);
			this.Resize += new System.EventHandler(this.SelArticoliSimbolo_Resize);
			((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
			this.Frame.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.Simbolo)).EndInit();
			this.Menu01.ResumeLayout(false);
			this.Menu01.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.GridCil)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.GridVal)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		private System.Windows.Forms.Label LBLcerca;
		private System.Windows.Forms.Button BTNcerca;
		private System.Windows.Forms.TextBox TXTcerca;
		/// <summary>
		/// Grid, GridCil and GridVal show the article, configurable and composite results, in that
		/// order from top to bottom.
		/// </summary>
		private System.Windows.Forms.DataGridView Grid;
		private System.Windows.Forms.GroupBox Frame;
		private System.Windows.Forms.Label LBLsimbolo;
		private System.Windows.Forms.PictureBox Simbolo;
		private System.Windows.Forms.MenuStrip Menu01;
		private System.Windows.Forms.ToolStripMenuItem MENUannulla;
		private System.Windows.Forms.DataGridView GridCil;
		private System.Windows.Forms.DataGridView GridVal;
		private System.Windows.Forms.Label LabCil;
		private System.Windows.Forms.Label LabVal;
		private System.Windows.Forms.ToolStripMenuItem MENUconferma;
		private System.Windows.Forms.Label LABnessuno;

		#endregion
	}
}
