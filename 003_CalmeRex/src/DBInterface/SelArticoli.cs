/*
 * A dialog for choosing a catalogue article and its drawing symbol from the industrial database.
 * On load it builds a family tree in TreeFam and fills Grid with the articles under the selected
 * family. Each article row change fills Grid1 with 180-pixel thumbnails of that article's symbols.
 * A leaf family with no articles instead runs an article configuration and shows a single symbol.
 * The shared Config in dato carries the choice. Conferma or Annulla writes the result into
 * dato.ART, closes the database and closes the form, and callers then read the result through
 * Prodotto.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Data;
using System.Data.OleDb;
using System.Data.SQLite;
using Microsoft.Win32;

using Galvovo.Cataloghi;      //Aggiunto per la 2013

using SelvaTec.XmlEngine;


namespace CalmeRex.DBInterface
{
    public class SelArticoli : System.Windows.Forms.Form
    {
        /// <summary>
        /// Hidden scratch PictureBox: GeneraThumbnail puts each rendered bitmap in its Image, and
        /// the callers copy that image into a Grid1 cell and then dispose the box.
        /// </summary>
        System.Windows.Forms.PictureBox Simbolo;

        /// <summary>
        /// Shared state for the whole dialog; ART collects the chosen article, and InitArray
        /// replaces the whole object, which discards anything already stored in ART.
        /// </summary>
        private Config dato;

        /// <summary>
        /// Read by the caller after the form closes: ID 0 with tipo -1 means nothing was chosen, ID
        /// -1 means a symbol from a configured leaf family, and any other ID comes from the article
        /// grid.
        /// </summary>
        public Articoli Prodotto { get { return dato.ART; }}

        SelvaTec.XmlEngine.XmlEngine Mess = new SelvaTec.XmlEngine.XmlEngine();

        /// <summary>
        /// Header texts for the visible Grid columns: index 0 goes on the code column (2) and index
        /// 1 on the description column (3) in SetColumns.
        /// </summary>
        private string[] colonna = new string[2];

        //---------- Connessione a DB industriale
        private DBCalrevan db;

        private System.Windows.Forms.Button BTNcerca;
        private System.Windows.Forms.Label LBLfam;
        private System.Windows.Forms.TextBox TXTcerca;
        private System.Windows.Forms.TreeView TreeFam;
        private System.Windows.Forms.DataGridView Grid1;
        private System.Windows.Forms.DataGridView Grid;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ToolStripMenuItem MENUannulla;
        private System.Windows.Forms.MenuStrip Menu01;
        private System.Windows.Forms.DataGridViewImageColumn Column1;
        private System.Windows.Forms.ToolStripMenuItem MENUconferma;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.TableLayoutPanel panelCERCA;

        public String Lingua = "";
        /// <summary>
        /// Passed by ref to the article query on every FillArt, so the database call can assign it.
        /// </summary>
        public String sqlART = "";
        /// <summary>
        /// Parallel to Grid1 rows: entry i holds the symbol file name shown in Grid1 row i, and
        /// Conferma reads it back by the selected row index.
        /// </summary>
        public String[] SimbolName = new String[99];
        /// <summary>
        /// Row count of the last loaded article table; SelezioneNodo takes the configuration path
        /// only when this is 0 for a leaf node.
        /// </summary>
        public int Narticoli;
        private String titoletto;
        public int SimboliValidi;
        /// <summary>
        /// 0 while an article row drives Grid1, 1 after a leaf family was configured; FillSimbol
        /// sets it back to 0, and Conferma branches on it.
        /// </summary>
        public int tipodiselezione;

        /// <summary>
        /// Length of an industrial code as stored in the tree node tags; Radice only splits codes
        /// of exactly this length.
        /// </summary>
        private const int iIndustrialCodeLength = 18;   //V6R4_2017-02: costante per lunghezza del Codice industriale

        public SelArticoli()
        {
            // InitArray must run before the database is created, because it builds dato and sets
            // the database folder path read on the next line.
            InitializeComponent();
            InitArray();

            // The connection is only created here; it is opened in the Load handler and closed by
            // Conferma or Annulla.
            db = new DBCalrevanSQLite(dato.GENERALE.Path);         //V6R4_2017-02: uso del nuovo DB SQLite 

            InitializeMessageText();
            Grid1.Visible = true;
        }

        private void SelArticoli_Load(object sender, System.EventArgs e)
        {
            // Position and size come from common program data as strings and are converted to int,
            // so a missing or non-numeric value throws here.
            this.Top = Convert.ToInt32(CalmeRex.Classes.ProgramHub.CommonDataItem("DBInterface.Top:name"));
            this.Left = Convert.ToInt32(CalmeRex.Classes.ProgramHub.CommonDataItem("DBInterface.Left:name"));
            this.Width = Convert.ToInt32(CalmeRex.Classes.ProgramHub.CommonDataItem("DBInterface.Width:name"));
            this.Height = Convert.ToInt32(CalmeRex.Classes.ProgramHub.CommonDataItem("DBInterface.H1:name"));

            // Open must come before FillTree and FillArt, which both query the database.
            db.Open();
            FillTree();
            // An empty tree makes Nodes[0] throw; the exception is swallowed, no node stays
            // selected, and the FillArt call below then returns at once.
            try
            {
                TreeFam.SelectedNode = TreeFam.Nodes[0];
                LBLfam.Text = TreeFam.Nodes[0].FullPath;
            }
            catch (Exception){}
            TXTcerca.Text = "";
            FillArt("");
            Ridimensiona();
            // Set last because FillArt, through FillSimbol, may already have changed it.
            tipodiselezione = 0;
        }

        private void SelArticoli_Resize(object sender, System.EventArgs e)
        {
            Ridimensiona();
        }

        private void BTNcerca_Click(object sender, System.EventArgs e)
        {
            FillArt( TXTcerca.Text );
        }

        private void Menu_Annulla(object sender, System.EventArgs e)
        {
            Annulla();
        }

        private void Menu_Conferma(object sender, System.EventArgs e)
        {
            Conferma();
        }

        private void Grid_SelectionChanged(object sender, System.EventArgs e)
        {
            // CurrentRow is null while the grid has no rows, so no symbol lookup runs for an empty
            // article table.
            if ( Grid.CurrentRow != null )
            {
                int nr = Grid.CurrentRow.Index;
                FillSimbol( nr );
            }
        }

        private void Grid1_CellMouseDoubleClick(object sender, System.Windows.Forms.DataGridViewCellMouseEventArgs e)
        {
            Conferma();
        }

        private void TreeFam_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            SelezioneNodo( sender, e );
        }

        #region INIT

        /// <summary>
        /// Builds a fresh Config each call and loads language, database folder, database name and
        /// icon path into it; the folder path ends with a directory separator.
        /// </summary>
        private void InitArray()
        {
            dato = new Config();
            
            dato.GENERALE.Lingua = CalmeRex.Classes.ProgramHub.LanguageItem("DBInterface.Generale.SiglaLingua:name");
            dato.GENERALE.Path = System.IO.Path.Combine(CalmeRex.Classes.ProgramHub.PathEseguibile, "Database") + System.IO.Path.DirectorySeparatorChar;     // V6R4_2017-02: settaggio PATH db

            dato.GENERALE.Database = CalmeRex.Classes.ProgramHub.CommonDataItem("DBInterface.DataBase:name");
            dato.GENERALE.PathIco  = CalmeRex.Classes.ProgramHub.CommonDataItem("DBInterface.PathIco:name");

            this.Lingua = dato.GENERALE.Lingua;
        }

        /// <summary>
        /// Localised texts for the caption, controls, menu items, grid headers and the Grid1 symbol
        /// column title.
        /// </summary>
        private void InitializeMessageText()
        {
            this.Text = CalmeRex.Classes.ProgramHub.LanguageItem("DBInterface.SelArticoli.Caption:name");
            BTNcerca.Text = CalmeRex.Classes.ProgramHub.LanguageItem("DBInterface.SelArticoli.BTNcerca:name");
            toolTip1.SetToolTip(TXTcerca, CalmeRex.Classes.ProgramHub.LanguageItem("DBInterface.SelArticoli.LBLcerca:name"));
            MENUannulla.Text = CalmeRex.Classes.ProgramHub.LanguageItem("DBInterface.SelArticoli.MenuAnnulla:name");
            MENUconferma.Text = CalmeRex.Classes.ProgramHub.LanguageItem("DBInterface.SelArticoli.MenuConferma:name");
            colonna[0] = CalmeRex.Classes.ProgramHub.LanguageItem("DBInterface.SelArticoli.GridCodice:name");
            colonna[1] = CalmeRex.Classes.ProgramHub.LanguageItem("DBInterface.SelArticoli.GridDescrizione:name");
            titoletto = CalmeRex.Classes.ProgramHub.LanguageItem("MainMenu.File.Nuovo.Simbolo:testo");
        }

        #endregion INIT

        /// <summary>
        /// Only recalculates the Grid column widths, so it runs both at load and on every resize.
        /// </summary>
        private void Ridimensiona()
        {
            this.SetColumns();
        }

        /// <summary>
        /// Handles a click on a family: disabled families get an empty symbol grid, other families
        /// reload the articles, and a leaf family with no articles starts the article
        /// configuration.
        /// </summary>
        private void SelezioneNodo(Object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
        {
            TreeFam.SelectedNode = e.Node;

            #region CHECK EXCLUSION OF SECTIONS

            // The node tag holds the family's industrial code; it is mapped back to the family ID
            // for the exclusion check and for the configuration.
            String ss = Convert.ToString(e.Node.Tag);
            Int32 idFam = db.GetFamilyIDFromIndustrialCode(dato.GENERALE.Lingua, ss);
            if (this.bCheckDisabledNode(idFam))
            {
                // The literal is passed as the search filter text to the article query, and Grid1
                // is emptied afterwards so no symbol is left from the previous article.
                FillArt("nessunArticolo");
                this.Grid1.Rows.Clear();
                return;
            }
            #endregion

            if (TreeFam.SelectedNode == null)
                return;

            LBLfam.Text = e.Node.FullPath;
            FillArt("");

            // Only leaf nodes can be configured; a node with children just shows the articles
            // under its code prefix.
            if ( e.Node.Nodes.Count == 0 )
            {
                if (this.Narticoli == 0)
                {
                    // Resets dato before configuring, so earlier article data in ART is dropped
                    // and the language and paths are read again.
                    InitArray();

                    #region Search for Node Symbol

                    dato.GENERALE.IDfamiglia = idFam;
                    dato.GENERALE.ProductCode = db.GetProductCodeFromFamilyID(idFam);
                    // Without a product code the configuration step is skipped and Grid1 keeps
                    // whatever FillSimbol drew for the empty article list.
                    if (String.IsNullOrEmpty(dato.GENERALE.ProductCode))
                        return;
                    ConfigureArticle configure = new ConfigureArticle(dato.ART, dato.FAMIGLIA, dato.GENERALE.Lingua, dato.GENERALE.ProductCode);
                    DialogResult result = (DialogResult)configure.Execute();
                    // The code goes on only when Execute returns DialogResult.None; any other
                    // result leaves the symbol grid unchanged.
                    if (result != DialogResult.None)
                        return;                    
                    // The lookup is first by code plus the configured type, execution and version;
                    // if that finds nothing, it falls back to the code alone, and if neither finds
                    // a name nothing is shown.
                    dato.ART.Simb_name = db.GetSymbolFromIndustrialCodeAndConfigurableParameters(dato.GENERALE.Lingua, ss, configure.Parameters.sProductType, configure.Parameters.sProductExecution, configure.Parameters.sProductVersion);
                    if (String.IsNullOrEmpty(dato.ART.Simb_name))
                    {
                        dato.ART.Simb_name = db.GetSymbolFromIndustrialCode(dato.GENERALE.Lingua, ss);
                        if (String.IsNullOrEmpty(dato.ART.Simb_name))
                            return;
                    }

                    #endregion

                    // Marks the symbol-only selection, so Conferma returns ID -1 instead of
                    // reading an article row.
                    tipodiselezione = 1;
                    dato.ART.tipo = 1;

                    Grid1.ColumnCount = 1;
                    Grid1.Rows.Clear();
                    Grid1.Columns[0].Name = this.titoletto;
                    Grid1.Columns[0].HeaderText = this.titoletto;
                    Grid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                    Grid1.MultiSelect = false;

                    String NomeFile = "";
                    // Symbol files sit in a subfolder of the program folder; the stored symbol
                    // name is appended to this path.
                    String dirEseguibile = CalmeRex.Classes.ProgramHub.PathEseguibile + "\\" + CalmeRex.Classes.ProgramHub.DirSimboliESK + "\\";
                    if (dato.ART.Simb_name != null && dato.ART.Simb_name.Length > 0)
                    {
                        Grid1.Rows.Add();

                        NomeFile = dirEseguibile + dato.ART.Simb_name;
                        this.LoadSimbolo(NomeFile);

                        // LoadSimbolo stores the rendered thumbnail in Simbolo.Image, and the cell
                        // takes that image before the box is disposed.
                        Grid1.Rows[0].Cells[0].Value = Simbolo.Image;
                        Simbolo.Dispose();

                        Grid1.DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;
                        Grid1.DefaultCellStyle.SelectionForeColor = Color.Black;
                        Grid1.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;
                        Grid1.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.Black;

                        foreach (DataGridViewColumn col in Grid1.Columns)
                            ((DataGridViewImageColumn)col).Width = 180;

                        foreach (DataGridViewRow row in Grid1.Rows)
                            row.Height = 180;
                    }
                }
            }
        }

        /// <summary>
        /// Writes the final choice into dato.ART, then closes the database and the form;
        /// double-clicking a symbol in Grid1 also ends here.
        /// </summary>
        private void Conferma()
        {
            int nf = -1, nr = -1;
            dato.ART.ID = 0;

            if (TreeFam.SelectedNode != null)
                dato.ART.id_fam = (db.GetFamilyIDFromIndustrialCode(dato.GENERALE.Lingua, TreeFam.SelectedNode.Tag.ToString())).ToString();

            if (tipodiselezione != 1)
            {
                if (Grid.RowCount > 0 && Grid.SelectedRows.Count > 0)
                {
                    nf = Grid.SelectedRows[0].Index;

                    // Reads the article row by column position: 0 ID, 1 producer, 2 code, 3
                    // description, 4 family ID, the same order SetColumns relies on when hiding
                    // columns.
                    dato.ART.ID = Convert.ToInt32(Grid.Rows[nf].Cells[0].Value);
                    dato.ART.Produttore = Convert.ToString(Grid.Rows[nf].Cells[1].Value);
                    dato.ART.Codice = Convert.ToString(Grid.Rows[nf].Cells[2].Value);
                    dato.ART.Descrizione = Convert.ToString(Grid.Rows[nf].Cells[3].Value);
                    dato.ART.Quantita = "1";
                    dato.ART.tipo = 0;
                    dato.ART.id_fam = Convert.ToString(Grid.Rows[nf].Cells[4].Value);

                    if (Grid1.RowCount > 0 && Grid1.SelectedRows.Count > 0)
                    {
                        nr = Grid1.SelectedRows[0].Index;
                        // The selected Grid1 row index selects the symbol name, because FillSimbol
                        // filled SimbolName in the same order as the rows.
                        dato.ART.Simb_name = SimbolName[nr];
                        dato.ART.Icona = SimbolName[nr];

                        // Se non è stato definito alcun simbolo associato,
                        // il sistema non permette di proseguire

                        if ( dato.ART.Simb_name == null || dato.ART.Simb_name.Length == 0 || dato.ART.Simb_name == "\\" )
                        {
                            CalmeRex.Classes.ProgramHub.Alert("MessageBox.nessunSimboloAssociato:testo",
                                                               CalmeRex.Classes.MDMessagebox.MDM_Warning);
                            dato.ART.ID = 0;
                        }
                    }

                    // Reached when no symbol was found, or when the ID cell itself was 0; every
                    // field is blanked and tipo -1 marks the result as empty, the same as Annulla.
                    if (dato.ART.ID == 0)
                    {
                        dato.ART.ID = 0;
                        dato.ART.Produttore = "";
                        dato.ART.Codice = "";
                        dato.ART.Descrizione = "";
                        dato.ART.Icona = "";
                        dato.ART.Quantita = "";
                        dato.ART.Simb_name = "";
                        dato.ART.Simb_path = "";
                        dato.ART.tipo = -1;
                    }
                }
            }
            else // tipodiselezione == 1
            {
                // The symbol name was already stored by SelezioneNodo; ID -1 tells the caller that
                // no article row was chosen.
                if (Grid1.RowCount > 0 && Grid1.SelectedRows.Count > 0)
                {
                    dato.ART.ID = -1;
                    dato.ART.Icona = dato.ART.Simb_name;
                }
            }

            // The database is closed before Close(), so the handlers that run while the form is
            // disposed must not query it again.
            db.Close();
            Close();
        }

        /// <summary>
        /// Cancels: clears every article field to the same empty state Conferma uses, with ID 0 and
        /// tipo -1, then closes the database and the form.
        /// </summary>
        private void Annulla()
        {
            dato.ART.ID = 0;
            dato.ART.Produttore = "";
            dato.ART.Codice = "";
            dato.ART.Descrizione = "";
            dato.ART.Icona = "";
            dato.ART.Quantita = "";
            dato.ART.Simb_name = "";
            dato.ART.Simb_path = "";
            dato.ART.tipo = -1;

            db.Close();
            Close();
        }

        /// <summary>
        /// Rebuilds the family tree from the database; when the query returns null or an empty
        /// list, the existing nodes are left untouched.
        /// </summary>
        private void FillTree()
        {
            Cursor.Current = Cursors.WaitCursor;

            List<DBCalrevan.FamilyItem> lstFamilies = db.GetFamilies(dato.GENERALE.Lingua);
            if (null != lstFamilies && lstFamilies.Count > 0)
            {
                AlberoFamiglie abuild = new AlberoFamiglie(0);

                TreeFam.BeginUpdate();
                TreeFam.Nodes.Clear();
                foreach (DBCalrevan.FamilyItem item in lstFamilies)
                {
                    // Families whose component type is "e" or "E", in either case, never enter the
                    // tree.
                    if (item.ComponentType.Equals("e") || item.ComponentType.Equals("E"))
                        continue;

                    Famiglia f = new Famiglia(item.IDFamily, item.IndustrialCode, 0, item.Description);
                    abuild.Add(f);
                }

                // AlberoFamiglie builds the hierarchy from the flat family list, and its root
                // nodes are moved into the visible tree while updates are suspended.
                foreach (TreeNode node in abuild.CreateTree().Nodes)
                {
                    TreeFam.Nodes.Add(node);
                }
                TreeFam.EndUpdate();
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Loads the articles under the selected family into Grid, filtered by the search text, and
        /// then shows the symbols of the first row.
        /// </summary>
        private void FillArt( string Filtro )
        {
            if (TreeFam.SelectedNode == null)
                return;

            // The query matches on a code prefix, so a tag that yields an empty root returns
            // before any query and leaves the grid as it was.
            String CODIND = Radice(Convert.ToString(TreeFam.SelectedNode.Tag));
            if ( CODIND.Length < 1 )
                return;

            Cursor.Current = Cursors.WaitCursor;

            DataTable dt = db.GetArticlesWithFamilyFromIndustrialCode(dato.GENERALE.Lingua, Filtro, CODIND, ref sqlART);
            if (null != dt)
            {
                Grid.DataSource = dt;
                Grid.Refresh();

                // Only updated when the query returned a table, so a null result keeps the
                // previous count.
                Narticoli = Grid.Rows.Count;
            }

            Grid.GridColor = Color.DarkGray;
            Grid.BackColor = Color.White;
            Grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Grid.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Raised;

            Grid.DefaultCellStyle.ForeColor = Color.Black;
            Grid.DefaultCellStyle.BackColor = Color.White;
            Grid.DefaultCellStyle.SelectionForeColor = Color.Black;
            Grid.DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;

            Grid.AlternatingRowsDefaultCellStyle.ForeColor = Color.Black;
            Grid.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            Grid.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.Black;
            Grid.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;

            Cursor.Current = Cursors.Default;

            // Refreshing Grid1 for row 0 keeps the symbol panel in step with the new article list.
            if (Grid.RowCount > 0)
                FillSimbol( 0 );
        }

        /// <summary>
        /// Fills Grid1 with a thumbnail for every symbol of the article in Grid row nr and records
        /// the file names in SimbolName; an article with no symbols gets one placeholder drawn with
        /// the article code.
        /// </summary>
        private void FillSimbol(int nr)
        {
            SimboliValidi = 0;
            if (nr < 0)
                return;

            // Column 0 holds the article ID used for the symbol query, and column 2 holds the code
            // text printed on the placeholder.
            int nart = Convert.ToInt32(Grid[0, nr].Value);
            string Altro = Convert.ToString(Grid[2, nr].Value);

            List<string> list = db.GetSymbolsFromArticleID(dato.GENERALE.Lingua, nart);

            // Showing an article's symbols always returns the dialog to article mode.
            tipodiselezione = 0;

            SimboliValidi = list.Count;

            Grid1.GridColor = Color.Gray;
            Grid1.BackColor = Color.White;
            Grid1.BorderStyle = BorderStyle.FixedSingle;
            Grid1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;

            Grid1.DefaultCellStyle.ForeColor = Color.Black;
            Grid1.DefaultCellStyle.BackColor = Color.White;
            Grid1.DefaultCellStyle.SelectionForeColor = Color.Black;
            Grid1.DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;

            Grid1.AlternatingRowsDefaultCellStyle.ForeColor = Color.Black;
            Grid1.AlternatingRowsDefaultCellStyle.BackColor = Color.White;
            Grid1.AlternatingRowsDefaultCellStyle.SelectionForeColor = Color.Black;
            Grid1.AlternatingRowsDefaultCellStyle.SelectionBackColor = Color.LightSteelBlue;

            Grid1.DefaultCellStyle.Font = new Font("Arial", 8, GraphicsUnit.Point);
            Grid1.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
            Grid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            Grid1.MultiSelect = false;

            Grid1.ColumnCount = 1;
            // Rows are cleared before adding, so row i in the loop below is the i-th added row,
            // which AggiungiImgSimbolo relies on.
            Grid1.Rows.Clear();
            Grid1.Columns[0].Name = this.titoletto;
            Grid1.Columns[0].HeaderText = this.titoletto;
            
            String NomeFile = ""; 
            String dirEseguibile = CalmeRex.Classes.ProgramHub.PathEseguibile + "\\" + CalmeRex.Classes.ProgramHub.DirSimboliESK + "\\";

            if ( SimboliValidi > 0 )
            {
                for ( int i = 0 ; i < list.Count ; i++ )
                {
                    // The guard keeps the index inside the 99 slots of SimbolName.
                    if (i < SimbolName.Length)
                        SimbolName[i] = list[i];

                    NomeFile = dirEseguibile + list[i];
                    this.AggiungiImgSimbolo( NomeFile, i );
                }
            }
            else if ( SimboliValidi == 0 )
            {
                // The placeholder file name is stored in slot 0, so confirming with this row
                // returns the placeholder as the symbol.
                this.SimbolName[0] = CalmeRex.Classes.ProgramHub.FileSimboloNoComponent;
                NomeFile = dirEseguibile + this.SimbolName[0];
                this.AggiungiImgSimboloNoImgComp(NomeFile, 0, Altro);
            }

            // 180 matches the 180 x 180 bitmap made by GeneraThumbnail, so each thumbnail fills
            // its cell.
            foreach ( DataGridViewColumn col in Grid1.Columns )
                ((DataGridViewImageColumn)col).Width = 180;

            foreach (DataGridViewRow row in Grid1.Rows)
                row.Height = 180;
        }

        #region PRIVATE FUNCTIONS

        /// <summary>
        /// Linear scan of the disabled-family list; it returns true if any entry equals id_fam.
        /// </summary>
        private Boolean bCheckDisabledNode(Int32 id_fam)
        {
            Boolean bResult = false;
            for (Int32 i = 0; i < CalmeRex.Classes.Constants.aiIdFamDisabilitate.Length; i++)
            {                
                if (id_fam == CalmeRex.Classes.Constants.aiIdFamDisabilitate[i])
                    bResult = true;
            }
            return bResult;
        }

        /// <summary>
        /// Appends a row and puts the rendered symbol in it; iIndiceRiga must be the index of that
        /// new row.
        /// </summary>
        private void AggiungiImgSimbolo(String sPathFileSimbolo, Int32 iIndiceRiga)
        {
            Grid1.Rows.Add();

            LoadSimbolo(sPathFileSimbolo);
            Grid1.Rows[iIndiceRiga].Cells[0].Value = Simbolo.Image;
            Simbolo.Dispose();
        }

        /// <summary>
        /// Same as AggiungiImgSimbolo, but the placeholder symbol gets sCodArt written into its
        /// text item before rendering.
        /// </summary>
        private void AggiungiImgSimboloNoImgComp(String sPathFileSimbolo, Int32 iIndiceRiga, String sCodArt)
        {
            Grid1.Rows.Add();

            LoadSimboloNoImgComp(sPathFileSimbolo, sCodArt);
            Grid1.Rows[iIndiceRiga].Cells[0].Value = Simbolo.Image;
            Simbolo.Dispose();
        }

        //V6R4_2017-02: modifica per variazione nuova struttura DB (da 8 a 9 caratteri)
        private string Radice(string CODIND)
        {
            String Jolly = "";

            // Returns the prefix before the first "00" pair at an even position; for
            // "010203000000000000" it checks 01, 02, 03, finds 00 at index 6 and returns "010203".
            // A code of another length, one starting with 00, or one with no 00 pair returns an
            // empty string.
            if (CODIND.Length == iIndustrialCodeLength)
            {
                for (int i = 0; i < iIndustrialCodeLength; i += 2)
                {
                    if (CODIND.Substring(i, 2) == "00")
                    {
                        Jolly = CODIND.Substring(0, i);
                        break;
                    }
                }
            }

            return Jolly;
        }

        /// <summary>
        /// When the file does not exist nothing is rendered, and Simbolo.Image keeps whatever image
        /// it already had.
        /// </summary>
        private void LoadSimbolo(string NomeFileSimbolo)
        {
            if (File.Exists(NomeFileSimbolo))
            {
                SelvaTec.XmlEngine.XmlEngine xengine = new SelvaTec.XmlEngine.XmlEngine();
                xengine.LoadDocument(NomeFileSimbolo);

                GeneraThumbnail(xengine);
            }
        }

        private void LoadSimboloNoImgComp(String NomeFileSimbolo, String sCodArt)
        {
            if (File.Exists(NomeFileSimbolo))
            {
                SelvaTec.XmlEngine.XmlEngine xengine = new SelvaTec.XmlEngine.XmlEngine();
                xengine.LoadDocument(NomeFileSimbolo);
                // Sets the text item in the loaded document so the placeholder shows the article
                // code.
                xengine.Set("item_1.testo:value", sCodArt);

                GeneraThumbnail(xengine);
            }
        }
        
        /// <summary>
        /// Renders the symbol document into a new 180 x 180 bitmap and leaves it in Simbolo.Image;
        /// the Graphics is disposed, but the bitmap stays with the image.
        /// </summary>
        private void GeneraThumbnail( SelvaTec.XmlEngine.XmlEngine xengine )
        {
            Bitmap bm = new Bitmap(180, 180);
            CalmeRex.Classes.Symbol.Simbolo sim = new CalmeRex.Classes.Symbol.Simbolo(xengine);

            using (Graphics g = Graphics.FromImage(bm))
            {
                sim.DrawToGraphics(g, bm.Size, Point.Empty);
            }

            Simbolo.Image = bm;
        }

        /// <summary>
        /// Multiplies each point by the ratio in place and truncates toward zero; for example (10,
        /// 15) with 0.5 becomes (5, 7).
        /// </summary>
        private void ScalaPunti(Point[] _pts, float _rapporto)
        {
            for (int i = 0; i < _pts.Length; i++)
            {
                _pts[i].X = (int)((float)_pts[i].X * _rapporto);
                _pts[i].Y = (int)((float)_pts[i].Y * _rapporto);
            }
        }

        /// <summary>
        /// Hides the ID, producer and family columns and shares the remaining width 20/80 between
        /// code and description; for a client width of 508, 484 is left, which gives 96 and 387
        /// pixels.
        /// </summary>
        private void SetColumns()
        {
            // Returns while the grid has fewer than three columns, as happens before any table is
            // bound.
            if (Grid.Columns.Count < 3)
                return;

            int iWidthGrid = Grid.ClientSize.Width - 24;
            try 
            {                
                Grid.Columns[0].Visible = false;
                Grid.Columns[0].Width = 0;
                                
            }
            catch { }
            try
            {
                                
                Grid.Columns[1].Visible = false;
                Grid.Columns[1].Width = 0;
            }
            catch { }
            // Each column is set in its own try block, so a missing column 3 or 4 does not stop
            // the others from being set.
            try
            {                
                Grid.Columns[2].HeaderText = this.colonna[0];
                Grid.Columns[2].Width = ( iWidthGrid * 20) / 100;
            }
            catch { }
            try
            {                
                Grid.Columns[3].HeaderText = this.colonna[1];                
                Grid.Columns[3].Width = (iWidthGrid * 80) / 100;
            }
            catch { }
            try
            {                
                Grid.Columns[4].Visible = false;
                Grid.Columns[4].Width = 0;
            }
            catch { }
        }

        #endregion PRIVATE FUNCTIONS

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Mono's grid clears its selection while it is disposed; the closed database must not
            // be asked for the symbols again.
            Grid.SelectionChanged -= new System.EventHandler(this.Grid_SelectionChanged);
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelArticoli));
            this.BTNcerca = new System.Windows.Forms.Button();
            this.LBLfam = new System.Windows.Forms.Label();
            this.TXTcerca = new System.Windows.Forms.TextBox();
            this.TreeFam = new System.Windows.Forms.TreeView();
            this.Grid1 = new System.Windows.Forms.DataGridView();
            this.Column1 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Grid = new System.Windows.Forms.DataGridView();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.MENUannulla = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu01 = new System.Windows.Forms.MenuStrip();
            this.MENUconferma = new System.Windows.Forms.ToolStripMenuItem();
            this.Simbolo = new System.Windows.Forms.PictureBox();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelCERCA = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).BeginInit();
            this.Menu01.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Simbolo)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelCERCA.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BTNcerca
            // 
            this.BTNcerca.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BTNcerca.Location = new System.Drawing.Point(453, 29);
            this.BTNcerca.Name = "BTNcerca";
            this.BTNcerca.Size = new System.Drawing.Size(52, 20);
            this.BTNcerca.TabIndex = 12;
            this.BTNcerca.Text = "Cerca";
            this.BTNcerca.UseVisualStyleBackColor = true;
            this.BTNcerca.Click += new System.EventHandler(this.BTNcerca_Click);
            // 
            // LBLfam
            // 
            this.LBLfam.BackColor = System.Drawing.Color.White;
            this.LBLfam.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelCERCA.SetColumnSpan(this.LBLfam, 2);
            this.LBLfam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LBLfam.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.LBLfam.ForeColor = System.Drawing.Color.Black;
            this.LBLfam.Location = new System.Drawing.Point(3, 0);
            this.LBLfam.Name = "LBLfam";
            this.LBLfam.Size = new System.Drawing.Size(502, 26);
            this.LBLfam.TabIndex = 11;
            this.LBLfam.Text = "Tutti i prodotti";
            this.LBLfam.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // TXTcerca
            // 
            this.TXTcerca.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TXTcerca.Location = new System.Drawing.Point(3, 29);
            this.TXTcerca.Name = "TXTcerca";
            this.TXTcerca.Size = new System.Drawing.Size(444, 20);
            this.TXTcerca.TabIndex = 10;
            // 
            // TreeFam
            // 
            this.TreeFam.BackColor = System.Drawing.Color.White;
            this.TreeFam.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TreeFam.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TreeFam.ForeColor = System.Drawing.Color.Black;
            this.TreeFam.HideSelection = false;
            this.TreeFam.Location = new System.Drawing.Point(3, 3);
            this.TreeFam.Name = "TreeFam";
            this.TreeFam.PathSeparator = " \\ ";
            this.TreeFam.Size = new System.Drawing.Size(254, 234);
            this.TreeFam.TabIndex = 2;
            this.TreeFam.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.TreeFam_NodeMouseClick);
            // 
            // Grid1
            // 
            this.Grid1.AllowUserToAddRows = false;
            this.Grid1.AllowUserToDeleteRows = false;
            this.Grid1.AllowUserToOrderColumns = true;
            this.Grid1.AllowUserToResizeColumns = false;
            this.Grid1.AllowUserToResizeRows = false;
            this.Grid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column1});
            this.Grid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid1.Location = new System.Drawing.Point(0, 0);
            this.Grid1.Name = "Grid1";
            this.Grid1.ReadOnly = true;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid1.RowHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.Grid1.Size = new System.Drawing.Size(260, 167);
            this.Grid1.TabIndex = 0;
            this.Grid1.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid1_CellMouseDoubleClick);
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.ReadOnly = true;
            // 
            // Grid
            // 
            this.Grid.AllowUserToAddRows = false;
            this.Grid.AllowUserToDeleteRows = false;
            this.Grid.AllowUserToOrderColumns = true;
            this.Grid.AllowUserToResizeRows = false;
            this.Grid.BackgroundColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.NullValue = null;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.Grid.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.Grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.Color.White;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.Color.Black;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.Grid.DefaultCellStyle = dataGridViewCellStyle3;
            this.Grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Grid.GridColor = System.Drawing.Color.Silver;
            this.Grid.Location = new System.Drawing.Point(3, 61);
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
            this.Grid.Size = new System.Drawing.Size(508, 353);
            this.Grid.TabIndex = 4;
            this.Grid.SelectionChanged += new System.EventHandler(this.Grid_SelectionChanged);
            // 
            // toolTip1
            // 
            this.toolTip1.IsBalloon = true;
            this.toolTip1.ToolTipIcon = System.Windows.Forms.ToolTipIcon.Info;
            // 
            // MENUannulla
            // 
            this.MENUannulla.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.MENUannulla.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MENUannulla.Name = "MENUannulla";
            this.MENUannulla.Size = new System.Drawing.Size(60, 20);
            this.MENUannulla.Text = "Annulla";
            this.MENUannulla.Click += new System.EventHandler(this.Menu_Annulla);
            // 
            // Menu01
            // 
            this.Menu01.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.MENUannulla,
            this.MENUconferma});
            this.Menu01.Location = new System.Drawing.Point(0, 0);
            this.Menu01.Name = "Menu01";
            this.Menu01.Size = new System.Drawing.Size(784, 24);
            this.Menu01.TabIndex = 17;
            this.Menu01.Text = "menuStrip1";
            // 
            // MENUconferma
            // 
            this.MENUconferma.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.MENUconferma.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MENUconferma.ImageTransparentColor = System.Drawing.Color.Green;
            this.MENUconferma.Name = "MENUconferma";
            this.MENUconferma.Size = new System.Drawing.Size(74, 20);
            this.MENUconferma.Text = "Conferma";
            this.MENUconferma.Click += new System.EventHandler(this.Menu_Conferma);
            // 
            // Simbolo
            // 
            this.Simbolo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Simbolo.Location = new System.Drawing.Point(0, 0);
            this.Simbolo.Name = "Simbolo";
            this.Simbolo.Size = new System.Drawing.Size(260, 167);
            this.Simbolo.TabIndex = 23;
            this.Simbolo.TabStop = false;
            this.Simbolo.Visible = false;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BackColor = System.Drawing.Color.DarkGray;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 24);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.DarkGray;
            this.splitContainer1.Panel1.Controls.Add(this.splitContainer2);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.splitContainer1.Panel2.Controls.Add(this.tableLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(784, 417);
            this.splitContainer1.SplitterDistance = 260;
            this.splitContainer1.SplitterWidth = 10;
            this.splitContainer1.TabIndex = 25;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.panel1);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.Grid1);
            this.splitContainer2.Panel2.Controls.Add(this.Simbolo);
            this.splitContainer2.Size = new System.Drawing.Size(260, 417);
            this.splitContainer2.SplitterDistance = 240;
            this.splitContainer2.SplitterWidth = 10;
            this.splitContainer2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.panel1.Controls.Add(this.TreeFam);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(260, 240);
            this.panel1.TabIndex = 3;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.Controls.Add(this.Grid, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelCERCA, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 2;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(514, 417);
            this.tableLayoutPanel1.TabIndex = 23;
            // 
            // panelCERCA
            // 
            this.panelCERCA.AutoSize = true;
            this.panelCERCA.ColumnCount = 2;
            this.panelCERCA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.panelCERCA.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.panelCERCA.Controls.Add(this.LBLfam, 0, 0);
            this.panelCERCA.Controls.Add(this.TXTcerca, 0, 1);
            this.panelCERCA.Controls.Add(this.BTNcerca, 1, 1);
            this.panelCERCA.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelCERCA.Location = new System.Drawing.Point(3, 3);
            this.panelCERCA.Name = "panelCERCA";
            this.panelCERCA.RowCount = 2;
            this.panelCERCA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.panelCERCA.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.panelCERCA.Size = new System.Drawing.Size(508, 52);
            this.panelCERCA.TabIndex = 13;
            // 
            // SelArticoli
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.ClientSize = new System.Drawing.Size(784, 441);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.Menu01);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelArticoli";
            this.Text = "Selezione articoli";
            this.Load += new System.EventHandler(this.SelArticoli_Load);
            this.Resize += new System.EventHandler(this.SelArticoli_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Grid)).EndInit();
            this.Menu01.ResumeLayout(false);
            this.Menu01.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Simbolo)).EndInit();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panelCERCA.ResumeLayout(false);
            this.panelCERCA.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
