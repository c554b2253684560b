/*
 * Shows the current drawing's product entries as an editable parts list and writes the edited list
 * back when the window closes. FillDrawComponents turns each key of
 * ProgramHub.DisegnoCorrente.ListaProdotti into RigaProdotto rows in righe, and LeggiDaDisegno
 * expands component sets from the database. FillGrid then shows the visible, unmerged rows in
 * Grid1. Hidden grid column 0 holds each row's Idriga, which is how every handler finds the
 * matching righe entry. Add, delete, move, merge, sort and cell edits change righe and refill the
 * grid. Copia renders the list into the hidden MetaDraw control and pastes it into the drawing,
 * Esporta writes text, and Distinta_FormClosing rebuilds the dictionary from righe.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Diagnostics;
using System.ComponentModel;
using System.Data.Odbc;

using BTIS.MetaDraw;

using CalmeRex.Classes;
using CalmeRex.Forms;
using CalmeRex.DBInterface;
using CalmeRex.Classes.Utils;

using SelvaTec.SecurityEngine;

namespace CalmeRex.DistintaMateriali
{
	public class Distinta : System.Windows.Forms.Form
	{
        /// <summary>
        /// Holds the grid's display settings. Visibile has one flag per grid column index, ten
        /// flags for columns 0 to 9; GetProperty fills it and MostraColonne reads it. Layer is set
        /// by the constructor and by LayerMenu_Click.
        /// </summary>
        public class elenco
        {
            private string nomeProgetto;
            private string nomeDisegno;
            private string titolo;
            private float fontSize;
            private int layer;
            private Boolean accumulo = false;
            private Boolean globale = false;
            private int ordinamento;
            /// <summary>
            /// Exposed only through a getter, so callers change the flags in place instead of
            /// replacing the array. GetProperty never sets index 7, so it keeps its default false.
            /// </summary>
            private Boolean[] visibile = new Boolean[10];

            public elenco()
            {
            }
            public string NomeProgetto
            {
                get
                {
                    return (nomeProgetto);
                }
                set
                {
                    nomeProgetto = value;
                }
            }
            public string NomeDisegno
            {
                get
                {
                    return (nomeDisegno);
                }
                set
                {
                    nomeDisegno = value;
                }
            }
            public string Titolo
            {
                get
                {
                    return (titolo);
                }
                set
                {
                    titolo = value;
                }
            }
            public float FontSize
            {
                get
                {
                    return (fontSize);
                }
                set
                {
                    fontSize = value;
                }
            }
            public int Layer
            {
                get
                {
                    return (layer);
                }
                set
                {
                    layer = value;
                }
            }
            public int Ordinamento
            {
                get
                {
                    return (ordinamento);
                }
                set
                {
                    ordinamento = value;
                }
            }
            public Boolean Accumulo
            {
                get
                {
                    return (accumulo);
                }
                set
                {
                    accumulo = value;
                }
            }
            public Boolean Globale
            {
                get
                {
                    return (globale);
                }
                set
                {
                    globale = value;
                }
            }
            public Boolean[] Visibile
            {
                get
                {
                    return (visibile);
                }
            }
        }
		#region intellisense
		private System.Windows.Forms.MenuStrip menuStrip1;
        private ContextMenuStrip cmsMenu3D;
        private ToolStripMenuItem contextVisualizza3D;
        private ToolStripMenuItem contextRiceviEmail3D;
        private ToolStripMenuItem contextDownload3D;
		private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem CopiaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem esportaToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem uscitaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem visualizzaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem codiceToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem descrizioneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem designazioneToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem quantitàToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem noteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem modello3DToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dataSheeToolStripMenuItem;		private System.Windows.Forms.ToolStripMenuItem layerToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layer1ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layer2ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layer3ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layer4ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layer5ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layer6ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layer7ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem layer8ToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem azioniToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem aggiungiRigaToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem eliminaRigaSelezionataToolStripMenuItem;
		
		private System.Windows.Forms.DataGridView Grid1;

        /// <summary>
        /// Display settings shared by GetProperty, MostraColonne and LayerMenu_Click.
        /// </summary>
        public elenco proprieta = new elenco();
        /// <summary>
        /// Replaced by the connection ProgramHub.OpenDB returns each time LeggiDaDisegno expands a
        /// component set.
        /// </summary>
        public OdbcConnection conn = new OdbcConnection();
        /// <summary>
        /// Database settings filled in InitializeMessageText. LeggiDaDisegno reads GENERALE.Lingua
        /// from here to name the article table, so they must be set before FillArray runs.
        /// </summary>
        public CalmeRex.DBInterface.Config dato = new CalmeRex.DBInterface.Config();
        /// <summary>
        /// The list model behind the grid. It also keeps rows the grid does not show, merged or
        /// invisible ones, so grid row indexes and righe indexes match only while no row is hidden.
        /// </summary>
        public List<RigaProdotto> righe;

		/// <summary>
		/// Hidden except during the double-click preview; Copia draws the list into it to produce
		/// the clipboard metafile.
		/// </summary>
		private MetaDraw disegno;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private int[] aDimensioniColonne;
        private int[] aDimensioniCumulate;
        /// <summary>
        /// Passed unchanged to IncollaPartList when the list is pasted into the drawing.
        /// </summary>
        private System.Drawing.Rectangle rectBounds;
        private System.Windows.Forms.ToolStripMenuItem compattaProdottiUgualiToolStripMenuItem;
        /// <summary>
        /// A single progress dialog reused by every 3D-link lookup. contextVisualizza3D shows it
        /// modally and the worker's completion handler closes it.
        /// </summary>
        private ProgressForm frmProgress = new ProgressForm();
        private Button btnSpostaSu;
        private Button btnSpostaGiu;
        private ToolTip btnSuTip;
        private ToolTip btnGiuTip;
        /// <summary>
        /// Grid row index of the selected row, or -1. iSelezioneAttuale sets it as a side effect,
        /// and fuoco reads it right after that call.
        /// </summary>
        private int rigaattuale;
        private System.ComponentModel.IContainer components;

		#endregion

		/// <summary>
		/// Setup order matters. InitializeMessageText fills the database settings LeggiDaDisegno
		/// needs, and SetGrid creates the ten columns FillGrid requires. FillArray then builds
		/// righe from the drawing, and GetProperty sets the column flags that FillGrid's call to
		/// MostraColonne applies.
		/// </summary>
		public Distinta(string p_sColonneVisibili, int p_iLayerId, System.Drawing.Rectangle p_rectBounds)
		{
			InitializeComponent();
            InitializeMessageText();

            // The drawing control is only a rendering surface for Copia, so it is read-only and
            // starts hidden behind the grid.
            disegno.EditMode = EditMode.ReadOnly;
            disegno.Visible = false;

            righe = new List<RigaProdotto>();

            rectBounds = p_rectBounds;

            aDimensioniColonne = new int[6];
            aDimensioniCumulate = new int[6];
			
			// Set proprietà
			proprieta.Layer = 8;
			// The layer menu caption mirrors the default layer 8 set just above; LayerMenu_Click
			// keeps the two in step afterwards.
			layerToolStripMenuItem.Text = layer8ToolStripMenuItem.Text;

			SetGrid();

            FillArray();
            GetProperty();
            FillGrid();
		}

		private void Griglia_Load(object sender, System.EventArgs e)
		{
			// Ridimensiona places Grid1 under the menu on load and again on every resize.
			Ridimensiona();
		}

		private void Griglia_Resize(object sender, System.EventArgs e)	
		{
			Ridimensiona();
		}

        /// <summary>
        /// Wraps FillDrawComponents. An exception stops the fill, righe keeps the rows added up to
        /// that point, and the window still opens.
        /// </summary>
        private void FillArray()
        {
            try
            {
                FillDrawComponents();
            }
            catch (Exception e1)
            {

            }
        }

        /// <summary>
        /// Builds righe from the drawing's product dictionary in key order and gives each row a
        /// running Idriga. It handles three kinds of keys: COMP_MANUALE_ rows typed in this window,
        /// COMP_MULTI_ rows for the extra members of a component set, and all other keys, which it
        /// reads from the drawing through LeggiDaDisegno.
        /// </summary>
        private void FillDrawComponents()
        {
            // Running row number. Example with keys A, S (a set of three members), COMP_MULTI_S_1
            // and COMP_MULTI_S_2 in that order: A gets 1, S's first member gets 2, and the stored
            // multi rows get 3 and 4. After the loop, the two deferred members of S take over 3
            // and 4.
            int iIndex = 0;
            RigaProdotto oRiga = new RigaProdotto();
            // Set members re-read from the database whose COMP_MULTI_ key is already stored. After
            // the loop they replace the stored rows.
            System.Collections.ArrayList arrListaChiaviMultiple = new System.Collections.ArrayList();
            System.Collections.ArrayList arrRighe;
            foreach (var oKey in ProgramHub.DisegnoCorrente.ListaProdotti.Keys)
            {
                String keyStr = oKey.ToString();
                iIndex++;
                // A manual row is rebuilt from the string stored under its key, which
                // Distinta_FormClosing writes with ToString.
                if (keyStr.StartsWith("COMP_MANUALE_")) // righe manuali
                {
                    oRiga = new RigaProdotto(ProgramHub.DisegnoCorrente.ListaProdotti[oKey].ToString());
                    oRiga.Idriga = iIndex;
                    righe.Add(oRiga);
                }
                else if (keyStr.StartsWith("COMP_MULTI_")) // righe multiple
                {
                    // Recovers the set's own key by cutting off the trailing counter and then the
                    // prefix. For example, COMP_MULTI_SYM_1_2 becomes COMP_MULTI_SYM_1 and then
                    // SYM_1.
                    String sKeyOriginal = keyStr.Substring(0, keyStr.LastIndexOf("_")).Replace("COMP_MULTI_", "");
                    // controllo che l'oggetto non sia stato cancellato
                    if (ProgramHub.DisegnoCorrente.ListaProdotti.Keys.Contains(sKeyOriginal)
                        && ((Articoli)ProgramHub.DisegnoCorrente.ListaProdotti[sKeyOriginal]).Visibile)
                    {
                        // The stored member row is kept only while its set's key is still in the
                        // dictionary and that product is visible; otherwise it is left out of
                        // righe.
                        oRiga = new RigaProdotto(ProgramHub.DisegnoCorrente.ListaProdotti[oKey].ToString());
                        oRiga.Idriga = iIndex;
                        righe.Add(oRiga);
                    }                    
                }
                else    // righe standard                    
                {
                    // For a set, LeggiDaDisegno returns one row per member. The first keeps this
                    // key, and the rest are keyed COMP_MULTI_<key>_1, _2 and so on.
                    arrRighe = LeggiDaDisegno(oKey.ToString());
                    if (arrRighe.Count > 0)
                    {
                        // The loop increment already counted this key, so stepping back lets the
                        // first kept row reuse that number. A key that yields no row still uses up
                        // one number, which leaves a gap.
                        iIndex--;
                    }
                    for (int i = 0; i < arrRighe.Count; i++)
                    {
                        oRiga = (RigaProdotto)arrRighe[i];
                        // A member row whose COMP_MULTI_ key already exists in the dictionary is
                        // deferred instead of numbered. The stored row for that key gets its own
                        // number in the COMP_MULTI_ branch.
                        if (oRiga.KeyList.StartsWith("COMP_MULTI") && 
                            ProgramHub.DisegnoCorrente.ListaProdotti.ContainsKey(oRiga.KeyList))
                        {
                            arrListaChiaviMultiple.Add(oRiga);
                        }
                        else
                        {
                            iIndex++;
                            oRiga.Idriga = iIndex;
                            righe.Add(oRiga);
                        }
                    }
                }
            }
            // righe multiple
            foreach (RigaProdotto oRigOrig in arrListaChiaviMultiple)
            {
                // Runs after the loop because the stored COMP_MULTI_ row may come later in key
                // order. The fresh database row takes the stored row's place and number. A
                // deferred row with no stored counterpart is dropped.
                oRiga = righe.Find(oRig => oRig.KeyList == oRigOrig.KeyList);
                if (oRiga != null)
                {
                    oRigOrig.Idriga = oRiga.Idriga;
                    righe[righe.IndexOf(oRiga)] = oRigOrig;
                }
            }
        }

        /// <summary>
        /// Reads the rows for one drawing key. It returns an empty list when the product is not
        /// visible, when a link row is turned off by preference, or when anything inside the try
        /// throws. The cast runs before the try, so a value that is not an Articoli raises
        /// InvalidCastException to the caller.
        /// </summary>
        private ArrayList LeggiDaDisegno(String skey)
        {
            string pcodice = "";
            string pdescri = "";
            int pquant;
            string pdesignaz;
            string pnote;
            RigaProdotto oRiga = new RigaProdotto();
            Articoli oArticolo;
            OdbcCommand DBCommand = new OdbcCommand();
            OdbcDataReader DBReader;
            String sSQL = "";
            ArrayList arrRighe = new ArrayList();
            oArticolo = (Articoli)ProgramHub.DisegnoCorrente.ListaProdotti[skey];
            try
            {
                if (oArticolo.Visibile)
                {                    
                    // The tag reads below come after this search for the object whose ID tag
                    // equals the key. Designazione and Note fall back to an empty string, and
                    // TipoComponente to -1, when the tag is absent.
                    ProgramHub.DisegnoCorrente.PannelloMetaDraw.FindObjectTags("ID", skey, BTIS.MetaDraw.FindTagsFlags.FTF_RECURSE);
                    pcodice = oArticolo.Codice;
                    pdescri = oArticolo.Descrizione;
                    pquant = Convert.ToInt32(oArticolo.Quantita);
                    pdesignaz = "";
                    if (ProgramHub.DisegnoCorrente.PannelloMetaDraw.get_ObjTags("Designazione") != null)
                    {
                        pdesignaz = ProgramHub.DisegnoCorrente.PannelloMetaDraw.get_ObjTags("Designazione").ToString() ?? "";
                    }
                    pnote = "";
                    if (ProgramHub.DisegnoCorrente.PannelloMetaDraw.get_ObjTags("Note") != null)
                    {
                        pnote = ProgramHub.DisegnoCorrente.PannelloMetaDraw.get_ObjTags("Note").ToString() ?? "";
                    }
                    int iTipoComponente = -1;
                    if (ProgramHub.DisegnoCorrente.PannelloMetaDraw.get_ObjTags("TipoComponente") != null)
                    {
                        iTipoComponente = Convert.ToInt32(ProgramHub.DisegnoCorrente.PannelloMetaDraw.get_ObjTags("TipoComponente"));
                    }
                    // gestione set di componenti
                    if (iTipoComponente == 2)
                    {
                        conn = ProgramHub.OpenDB();
                        // The article table name is built from the language code set in
                        // InitializeMessageText.
                        string tab = "B00" + dato.GENERALE.Lingua;
                        sSQL = " SELECT " + tab + ".ID_ART, " + tab + ".COD_ART, " + tab + ".DESCRI ";
                        sSQL += " FROM COMPONENTI INNER JOIN " + tab + " ON COMPONENTI.ID_ART = " + tab + ".ID_ART ";
                        // ODBC binds ? placeholders by position, so the @COD_COMP name is only a
                        // label. A null code is sent as an empty string.
                        sSQL += " WHERE (((COMPONENTI.COD_COMP)=?));";
                        DBCommand.CommandText = sSQL;
                        DBCommand.Parameters.AddWithValue("@COD_COMP", pcodice ?? "");
                        DBCommand.Connection = conn;
                        DBReader = DBCommand.ExecuteReader();

                        int iCont = 0;
                        String sKey = skey;
                        while (DBReader.Read())
                        {
                            Articoli oArt = new Articoli();
                            String sCodice = "";
                            string sDescri = "";
                            int iID = 0;
                            // NULL columns leave the ID at 0 and the code and description empty.
                            if(!DBReader.IsDBNull(0))
                                iID = DBReader.GetInt32(0);
                            if (!DBReader.IsDBNull(1))
                                sCodice = DBReader.GetString(1);
                            if (!DBReader.IsDBNull(2))
                                sDescri = DBReader.GetString(2);
                            
                            oArt.Codice = sCodice;
                            oArt.Descrizione = sDescri;
                            oArt.ID = iID;

                            // Only the first member keeps the drawing key. With key K and three
                            // members, the keys are K, COMP_MULTI_K_1 and COMP_MULTI_K_2.
                            if(iCont > 0)
                                sKey = "COMP_MULTI_" + skey + "_" + iCont;
                            // FillDrawComponents replaces the Idriga given here. Id carries the
                            // article ID read from the database.
                            oRiga = new RigaProdotto(1000, 0, iID, sCodice, sDescri, pdesignaz, pnote, pquant, pquant, true, false, false, false, sKey, oArt);
                            arrRighe.Add(oRiga);
                            iCont++;
                        }
                        DBReader.Close();
                        DBCommand.Dispose();
                        ProgramHub.CloseDB(conn);                        
                    }
                    else if (iTipoComponente == 4) // visualizza link
                    {
                        // Link objects appear only when Preferenze.VisualizzaLinkInDistinta is
                        // set. Their Id is the COMPONENTE_LINK value, which FillGrid checks to
                        // drop the link buttons.
                        if (Preferenze.VisualizzaLinkInDistinta)
                        {
                            oRiga = new RigaProdotto(2000, 0, (int)CalmeRex.Forms.RigaEntity.TipoComponente.COMPONENTE_LINK,
                                                    pcodice, pdescri, pdesignaz, pnote, pquant, pquant,
                                                    true, false, false, false, skey, oArticolo);
                            arrRighe.Add(oRiga);
                        }
                    }
                    else
                    {
                        // Every other type gives one row with Id 0, built from the Articoli
                        // fields.
                        oRiga = new RigaProdotto(2000, 0, 0, pcodice, pdescri, pdesignaz, pnote, pquant, pquant, true, false, false, false, skey, oArticolo);
                        arrRighe.Add(oRiga);
                    }
                }                
            }
            catch (Exception e1)
            {
            }
            return(arrRighe);
        }

        /// <summary>
        /// Rebuilds Grid1 from righe, in righe order, showing only rows that are visible and not
        /// merged. It returns at once when the columns from SetGrid are missing.
        /// </summary>
        private void FillGrid()
        {

            // ritorna alla funzione esterna se non vi sono righe nella griglia
            if (Grid1.ColumnCount < 2)
            {
                return;
            }

            int iCont = 0;
            Grid1.Rows.Clear();
            try
            {
                for (int i = 0; i < righe.Count; i++)
                {
                    if (righe[i].Visibile && !righe[i].Accorpato)
                    {
                        Grid1.RowCount = Grid1.RowCount + 1;
                        Grid1.Rows[iCont].Cells[0].Value = righe[i].Idriga;
                        // Column 1 is a display position renumbered on each fill, unlike the
                        // Idriga in column 0. With Idriga 1 to 4 where the second row is merged,
                        // the shown rows get positions 1, 2 and 3 and Idriga 1, 3 and 4.
                        Grid1.Rows[iCont].Cells[1].Value = iCont + 1;
                        Grid1.Rows[iCont].Cells[2].Value = righe[i].Codice;
                        Grid1.Rows[iCont].Cells[3].Value = righe[i].Descrizione;
                        Grid1.Rows[iCont].Cells[4].Value = righe[i].Designazione;
                        Grid1.Rows[iCont].Cells[5].Value = righe[i].Quantita;
                        Grid1.Rows[iCont].Cells[6].Value = righe[i].Note;
                        Grid1.Rows[iCont].Cells[7].Value = righe[i].RigaManuale;
                        // Manual and link rows get plain text cells in columns 8 and 9, so no 3D
                        // or datasheet button is offered for them.
                        if (righe[i].RigaManuale || righe[i].Id == (int)Forms.RigaEntity.TipoComponente.COMPONENTE_LINK)
                        {
                            DataGridViewTextBoxCell tcLink3D = new DataGridViewTextBoxCell();
                            DataGridViewTextBoxCell tcLinkDatasheet = new DataGridViewTextBoxCell();
                            Grid1.Rows[iCont].Cells[8] = tcLink3D;
                            Grid1.Rows[iCont].Cells[9] = tcLinkDatasheet;
                        }
                        iCont++;
                    }
                }
                // Column visibility from proprieta.Visibile is reapplied after every fill.
                MostraColonne();
                disegno.Visible = false;
            }
            catch (Exception e1)
            {
            }
        }

        private void AggiungiRigaVuota()
        {
            // A default RigaProdotto gives an empty manual row.
            AggiungiRigaManuale(new RigaProdotto());
        }

        /// <summary>
        /// Adds a manual row to both righe and the drawing's dictionary, then refills the grid. The
        /// new Idriga comes from ListUtil.iGetMinNotUsed over every row's Idriga, hidden rows
        /// included. A result of 0 throws before anything changes.
        /// </summary>
        private void AggiungiRigaManuale(RigaProdotto oRiga)
        {
            int iIndex = 0;
            Boolean bRigaManuale = true;
            iIndex = ListUtil.iGetMinNotUsed(lGetListaIndici(righe));
            if (iIndex == 0) throw new System.Exception("AggiungiRiga:invalid index");
            // ritorna alla funzione esterna se non vi sono righe nella griglia
            if (Grid1.ColumnCount < 2)
            {
                return;
            }
            try
            {
                // The COMP_MANUALE_ prefix is how FillDrawComponents and Distinta_FormClosing
                // recognise manual rows. The rest of the key is the MD5 of the given row's Idriga
                // joined with the UTC time.
                String skey = "COMP_MANUALE_";
                object idRiga = oRiga.Idriga;
                DateTime dtTime = DateTime.Now;
                dtTime = dtTime.ToUniversalTime();
                skey += MD5Calc.CalculateMD5Hash(idRiga + dtTime.ToString());
                // The copy keeps every field of the given row but takes the new Idriga, the manual
                // flag, the new key and a fresh Articoli.
                oRiga = new RigaProdotto(iIndex, oRiga.Progressivo, oRiga.Id, oRiga.Codice, oRiga.Descrizione, oRiga.Designazione, oRiga.Note, oRiga.Quantita, oRiga.QToriginale, oRiga.Visibile, oRiga.Compattato, oRiga.Accorpato, bRigaManuale, skey, new Articoli());
                // Until closing, the dictionary holds the RigaProdotto object itself;
                // Distinta_FormClosing then stores its ToString form instead.
                ProgramHub.DisegnoCorrente.ListaProdotti.Add(skey, oRiga);
                righe.Add(oRiga);
                FillGrid();
                // Reselects the grid row whose Idriga matches the selection present after the
                // refill.
                SettaFuoco();
            }
            catch (Exception e1)
            {
            }
        }

        /// <summary>
        /// Collects the Idriga of every row in the list, hidden and merged ones included, so a new
        /// index cannot repeat any of them.
        /// </summary>
        private List<int> lGetListaIndici(List<RigaProdotto> lRighe)
        {
            List<int> lInt = new List<int>();
            RigaProdotto oRiga = new RigaProdotto();
            for (int i = 0; i < lRighe.Count; i++)
            {
                oRiga = lRighe[i];
                lInt.Add(oRiga.Idriga);
            }

            return lInt;
        }

        /// <summary>
        /// Deletes the selected row from righe. A compacted row takes its merged rows with it,
        /// found as rows with the same code and the merged flag. Manual rows also leave the
        /// dictionary at once; other rows leave it only when Distinta_FormClosing rebuilds it from
        /// righe.
        /// </summary>
        private void EliminaRiga()
        {
            // ritorna alla funzione esterna se non vi sono righe nella griglia
            if (Grid1.ColumnCount < 2)
            {
                return;
            }

            // -1 means no row is selected, and then nothing is deleted.
            int iIdRigaSelezionata = iSelezioneAttuale();
            RigaProdotto oRiga = new RigaProdotto();
            List<RigaProdotto> arrRighe = new List<RigaProdotto>();
            
            try
            {
                if (iIdRigaSelezionata >= 0)
                {
                    oRiga = righe.Find(oRig => oRig.Idriga == iIdRigaSelezionata);
                    string sCodice = oRiga.Codice;
                    if (oRiga.Compattato)
                    {
                        // Merged rows are hidden and already counted in this row's quantity, so
                        // they are removed too.
                        arrRighe = righe.FindAll(oRig => oRig.Codice == sCodice && oRig.Accorpato);
                    }
                    arrRighe.Add(oRiga);
                    foreach (RigaProdotto oRigArr in arrRighe)
                    {
                        righe.Remove(oRigArr);
                        if (oRigArr.RigaManuale && ProgramHub.DisegnoCorrente.ListaProdotti.ContainsKey(oRigArr.KeyList))
                        {
                            ProgramHub.DisegnoCorrente.ListaProdotti.Remove(oRigArr.KeyList);
                        }
                    }
                    FillGrid();
                    // fuoco selects the grid row at the old position, clamped to the new row
                    // count.
                    fuoco();
                }
            }
            catch (Exception e1)
            {
            }
        }

        /// <summary>
        /// Merges rows that share a code. For each visible row, every other visible, unmerged row
        /// with an equal non-null code adds its quantity, then is hidden and marked merged.
        /// QToriginale is left unchanged so Scompatta can restore it. Example: A qty 2, B qty 1, A
        /// qty 3 becomes A qty 5 and B qty 1, with the third row hidden.
        /// </summary>
        private void Compatta()
        {
            // The grid is refilled here and again at the end; only the second fill shows the
            // merged result.
            FillGrid();

            RigaProdotto oRiga1 = new RigaProdotto();
            RigaProdotto oRiga2 = new RigaProdotto();

            // ritorna alla funzione esterna se non vi sono righe nella griglia
            if (Grid1.ColumnCount < 2)
            {
                return;
            }

            try
            {
                for (int i = 0; i < righe.Count; i++)
                {
                    oRiga1 = righe[i];
                    // Merged rows are invisible, so they never absorb other rows.
                    if (oRiga1.Codice != null && oRiga1.Visibile)
                    {
                        for (int j = 0; j < righe.Count; j++)
                        {
                            oRiga2 = righe[j];
                            if (oRiga2.Codice != null && oRiga2.Visibile && !oRiga2.Accorpato)
                            {
                                if (oRiga1.Codice == oRiga2.Codice && j != i)
                                {
                                    oRiga1.Quantita = oRiga1.Quantita + oRiga2.Quantita;
                                    oRiga1.Compattato = true;
                                    oRiga1.Visibile = true;
                                    oRiga2.Visibile = false;
                                    oRiga2.Accorpato = true;
                                }
                            }
                            righe[j] = oRiga2;
                            righe[i] = oRiga1;
                        }
                    }
                }
                FillGrid();
                fuoco();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Undoes Compatta: a compacted row takes back QToriginale as its quantity, and a merged
        /// row is shown again. Rows with a null code are left alone. Distinta_FormClosing calls
        /// this first, so the dictionary is rebuilt from unmerged rows.
        /// </summary>
        private void Scompatta()
        {
            FillGrid();

            RigaProdotto r = new RigaProdotto();

            // ritorna alla funzione esterna se non vi sono righe nella griglia
            if (Grid1.ColumnCount < 2)
            {
                return;
            }

            try
            {
                for (int i = 0; i < righe.Count; i++)
                {
                    r = righe[i];
                    if (r.Codice != null)
                    {
                        if (r.Compattato)
                        {
                            r.Compattato = false;
                            r.Quantita = righe[i].QToriginale;
                            r.Visibile = true;
                        }
                        if (r.Accorpato)
                        {
                            r.Accorpato = false;
                            r.Visibile = true;
                        }
                        righe[i] = r;
                    }
                }
                FillGrid();
                fuoco();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the Idriga stored in column 0 of the selected grid row. It returns -1 when
        /// nothing is selected or the value cannot be read. It also sets rigaattuale to that grid
        /// row index, or -1. Unlike the other column checks, having too few columns throws here
        /// instead of returning.
        /// </summary>
        private int iSelezioneAttuale()
        {
            int iRicerca = -1;
            rigaattuale = -1;
            // ritorna alla funzione esterna se non vi sono righe nella griglia
            if (Grid1.ColumnCount < 2)
            {
                throw new System.Exception("iSelezioneAttuale:invalid index");
            }

            try
            {
                if (Grid1.SelectedRows.Count > 0)
                {
                    rigaattuale = Grid1.SelectedRows[0].Index;
                    if (rigaattuale >= 0)
                    {
                        iRicerca = Convert.ToInt32(Grid1.Rows[rigaattuale].Cells[0].Value);
                    }
                }
            }
            catch
            {
            }
            return(iRicerca);
        }

        /// <summary>
        /// Selects the first grid row whose column 0 equals the Idriga read from the current
        /// selection. An id below 1, including -1 for no selection, leaves the grid unchanged.
        /// </summary>
        private void SettaFuoco()
        {
            int iIdRiga = iSelezioneAttuale();
            // ritorna alla funzione esterna se non vi sono righe nella griglia
            if (Grid1.ColumnCount < 2)
            {
                return;
            }

            if (iIdRiga < 1)
            {
                return;
            }

            int iRighe = Grid1.Rows.Count;

            try
            {
                for (int i = 0; i < iRighe; i++)
                {
                    if (Convert.ToInt32(Grid1.Rows[i].Cells[0].Value) == iIdRiga)
                    {
                        Grid1.Rows[i].Selected = true;
                        break;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Selects a row near the previous selection after a refill. rigaattuale from
        /// iSelezioneAttuale is clamped into 0..RowCount-1, so -1 becomes 0, and 7 with five rows
        /// becomes 4. An empty grid clamps to -1 and returns. A hidden target row falls back to row
        /// 0.
        /// </summary>
        private void fuoco()
        {
            int posit = 0;

            // j è id riga corrente in griglia
            int j;
            j = iSelezioneAttuale();

            posit = rigaattuale;

            if (posit < 0) posit = 0;
            if (posit > Grid1.RowCount - 1) posit = Grid1.RowCount - 1;
            if (posit < 0)
            {
                return;
            }

            try
            {
                if (Grid1.Rows[posit].Visible == false)
                {
                    posit = 0;
                }
                Grid1.Rows[posit].Selected = true;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Applies proprieta.Visibile to columns 1 to 9 by index. Column 0 is skipped and stays
        /// hidden as SetGrid left it. Column 7 follows flag 7, which GetProperty never sets, so the
        /// manual-row flag column stays hidden.
        /// </summary>
        private void MostraColonne()
        {
            // Nasconde o visualizza le colonne, i valori vengono impostati al load, alla creazione di una nuova griglia con le colonne visibili
            // passate all'oggetto
            Grid1.AllowUserToResizeColumns = false;
            // The size modes switch to DisplayedCells here, replacing the AllCells modes SetGrid
            // set.
            Grid1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.DisplayedCells;
            Grid1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells;
            Grid1.AutoSize = true;

            // la colonna 0 non la nascondiamo mai quindi posso usarla come colonna "programma"
            // quì associamo la colonna programma con quella fisica della grid per poter usare le proprietà
            bool b;
            int iNumax = Grid1.Columns.Count;
            for (int i = 1; i < iNumax; i++)
            {
                b = proprieta.Visibile[i];
                Grid1.Columns[i].Visible = b;
            }
        }

	    /// <summary>
	    /// Copies the View menu check states into proprieta.Visibile, each index matching a grid
	    /// column: 1 position, 2 code, 3 description, 4 designation, 5 quantity, 6 note, 8 3D link,
	    /// 9 datasheet. MenuVisualizza_Click calls it before MostraColonne, so the latest states
	    /// are applied.
	    /// </summary>
	    private void GetProperty()
		{
			// Imposto le proprietà della griglia e le salvo in "oggetto"
			proprieta.FontSize = 8;
			proprieta.NomeDisegno = ProgramHub.DisegnoCorrente.Nome;
            proprieta.NomeProgetto = ProgramHub.ProgettoCorrente.Nome;
            proprieta.Visibile[1] = toolStripMenuItem2.Checked;
			proprieta.Visibile[2] = codiceToolStripMenuItem.Checked;
			proprieta.Visibile[3] = descrizioneToolStripMenuItem.Checked;
			proprieta.Visibile[4] = designazioneToolStripMenuItem.Checked;
			proprieta.Visibile[5] = quantitàToolStripMenuItem.Checked;
			proprieta.Visibile[6] = noteToolStripMenuItem.Checked;
            proprieta.Visibile[8] = modello3DToolStripMenuItem.Checked;
            proprieta.Visibile[9] = dataSheeToolStripMenuItem.Checked;

			proprieta.Globale = false;
			proprieta.Titolo = "";
		}

	    /// <summary>
	    /// Prepares the drawing control for Copia. It clears the control, resets the picture and
	    /// sets pixel units with autoscale off. The page is 297 by 210 at ten times, so 2970 by
	    /// 2100.
	    /// </summary>
	    private void InitDisegno()
	    {
            disegno.WarningForUnsupportedOperatingSystem = false;
	        disegno.Clear();
	        disegno.PicWidth = 0;
	        disegno.PicHeight = 0;
	        disegno.PicLeft = 0;
            disegno.PicTop = 0;
		    disegno.LoadPicture("", PictureSource.PICT_FROMFILE);
            disegno.ScaleUnits = ScaleUnits.SCALE_PIXELS;
            disegno.Current = ObjHandle.OH_PAGE;
            disegno.AutoScale = BTIS.MetaDraw.AutoScaleMode.SCALE_OFF;
            disegno.ScrollBars = ScrollBarStyle.SBS_SIMPLE;
			disegno.PictureOptions = PictureFlags.PF_NOSCALE;
			// Disabilito gruppi di comandi per impedire lo spostamento dei blocchi Page
			disegno.EditFlags = EditFlags.EF_DISABLEALLGROUPS;

			disegno.EventMask = EventMasks.MDE_NATIVE_CONTROL_EVENTS;

			// Se l'utente clicca fuori dallo schema genera l'evento ObjectActivate
			disegno.EventMask = EventMasks.MDE_SEND_ALL_EVENTS;

            disegno.HotSpots = false;

			disegno.ShowInvisible = false;

            disegno.ZoomFactor = 5;            
            disegno.OrigWidth = 297;
            disegno.OrigHeight = 210;
            disegno.PicWidth = (int)disegno.OrigWidth * 10;
            disegno.PicHeight = (int)disegno.OrigHeight * 10;
            disegno.Refresh();
            disegno.Redraw = true;
            disegno.Visible = true;
        }

        /// <summary>
        /// Draws the grid as text objects on the drawing page: the project line at y 0, the drawing
        /// line at y iAltezza + 8 and the header row at 3 × iAltezza. Grid rows start at 4 ×
        /// iAltezza and sit one iAltezza apart. Only checked columns 1 to 6 are drawn, each 2.8
        /// times its grid width, placed side by side from x 10.
        /// </summary>
        private void DisegnaElenco()
        {
            disegno.Clear();

            disegno.Current = ObjHandle.OH_VARIABLES;

            disegno.TextStyle = TextStyle.TXS_NORMAL;
            disegno.TextHAlign = TextHAlign.THA_LEFT;
            disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
            disegno.FontName = "Arial";
            disegno.FontSize = (float)8.25;
            disegno.LineColor = Color.Black;
            disegno.LineStyle = LineStyle.LST_SOLID;
            disegno.LineWidth = 1;

            int ix = 0;
            int iy = 0;
            int ilarghezza = 0;
            int igiro = 0;
            string sTestoOut = "";
            int iRighe = Grid1.Rows.Count;
            // Row height scaled by 1.9 and rounded: a 22-pixel row gives 41.8, so 42, and data
            // rows then start at y 168. Rows[0] needs at least one grid row; on an empty grid this
            // throws, and Copia's catch closes the window.
            int iAltezza = Convert.ToInt32(Grid1.Rows[0].Height * 1.9);

            // scrivo la stringa che indica il progetto ed il disegno
            // insert stringa nel disegno
            ix = 10;
            disegno.Current = ObjHandle.OH_PAGE;
            disegno.FontSize = 8;
            disegno.FontName = "Arial";
            disegno.TextStyle = TextStyle.TXS_NORMAL;
            disegno.TextHAlign = TextHAlign.THA_LEFT;
            disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
            disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, 0));
            disegno.Text = ProgramHub.LanguageItem("PartList.NomeProgetto:testo") + " " + ProgramHub.ProgettoCorrente.Nome;
            disegno.FontSize = 8;
            disegno.FontName = "Arial";
            disegno.TextStyle = TextStyle.TXS_NORMAL;
            disegno.TextHAlign = TextHAlign.THA_LEFT;
            disegno.TextVAlign = TextVAlign.TVA_MIDDLE;

            disegno.FontSize = 8;
            disegno.FontName = "Arial";
            disegno.TextStyle = TextStyle.TXS_NORMAL;
            disegno.TextHAlign = TextHAlign.THA_LEFT;
            disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
            disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iAltezza + 8));
            disegno.Text = ProgramHub.LanguageItem("PartList.NomeDisegno:testo") + " " + ProgramHub.DisegnoCorrente.Nome;
            disegno.FontSize = 8;
            disegno.FontName = "Arial";
            disegno.TextStyle = TextStyle.TXS_NORMAL;
            disegno.TextHAlign = TextHAlign.THA_LEFT;
            disegno.TextVAlign = TextVAlign.TVA_MIDDLE;

            // scrivo titoli nel rettangolo e linee sotto
            ix = 10;
            iy = iAltezza * 3;
            igiro = 0;
            disegno.Current = ObjHandle.OH_PAGE;
            disegno.TextStyle = TextStyle.TXS_NORMAL;
            
            // ok pos
			if(toolStripMenuItem2.Checked)
			{
                // ix advances by the previous drawn column's width (igiro), so an unchecked column
                // leaves no gap. Example: position width 40 and code width 100 scale to 112 and
                // 280. Position then sits at x 10, code at 122 and description at 402.
                ilarghezza = Convert.ToInt32(Grid1.Columns[1].Width * 2.8);
                sTestoOut = ProgramHub.LanguageItem("PartList.Num:testo");
                ix = ix + igiro;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_LEFT;
                disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                disegno.Text = sTestoOut;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                igiro = ilarghezza;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
			}
            // ok codice
			if(codiceToolStripMenuItem.Checked)
			{
                ilarghezza = Convert.ToInt32(Grid1.Columns[2].Width * 2.8);
				sTestoOut = ProgramHub.LanguageItem("PartList.Codice:testo");
                ix = ix + igiro;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_LEFT;
                disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                disegno.Text = sTestoOut;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                igiro = ilarghezza;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
			}
            // ok descri
			if(descrizioneToolStripMenuItem.Checked)
			{
                ilarghezza = Convert.ToInt32(Grid1.Columns[3].Width * 2.8);
				sTestoOut = ProgramHub.LanguageItem("PartList.Descrizione:testo");
                ix = ix + igiro;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_LEFT;
                disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                disegno.Text = sTestoOut;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                igiro = ilarghezza;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
			}
            // ok designazione
			if(designazioneToolStripMenuItem.Checked)
			{
                ilarghezza = Convert.ToInt32(Grid1.Columns[4].Width * 2.8);
				sTestoOut = ProgramHub.LanguageItem("PartList.Designazione:testo");
                ix = ix + igiro;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_LEFT;
                disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                disegno.Text = sTestoOut;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                igiro = ilarghezza;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
			}
            // ok quant
			if(quantitàToolStripMenuItem.Checked)
			{
                ilarghezza = Convert.ToInt32(Grid1.Columns[5].Width * 2.8);
				sTestoOut = ProgramHub.LanguageItem("PartList.Quantita:testo");
				ix = ix + igiro;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_LEFT;
                disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                disegno.Text = sTestoOut;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                igiro = ilarghezza;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
			}
            // ok note
			if(noteToolStripMenuItem.Checked)
			{
                ilarghezza = Convert.ToInt32(Grid1.Columns[6].Width * 2.8);
				sTestoOut = ProgramHub.LanguageItem("PartList.Note:testo");
				ix = ix + igiro;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_LEFT;
                disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                disegno.Text = sTestoOut;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                igiro = ilarghezza;
                disegno.FontSize = (float)8.25;
                disegno.FontName = "Arial";
                disegno.TextStyle = TextStyle.TXS_NORMAL;
                disegno.TextHAlign = TextHAlign.THA_CENTER;
                disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
            }

            // scrivo valori nelle celle del rettangolo
            ix = 10;
            iy = iAltezza * 4;
            igiro = 0;
            for (int conta = 0; conta <= iRighe - 1; conta++)
            {
                // Grid rows with no Idriga in column 0 are skipped without moving iy down.
                if(Grid1[0,conta].Value != null)
                {
                    // Each row starts again at x 10 with no offset, so its cells line up under the
                    // headers.
                    ix = 10;
                    igiro = 0;
                    disegno.Current = ObjHandle.OH_PAGE;
                    if(toolStripMenuItem2.Checked)
                    {
                        ilarghezza = Convert.ToInt32(Grid1.Columns[1].Width * 2.8);
                        sTestoOut = Convert.ToString(Grid1[1,conta].Value);
                        ix = ix + igiro;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                        disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                        disegno.Text = sTestoOut;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                        disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                        igiro = ilarghezza;
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_CENTER;
                        disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                    }
                    if(codiceToolStripMenuItem.Checked)
                    {
                        ilarghezza = Convert.ToInt32(Grid1.Columns[2].Width * 2.8);
                        sTestoOut = Convert.ToString(Grid1[2,conta].Value);
                        ix = ix + igiro;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                        disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                        disegno.Text = sTestoOut;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                        disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                        igiro = ilarghezza;
                    }
                    if(descrizioneToolStripMenuItem.Checked)
                    {
                        ilarghezza = Convert.ToInt32(Grid1.Columns[3].Width * 2.8);
                        sTestoOut = Convert.ToString(Grid1[3,conta].Value);
                        ix = ix + igiro;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                        disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                        disegno.Text = sTestoOut;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                        disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                        igiro = ilarghezza;
                    }
                    if(designazioneToolStripMenuItem.Checked)
                    {
                        ilarghezza = Convert.ToInt32(Grid1.Columns[4].Width * 2.8);
                        sTestoOut = Convert.ToString(Grid1[4,conta].Value);
                        ix = ix + igiro;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                        disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                        disegno.Text = sTestoOut;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                        disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                        igiro = ilarghezza;
                    }
                    if(quantitàToolStripMenuItem.Checked)
                    {
                        ilarghezza = Convert.ToInt32(Grid1.Columns[5].Width * 2.8);
                        sTestoOut = Convert.ToString(Grid1[5,conta].Value);
                        ix = ix + igiro;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                        disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                        disegno.Text = sTestoOut;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        // Quantity is the only value drawn right-aligned.
                        disegno.TextHAlign = TextHAlign.THA_RIGHT;
                        disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                        disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                        igiro = ilarghezza;
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_RIGHT;
                        disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                    }
                    if(noteToolStripMenuItem.Checked)
                    {
                        ilarghezza = Convert.ToInt32(Grid1.Columns[6].Width * 2.8);
                        sTestoOut = Convert.ToString(Grid1[6,conta].Value);
                        ix = ix + igiro;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_BOTTOM;
                        disegno.AddObject(ObjectTypes.ODT_INVTEXT, new Point(ix, iy));
                        disegno.Text = sTestoOut;
                        disegno.FontSize = (float)8.25;
                        disegno.FontName = "Arial";
                        disegno.TextStyle = TextStyle.TXS_BOLD;
                        disegno.TextHAlign = TextHAlign.THA_LEFT;
                        disegno.TextVAlign = TextVAlign.TVA_MIDDLE;
                        disegno.ObjSetBounds(new Rectangle(ix, iy, ilarghezza, iAltezza), CoordType.CT_INTERNAL);
                        igiro = ilarghezza;
                    }
                    iy = iy + iAltezza;
                }
            }
        }

        // ridimensionamento finestra
        private void Ridimensiona()
        {
            // The grid fills the client area below the menu. The drawing control covers the whole
            // client area but stays hidden.
            Grid1.Top = menuStrip1.Top + menuStrip1.Height;
            Grid1.Height = this.ClientSize.Height - Grid1.Top;
            Grid1.Width = this.ClientSize.Width;
            Grid1.Left = 0;
            
            disegno.Top = 0;
            disegno.Left = 0;
            disegno.Width = this.ClientSize.Width;
            disegno.Height = this.ClientSize.Height;
            disegno.Visible = false;
        }

        /// <summary>
        /// Starting from the object before the last, selects each object reached by OBJ_NEXT while
        /// the current handle is above 10. It then groups the selection and deselects it.
        /// </summary>
        private void RaggruppaTutto()
        {
            disegno.ObjMove(ObjMove.OBJ_LAST);
            disegno.ObjMove(ObjMove.OBJ_PREV);
            while ((int)disegno.Current > 10)
            {
                if ((int)disegno.Current != 0)
                    disegno.ObjSelected = true;

                disegno.ObjMove(ObjMove.OBJ_NEXT);
            }
            disegno.Current = ObjHandle.OH_SELECTION;
            disegno.Action(BTIS.MetaDraw.Actions.ACT_GROUP);

            // deseleziona oggetto
            disegno.ObjSelected = false;
        }

        private void CancellaTutto()
        {
            disegno.Current = ObjHandle.OH_PAGE;
            disegno.ObjMove(ObjMove.OBJ_LAST);
            disegno.ObjMove(ObjMove.OBJ_PREV);
            while ((int)disegno.Current > 10)
            {
                if ((int)disegno.Current != 0)
                {
                    disegno.ObjSelected = true;

                    disegno.RemoveObject(ObjHandle.OH_SELECTION);
                }

                disegno.ObjMove(ObjMove.OBJ_NEXT);
            }
        }

		/// <summary>
		/// Renders the list and pastes it into the drawing. InitDisegno prepares the surface,
		/// DisegnaElenco adds the text and RaggruppaTutto groups it. The objects are then selected
		/// again and copied as a metafile, and IncollaPartList receives the column flags and
		/// rectBounds. The clipboard is cleared and the window closed on success or failure, and
		/// closing runs Distinta_FormClosing.
		/// </summary>
		private void Copia()
		{
            try
            {
                InitDisegno();
                DisegnaElenco();
                RaggruppaTutto();

                // memorizzo le proprietà delle colonne dentro il tag
                string sTagProprietaColonne = toolStripMenuItem2.Checked + ";"
                                                + codiceToolStripMenuItem.Checked + ";"
                                                + descrizioneToolStripMenuItem.Checked + ";"
                                                + designazioneToolStripMenuItem.Checked + ";"
                                                + quantitàToolStripMenuItem.Checked + ";"
                                                + noteToolStripMenuItem.Checked + ";";

                // The tag built just above holds the six column flags in menu order, each followed
                // by ';'. For example, with only description unchecked it reads
                // True;True;False;True;True;True;. This walk selects the grouped objects again
                // before the copy.
                disegno.ObjMove(ObjMove.OBJ_LAST);
                disegno.ObjMove(ObjMove.OBJ_PREV);
                while ((int)disegno.Current > 10)
                {
                    if ((int)disegno.Current != 0)
                        disegno.ObjSelected = true;

                    disegno.ObjMove(ObjMove.OBJ_NEXT);
                }
                disegno.Current = ObjHandle.OH_SELECTION;
                disegno.ObjSelected = true;

                // The copy takes the current selection, which is why the objects are reselected
                // first.
                disegno.CopyToClipboard(ClipboardFormat.CF_METAFILE_1, PictureSource.PICT_FROMSELECTION);
                disegno.ObjSelected = false;
                ProgramHub.DisegnoCorrente.IncollaPartList(1, sTagProprietaColonne, rectBounds);
                Clipboard.Clear();
                this.Close();
            }
            catch (Exception e)
            {
                System.Windows.Forms.Clipboard.Clear();
                this.Close();
            }
		}

		/// <summary>
		/// Writes the grid as tab-separated text: project line, drawing line, a header of the
		/// checked columns 1 to 6, then one line per grid row. Each value ends with a tab, except
		/// the Notes header. StreamWriter(path) overwrites an existing file and writes UTF-8. Write
		/// errors are reported to the user; an empty grid returns before the dialog opens.
		/// </summary>
		private void Esporta()
		{
			string record = "";
			string path = "";
			string sNomeProgetto = "";
            String sNomeDisegno = "";
            int iRighe = Grid1.Rows.Count;

		    if(iRighe <= 0)
		    {
		        return;
		    }

            SaveFileDialog Fdlg = new SaveFileDialog();
            try
            {
                Fdlg.FileName = "C:\\SenzaNome.txt";
                Fdlg.InitialDirectory = "C:\\";
                Fdlg.Filter = "Distinta|*.TXT";
                if (Fdlg.ShowDialog(this) == DialogResult.OK)
                {
                    try
                    {
                        path = Fdlg.FileName;
                        if (path != "")
                        {
                            TextWriter tf = new StreamWriter(path);
                            sNomeProgetto = ProgramHub.LanguageItem("PartList.NomeProgetto:testo") + " " + ProgramHub.ProgettoCorrente.Nome;
                            tf.WriteLine(sNomeProgetto);
                            sNomeDisegno = ProgramHub.LanguageItem("PartList.NomeDisegno:testo") + " " + ProgramHub.DisegnoCorrente.Nome;
                            tf.WriteLine(sNomeDisegno);

                            record = "";
                            if (toolStripMenuItem2.Checked)
                            {
                                record += ProgramHub.LanguageItem("PartList.Num:testo") + Convert.ToString('\t');
                            }
                            if (codiceToolStripMenuItem.Checked)
                            {
                                record += ProgramHub.LanguageItem("PartList.Codice:testo") + Convert.ToString('\t');
                            }
                            if (descrizioneToolStripMenuItem.Checked)
                            {
                                record += ProgramHub.LanguageItem("PartList.Descrizione:testo") + Convert.ToString('\t');
                            }
                            if (designazioneToolStripMenuItem.Checked)
                            {
                                record += ProgramHub.LanguageItem("PartList.Designazione:testo") + Convert.ToString('\t');
                            }
                            if (quantitàToolStripMenuItem.Checked)
                            {
                                record += ProgramHub.LanguageItem("PartList.Quantita:testo") + Convert.ToString('\t');
                            }
                            if (noteToolStripMenuItem.Checked)
                            {
                                record += ProgramHub.LanguageItem("PartList.Note:testo");
                            }

                            tf.WriteLine(record);

                            for (int i = 0; i < iRighe; i++)
                            {
                                if (Grid1[0, i].Value != null)
                                {
                                    record = "";
                                    if (toolStripMenuItem2.Checked)
                                    {
                                        record = record + Convert.ToString(Grid1[1, i].Value) + Convert.ToString('\t');
                                    }
                                    if (codiceToolStripMenuItem.Checked)
                                    {
                                        record = record + Convert.ToString(Grid1[2, i].Value) + Convert.ToString('\t');
                                    }
                                    if (descrizioneToolStripMenuItem.Checked)
                                    {
                                        record = record + Convert.ToString(Grid1[3, i].Value) + Convert.ToString('\t');
                                    }
                                    if (designazioneToolStripMenuItem.Checked)
                                    {
                                        record = record + Convert.ToString(Grid1[4, i].Value) + Convert.ToString('\t');
                                    }
                                    if (quantitàToolStripMenuItem.Checked)
                                    {
                                        record = record + Convert.ToString(Grid1[5, i].Value) + Convert.ToString('\t');
                                    }
                                    if (noteToolStripMenuItem.Checked)
                                    {
                                        record = record + Convert.ToString(Grid1[6, i].Value) + Convert.ToString('\t');
                                    }
                                }
                                tf.WriteLine(record);
                            }
                            tf.Close();
                        }
                    }
                    catch (Exception ex)
                    {
                        // segnala l'errore di scrittura all'utente
                        MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
            finally
            {
                if (Fdlg != null) ((IDisposable)Fdlg).Dispose();
            }
		}
      
        /// <summary>
        /// Toggles between the grid and a preview drawn by DisegnaElenco.
        /// </summary>
        private void disegno_DoubleClick(object sender, EventArgs e)
        {
            if (disegno.Visible)
            {
                disegno.Visible = false;
                Grid1.Visible = true;
                return;
            }
            DisegnaElenco();
            disegno.Visible = true;
            Grid1.Visible = false;
        }

        private void aggiungiRigaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AggiungiRigaVuota();
        }

        private void eliminaRigaSelezionataToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EliminaRiga();
        }

        private void uscitaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void esportaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Esporta();
        }

        private void CopiaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Copia();
        }

        private void CMBlay_SelectedIndexChanged(object sender, EventArgs e)
		{
			GetProperty();
		}

        /// <summary>
        /// Takes the layer number from the last character of the clicked item's text, so Layer 8
        /// gives 8. Only single-digit layer numbers fit this rule.
        /// </summary>
        private void LayerMenu_Click(object sender, EventArgs e)
        {
			string s = sender.ToString();
			layerToolStripMenuItem.Text = s;
			proprieta.Layer = Convert.ToInt32(s.Substring(s.Length-1,1));
		}
        
        private void MenuVisualizza_Click(object sender, EventArgs e)
        {
            // CheckOnClick has already flipped the item, so the new states are read here and
            // applied.
            GetProperty();
            MostraColonne();
        }

        /// <summary>
        /// Toggles compaction. The move buttons are disabled while compacted because moving uses
        /// the grid row index as the righe index. The two match only when no row is hidden.
        /// </summary>
        private void compattaProdottiUgualiToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (compattaProdottiUgualiToolStripMenuItem.Checked)
            {
                Scompatta();
                compattaProdottiUgualiToolStripMenuItem.Checked = false;

                btnSpostaSu.Enabled = true;
                btnSpostaGiu.Enabled = true;
            }
            else
            {
                Compatta();
                compattaProdottiUgualiToolStripMenuItem.Checked = true;                
                btnSpostaSu.Enabled = false;
                btnSpostaGiu.Enabled = false;
            }
        }

        /// <summary>
        /// Sets the database settings LeggiDaDisegno uses and replaces the fixed menu and tooltip
        /// texts with language strings. The constructor runs it before FillArray.
        /// </summary>
        private void InitializeMessageText()
	    {
            dato.GENERALE.Lingua = ProgramHub.LanguageItem("DBInterface.Generale.SiglaLingua:name");
            dato.GENERALE.Path = ProgramHub.PathEseguibile + @"\Database\";
            dato.GENERALE.Database = ProgramHub.CommonDataItem("DBInterface.DataBase:name");
            dato.GENERALE.PathIco = ProgramHub.CommonDataItem("DBInterface.PathIco:name");

            this.Text = ProgramHub.LanguageItem("PartList.Caption:testo");
            CopiaToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Menufile1:testo");
            esportaToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Menufile2:testo");
            uscitaToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Menufile3:testo");
			toolStripMenuItem2.Text = ProgramHub.LanguageItem("PartList.Num:testo");
            codiceToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Codice:testo");
            descrizioneToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Descrizione:testo");
			designazioneToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Designazione:testo");
            quantitàToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Quantita:testo");
            noteToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Note:testo");
            
            modello3DToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Link3D:testoCol");
            dataSheeToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.LinkDataSheet:testoCol");

			aggiungiRigaToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Menuaction1:testo");
			eliminaRigaSelezionataToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Menuaction2:testo");
            compattaProdottiUgualiToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.Menuaction3:testo");
            azioniToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.MenuAzioni:testo");

            visualizzaToolStripMenuItem.Text = ProgramHub.LanguageItem("PartList.MenuVisualizza:testo");

            btnSuTip.SetToolTip(btnSpostaSu, ProgramHub.LanguageItem("PartList.Menuaction4:testo"));
            btnGiuTip.SetToolTip(btnSpostaGiu, ProgramHub.LanguageItem("PartList.Menuaction5:testo"));
        }

        /// <summary>
        /// Builds the ten-column layout every index in this class relies on: 0 Idriga (hidden,
        /// read-only), 1 position (read-only), 2 to 6 code, description, designation, quantity and
        /// note, 7 manual flag, and 8 and 9 button columns for the 3D model and datasheet. A
        /// failure is discarded; FillGrid returns early if fewer than two columns exist.
        /// </summary>
        private void SetGrid()
        {
            try
            {
                Grid1.GridColor = Color.DarkGray;
                Grid1.BackColor = Color.White;
                Grid1.BorderStyle = BorderStyle.FixedSingle;
                Grid1.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                Grid1.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                Grid1.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 8);
                Grid1.DefaultCellStyle.ForeColor = Color.Black;
                Grid1.DefaultCellStyle.BackColor = Color.White;
                Grid1.DefaultCellStyle.SelectionForeColor = Color.Black;
                Grid1.DefaultCellStyle.SelectionBackColor = Color.LightSteelBlue; // Color tono blu x selez.
                Grid1.AlternatingRowsDefaultCellStyle.BackColor = Color.LightGray;
                // lascia testo su unica riga
                Grid1.DefaultCellStyle.WrapMode = DataGridViewTriState.False;
                
                Grid1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
                Grid1.ColumnCount = 0;
                Grid1.Columns.Add("ID", "idriga");
                Grid1.Columns.Add("POS", "Pos.");
                Grid1.Columns.Add("COD", ProgramHub.LanguageItem("PartList.Codice:testo"));
                Grid1.Columns.Add("DES", ProgramHub.LanguageItem("PartList.Descrizione:testo"));
                Grid1.Columns.Add("DEG", ProgramHub.LanguageItem("PartList.Designazione:testo"));
                Grid1.Columns.Add("QTA", ProgramHub.LanguageItem("PartList.Quantita:testo"));
                Grid1.Columns.Add("NOT", ProgramHub.LanguageItem("PartList.Note:testo"));

                // flag riga manuale
                Grid1.Columns.Add("M_ROW", "ManualRow");

                // bottoni
                DataGridViewButtonColumn buttonColumn = new DataGridViewButtonColumn();
                // Each button column is added before it is configured, so Columns[8] and
                // Columns[9] below refer to the two button columns.
                Grid1.Columns.Add(buttonColumn);

                buttonColumn.Name = "LINK_3D";
                buttonColumn.HeaderText = ProgramHub.LanguageItem("PartList.Link3D:testoCol");
                buttonColumn.Text = " ";
                buttonColumn.UseColumnTextForButtonValue = true;
                buttonColumn.FlatStyle = FlatStyle.System;

                Grid1.Columns[8].DefaultCellStyle.Padding = new Padding(7, 0, 7, 0);
                Grid1.Columns[8].DefaultCellStyle.ForeColor = Color.Blue;
                Grid1.Columns[8].DefaultCellStyle.SelectionForeColor = Color.Blue;
                Grid1.Columns[8].DefaultCellStyle.Font = new System.Drawing.Font("Arial", 8, FontStyle.Regular);
                Grid1.Columns[8].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                Grid1.Columns[8].ReadOnly = true;

                buttonColumn = new DataGridViewButtonColumn();
                Grid1.Columns.Add(buttonColumn);

                buttonColumn.Name = "LINK_DATASHEET";
                buttonColumn.HeaderText = ProgramHub.LanguageItem("PartList.LinkDataSheet:testoCol");
                buttonColumn.Text = " ";
                buttonColumn.UseColumnTextForButtonValue = true;
                buttonColumn.FlatStyle = FlatStyle.System;

                Grid1.Columns[9].DefaultCellStyle.Padding = new Padding(7, 0, 7, 0);
                Grid1.Columns[9].DefaultCellStyle.ForeColor = Color.Blue;
                Grid1.Columns[9].DefaultCellStyle.SelectionForeColor = Color.Blue;
                Grid1.Columns[9].DefaultCellStyle.Font = new System.Drawing.Font("Arial", 8, FontStyle.Regular);
                Grid1.Columns[9].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                Grid1.Columns[9].ReadOnly = true;

                Grid1.Columns[0].ReadOnly = true;
                Grid1.Columns[0].Visible = false;
                Grid1.Columns[1].ReadOnly = true;
                Grid1.AllowUserToAddRows = false;
                Grid1.RowHeadersVisible = false;
                Grid1.MultiSelect = false;
                Grid1.RowHeadersWidth = 4;
                Grid1.AllowUserToDeleteRows = false;

                // ridimensionamento colonne e righe
                Grid1.AllowUserToResizeColumns = true;
                Grid1.AllowUserToResizeRows = true;
                Grid1.AutoSize = false;
                Grid1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
                Grid1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;
                Grid1.ScrollBars = ScrollBars.Both;
            }
            catch
            {
            }
        }       

        /// <summary>
        /// Writes an edited cell back into the matching righe entry, found by the Idriga in column
        /// 0. The quantity cell is normalised on every edit: non-numeric text or a value below 1
        /// becomes 1. So abc, 0 and -3 all give 1, and 4 stays 4.
        /// </summary>
        private void Grid1_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            int iNuovaRiga = e.RowIndex;
            int iNuovaColonna = e.ColumnIndex;
            int iIdRigaSelezionata = Convert.ToInt32(Grid1.Rows[iNuovaRiga].Cells[0].Value);
            RigaProdotto oRigaSelezionata = new RigaProdotto();
            // risistemo la quantità
            String sTemp = Convert.ToString(Grid1.Rows[iNuovaRiga].Cells[5].Value);
            int iQuantita;
            try
            {
                iQuantita = Convert.ToInt32(sTemp);
            }
            catch
            {
                iQuantita = 1;
            }
            if (iQuantita < 1)
            {
                iQuantita = 1;
            }
            // The normalised value is written back before the column switch, so case 5 reads the
            // corrected number.
            Grid1.Rows[iNuovaRiga].Cells[5].Value = iQuantita;

            // ricerco riga con id == idriga
            int index = righe.FindIndex(oRig => oRig.Idriga == iIdRigaSelezionata);

            oRigaSelezionata = righe[index];
            switch (iNuovaColonna)
            {
                case 2:
                    oRigaSelezionata.Codice = Convert.ToString(Grid1.Rows[iNuovaRiga].Cells[2].Value);
                    break;
                case 3:
                    oRigaSelezionata.Descrizione = Convert.ToString(Grid1.Rows[iNuovaRiga].Cells[3].Value);
                    break;
                case 4:
                    oRigaSelezionata.Designazione = Convert.ToString(Grid1.Rows[iNuovaRiga].Cells[4].Value);
                    break;
                case 5:
                    oRigaSelezionata.Quantita = Convert.ToInt32(Grid1.Rows[iNuovaRiga].Cells[5].Value);
                    // QToriginale follows the edit, so Scompatta restores the typed quantity
                    // instead of the one read from the drawing.
                    oRigaSelezionata.QToriginale = Convert.ToInt32(Grid1.Rows[iNuovaRiga].Cells[5].Value);
                    break;
                case 6:
                    oRigaSelezionata.Note = Convert.ToString(Grid1.Rows[iNuovaRiga].Cells[6].Value);
                    break;                
            }
            righe[index] = oRigaSelezionata;
        }

        private void Grid1_ColumnSortModeChanged(object sender, DataGridViewColumnEventArgs e)
        {
            try
            {
                fuoco();
            }
            catch
            {
            }
        }

        private void Grid1_Sorted(object sender, EventArgs e)
        {
            try
            {
                // After a header sort, righe is reordered to match the grid, so later refills and
                // moves keep the sorted order. The position column keeps its old numbers until the
                // next FillGrid.
                fuoco();
                CopiaRigheDaGriglia();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds righe in grid order. Hidden and merged rows, absent from the grid, are kept
        /// after the shown rows.
        /// </summary>
        private void CopiaRigheDaGriglia()
        {
            int iIdRiga = 0;
            RigaProdotto oRigaSelezionata = new RigaProdotto();
            List<RigaProdotto> arrRighe = new List<RigaProdotto>();

            for (int i = 0; i < Grid1.RowCount; i++)
            {
                // Each grid row is mapped back to its righe entry through the Idriga in column 0.
                iIdRiga = Convert.ToInt32(Grid1.Rows[i].Cells[0].Value);
                
                // ricerco riga con id == idriga
                oRigaSelezionata = righe.Find(oRig => oRig.Idriga == iIdRiga);
                arrRighe.Add(oRigaSelezionata);
            }
            arrRighe.AddRange(righe.FindAll(oRig => !arrRighe.Contains(oRig)));
            
            // ricopio l'array in locale
            righe.Clear();
            foreach (RigaProdotto oRig in arrRighe)
            {
                righe.Add(oRig);
            }
            arrRighe.Clear();
        }

        /// <summary>
        /// Writes the list back into the drawing's dictionary in righe order. Scompatta runs first,
        /// so merged rows come back with their own quantities. Manual and COMP_MULTI_ rows are
        /// stored as their ToString text, which FillDrawComponents reads back. Every other row
        /// keeps its existing dictionary value.
        /// </summary>
        private void Distinta_FormClosing(object sender, FormClosingEventArgs e)
        {
            RigaProdotto oRiga = new RigaProdotto();
            IDictionary<Object, Object> oNuovaListaProdotti = new HashList<Object, Object>();
            
            try
            {
                Scompatta();

                String sKeyList = "";
                for (int i = 0; i < righe.Count; i++)
                {
                    oRiga = righe[i];
                    sKeyList = oRiga.KeyList;
                    if (oRiga.RigaManuale || sKeyList.StartsWith("COMP_MULTI_"))  // righe manuali o agg.non presenti
                    {
                        oNuovaListaProdotti.Add(sKeyList, oRiga.ToString());
                    }
                    else
                    {
                        oNuovaListaProdotti.Add(sKeyList, ProgramHub.DisegnoCorrente.ListaProdotti[sKeyList]);
                    }
                }

                // aggiungo componenti non scritti a mano
                foreach (string sKey in ProgramHub.DisegnoCorrente.ListaProdotti.Keys)
                {
                    if (!oNuovaListaProdotti.ContainsKey(sKey))
                    {
                        if (sKey.StartsWith("SYM") || sKey.StartsWith("LINK"))
                        {
                            oNuovaListaProdotti.Add(sKey, ProgramHub.DisegnoCorrente.ListaProdotti[sKey]);
                        }
                    }
                }

                // The same dictionary object is cleared and refilled instead of replaced, so other
                // holders of ListaProdotti see the new contents.
                ProgramHub.DisegnoCorrente.ListaProdotti.Clear();
                foreach (string sKey in oNuovaListaProdotti.Keys)
                {
                    ProgramHub.DisegnoCorrente.ListaProdotti.Add(sKey, oNuovaListaProdotti[sKey]);
                }
                oNuovaListaProdotti.Clear();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Moves the selected row by iSposta places (-1 up, 1 down) in righe and refills the grid.
        /// Since it uses the grid index as the righe index, it runs only while not compacted.
        /// Example: a row at index 2 moved by -1 is removed at 2 and inserted at 1, swapping with
        /// the row above. Moves past either end are ignored.
        /// </summary>
        private void SpostaRigaSelezionata(int iSposta)
        {
            int iIdRigaSelezionata = -1;
            int iIndex = -1;
            RigaProdotto oRiga = new RigaProdotto();

            // ritorna alla funzione esterna se non vi sono righe nella griglia
            if (Grid1.ColumnCount < 2)
            {
                return;
            }

            if (!compattaProdottiUgualiToolStripMenuItem.Checked && righe.Count > 1)
            {
                try
                {
                    if (Grid1.SelectedRows.Count == 1) // solo se ho una riga selezionata
                    {
                        iIndex = Grid1.SelectedRows[0].Index; // prelevo indice riga selezionata
                        iIdRigaSelezionata = Convert.ToInt32(Grid1.Rows[iIndex].Cells[0].Value);
                        if (iIdRigaSelezionata >= 0 && iIndex + iSposta < righe.Count && iIndex + iSposta >= 0)
                        {
                            oRiga = righe.Find(oRig => oRig.Idriga == iIdRigaSelezionata);
                            // devo fare in modo di scambiare le righe
                            righe.RemoveAt(iIndex);
                            righe.Insert(iIndex + iSposta, oRiga);
                            FillGrid();
                            // Reselects the moved row at its new index.
                            Grid1.Rows[iIndex + iSposta].Selected = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
        }

        private void button1_Click(object sender, EventArgs e)
        {
            SpostaRigaSelezionata(-1);
        }

        private void button2_Click(object sender, EventArgs e)
        {
            SpostaRigaSelezionata(1);
        }

        /// <summary>
        /// A click in column 8 opens the 3D menu at the cursor, and a click in column 9 opens the
        /// datasheet. Both need a non-empty cell value.
        /// </summary>
        private void Grid1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 8
                && Grid1.Rows[e.RowIndex].Cells[8].Value != null
                && !Grid1.Rows[e.RowIndex].Cells[8].Value.Equals(""))
            {
                Rectangle cellDisplayRectangle = Grid1.GetCellDisplayRectangle(8, e.RowIndex, false);
                cmsMenu3D.Show(Cursor.Position);
            }

            if (e.RowIndex >= 0 && e.ColumnIndex == 9
                && Grid1.Rows[e.RowIndex].Cells[9].Value != null
                && !Grid1.Rows[e.RowIndex].Cells[9].Value.Equals(""))
            {
                VisualizzaDataSheet(e.RowIndex);
            }
        }

        private void Grid1_CellMouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Shows the hand cursor over the same cells CellContentClick reacts to.
        /// </summary>
        private void Grid1_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= 0 && e.ColumnIndex == 8
                && Grid1.Rows[e.RowIndex].Cells[8].Value != null
                && !Grid1.Rows[e.RowIndex].Cells[8].Value.Equals(""))
            {
                this.Cursor = Cursors.Hand;
            }
            else if (e.RowIndex >= 0 && e.ColumnIndex == 9
                && Grid1.Rows[e.RowIndex].Cells[9].Value != null
                && !Grid1.Rows[e.RowIndex].Cells[9].Value.Equals(""))
            {
                this.Cursor = Cursors.Hand;
            }
            else
            {
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Looks up the 3D link on a BackgroundWorker while the progress dialog blocks the window.
        /// The completion event is raised on the UI thread and closes the dialog. ShowDialog
        /// therefore returns only after the worker has set Link3d on the row object, and the link
        /// is then opened when not empty.
        /// </summary>
        private void contextVisualizza3D_Click(object sender, EventArgs e)
        {
            int iIdRigaSelezionata;
            int iIndex;
            
            if (Grid1.SelectedRows.Count == 1) // solo se ho una riga selezionata
            {
                iIndex = Grid1.SelectedRows[0].Index; // prelevo indice riga selezionata
                iIdRigaSelezionata = Convert.ToInt32(Grid1.Rows[iIndex].Cells[0].Value);
                if (iIdRigaSelezionata >= 0)
                {
                    this.Cursor = Cursors.WaitCursor;
                    RigaProdotto oRigaSelezionata = righe.Find(oRig => oRig.Idriga == iIdRigaSelezionata);
                    BackgroundWorker backWorker = new BackgroundWorker();
                    backWorker.DoWork += new DoWorkEventHandler(backWorker_DoWork);
                    backWorker.RunWorkerCompleted +=
                        new RunWorkerCompletedEventHandler(
                            backWorker_RunWorkerCompleted);
                    backWorker.RunWorkerAsync(oRigaSelezionata);
                    frmProgress.ShowDialog();
                    this.Cursor = Cursors.Default;
                    
                    if (oRigaSelezionata.Link3d != null && !oRigaSelezionata.Link3d.Equals(""))
                    {
                        ProgramHub.ApriLink(oRigaSelezionata.Link3d);
                    }
                }
            }
        }

        private void backWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            frmProgress.Close();
        }

        /// <summary>
        /// Runs off the UI thread and writes only to the row object passed as its argument.
        /// </summary>
        private void backWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            RigaProdotto oRigaSelezionata = ((RigaProdotto)e.Argument);
            oRigaSelezionata.Link3d = ProgramHub.sGetLink3D(oRigaSelezionata.ArticoloRel);
        }

        private void contextDownload3D_Click(object sender, EventArgs e)
        {
            int iIdRigaSelezionata;
            int iIndex;

            if (Grid1.SelectedRows.Count == 1) // solo se ho una riga selezionata
            {
                iIndex = Grid1.SelectedRows[0].Index; // prelevo indice riga selezionata
                iIdRigaSelezionata = Convert.ToInt32(Grid1.Rows[iIndex].Cells[0].Value);
                if (iIdRigaSelezionata >= 0)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // The product is identified by the row's dictionary key, not by its Idriga.
                    string sKey = righe.Find(oRig => oRig.Idriga == iIdRigaSelezionata).KeyList;                    
                    ProgramHub.CmdDownload3D(sKey, 3);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        private void contextRiceviEmail3D_Click(object sender, EventArgs e)
        {
            int iIdRigaSelezionata;
            int iIndex;

            if (Grid1.SelectedRows.Count == 1) // solo se ho una riga selezionata
            {
                iIndex = Grid1.SelectedRows[0].Index; // prelevo indice riga selezionata
                iIdRigaSelezionata = Convert.ToInt32(Grid1.Rows[iIndex].Cells[0].Value);
                if (iIdRigaSelezionata >= 0)
                {
                    this.Cursor = Cursors.WaitCursor;
                    // As with the download, the product is identified by the row's dictionary key.
                    string sKey = righe.Find(oRig => oRig.Idriga == iIdRigaSelezionata).KeyList;                    
                    ProgramHub.CmdRiceviEmail3D(sKey, 2);
                    this.Cursor = Cursors.Default;
                }
            }
        }

        /// <summary>
        /// Looks up the datasheet link synchronously by the row's code, keeps it on the row and
        /// opens it when not empty.
        /// </summary>
        private void VisualizzaDataSheet(Int32 iRow)
        {
            int iIdRigaSelezionata;

            iIdRigaSelezionata = Convert.ToInt32(Grid1.Rows[iRow].Cells[0].Value);
            if (iIdRigaSelezionata >= 0)
            {
                this.Cursor = Cursors.WaitCursor;
                RigaProdotto oRigaSelezionata = righe.Find(oRig => oRig.Idriga == iIdRigaSelezionata);
                oRigaSelezionata.LinkDataSheet = ProgramHub.sGetLinkDataSheet(oRigaSelezionata.Codice);
                this.Cursor = Cursors.Default;

                if (oRigaSelezionata.LinkDataSheet != null && !oRigaSelezionata.LinkDataSheet.Equals(""))
                {
                    ProgramHub.ApriLink(oRigaSelezionata.LinkDataSheet);
                }
            }
        }

        protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}
        /// <summary>
        /// Creates the controls, menus and event wiring. Ridimensiona replaces the grid and drawing
        /// control sizes and positions on load and resize, and InitializeMessageText replaces most
        /// menu texts.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Distinta));
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CopiaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.esportaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.uscitaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.visualizzaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.codiceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.descrizioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.designazioneToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.quantitàToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.noteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.modello3DToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataSheeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layerToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layer1ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layer2ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layer3ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layer4ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layer5ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layer6ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layer7ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.layer8ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.azioniToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aggiungiRigaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.eliminaRigaSelezionataToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.compattaProdottiUgualiToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Grid1 = new System.Windows.Forms.DataGridView();
            this.disegno = new BTIS.MetaDraw.MetaDraw();
            this.btnSpostaSu = new System.Windows.Forms.Button();
            this.btnSpostaGiu = new System.Windows.Forms.Button();
            this.btnSuTip = new System.Windows.Forms.ToolTip(this.components);
            this.btnGiuTip = new System.Windows.Forms.ToolTip(this.components);
            this.cmsMenu3D = new System.Windows.Forms.ContextMenuStrip();
            this.contextVisualizza3D = new System.Windows.Forms.ToolStripMenuItem();
            this.contextRiceviEmail3D = new System.Windows.Forms.ToolStripMenuItem();
            this.contextDownload3D = new System.Windows.Forms.ToolStripMenuItem();
            this.cmsMenu3D.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.disegno)).BeginInit();
            this.SuspendLayout();
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.visualizzaToolStripMenuItem,
            this.layerToolStripMenuItem,
            this.azioniToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(732, 24);
            this.menuStrip1.TabIndex = 60;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.CopiaToolStripMenuItem,
            this.esportaToolStripMenuItem,
            this.toolStripMenuItem1,
            this.uscitaToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // CopiaToolStripMenuItem
            // 
            this.CopiaToolStripMenuItem.Name = "CopiaToolStripMenuItem";
            this.CopiaToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.CopiaToolStripMenuItem.Text = "Copia e incolla nel disegno";
            this.CopiaToolStripMenuItem.Click += new System.EventHandler(this.CopiaToolStripMenuItem_Click);
            // 
            // esportaToolStripMenuItem
            // 
            this.esportaToolStripMenuItem.Name = "esportaToolStripMenuItem";
            this.esportaToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.esportaToolStripMenuItem.Text = "Esporta";
            this.esportaToolStripMenuItem.Click += new System.EventHandler(this.esportaToolStripMenuItem_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(213, 6);
            // 
            // uscitaToolStripMenuItem
            // 
            this.uscitaToolStripMenuItem.Name = "uscitaToolStripMenuItem";
            this.uscitaToolStripMenuItem.Size = new System.Drawing.Size(216, 22);
            this.uscitaToolStripMenuItem.Text = "Uscita";
            this.uscitaToolStripMenuItem.Click += new System.EventHandler(this.uscitaToolStripMenuItem_Click);
            // 
            // visualizzaToolStripMenuItem
            // 
            this.visualizzaToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem2,
            this.codiceToolStripMenuItem,
            this.descrizioneToolStripMenuItem,
            this.designazioneToolStripMenuItem,
            this.quantitàToolStripMenuItem,
            this.noteToolStripMenuItem,
            this.modello3DToolStripMenuItem,
            this.dataSheeToolStripMenuItem});
            this.visualizzaToolStripMenuItem.Name = "visualizzaToolStripMenuItem";
            this.visualizzaToolStripMenuItem.ShowShortcutKeys = false;
            this.visualizzaToolStripMenuItem.Size = new System.Drawing.Size(69, 20);
            this.visualizzaToolStripMenuItem.Text = "Visualizza";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Checked = true;
            this.toolStripMenuItem2.CheckOnClick = true;
            this.toolStripMenuItem2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(144, 22);
            this.toolStripMenuItem2.Text = "Posizione";
            this.toolStripMenuItem2.Click += new System.EventHandler(this.MenuVisualizza_Click);
            // 
            // codiceToolStripMenuItem
            // 
            this.codiceToolStripMenuItem.Checked = true;
            this.codiceToolStripMenuItem.CheckOnClick = true;
            this.codiceToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.codiceToolStripMenuItem.Name = "codiceToolStripMenuItem";
            this.codiceToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.codiceToolStripMenuItem.Text = "Codice";
            this.codiceToolStripMenuItem.Click += new System.EventHandler(this.MenuVisualizza_Click);
            // 
            // descrizioneToolStripMenuItem
            // 
            this.descrizioneToolStripMenuItem.Checked = true;
            this.descrizioneToolStripMenuItem.CheckOnClick = true;
            this.descrizioneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.descrizioneToolStripMenuItem.Name = "descrizioneToolStripMenuItem";
            this.descrizioneToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.descrizioneToolStripMenuItem.Text = "Descrizione";
            this.descrizioneToolStripMenuItem.Click += new System.EventHandler(this.MenuVisualizza_Click);
            // 
            // designazioneToolStripMenuItem
            // 
            this.designazioneToolStripMenuItem.Checked = true;
            this.designazioneToolStripMenuItem.CheckOnClick = true;
            this.designazioneToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.designazioneToolStripMenuItem.Name = "designazioneToolStripMenuItem";
            this.designazioneToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.designazioneToolStripMenuItem.Text = "Designazione";
            this.designazioneToolStripMenuItem.Click += new System.EventHandler(this.MenuVisualizza_Click);
            // 
            // quantitàToolStripMenuItem
            // 
            this.quantitàToolStripMenuItem.Checked = true;
            this.quantitàToolStripMenuItem.CheckOnClick = true;
            this.quantitàToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.quantitàToolStripMenuItem.Name = "quantitàToolStripMenuItem";
            this.quantitàToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.quantitàToolStripMenuItem.Text = "Quantità";
            this.quantitàToolStripMenuItem.Click += new System.EventHandler(this.MenuVisualizza_Click);
            // 
            // noteToolStripMenuItem
            // 
            this.noteToolStripMenuItem.Checked = true;
            this.noteToolStripMenuItem.CheckOnClick = true;
            this.noteToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.noteToolStripMenuItem.Name = "noteToolStripMenuItem";
            this.noteToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.noteToolStripMenuItem.Text = "Note";
            this.noteToolStripMenuItem.Click += new System.EventHandler(this.MenuVisualizza_Click);
            // 
            // modello3DToolStripMenuItem
            // 
            this.modello3DToolStripMenuItem.Checked = true;
            this.modello3DToolStripMenuItem.CheckOnClick = true;
            this.modello3DToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.modello3DToolStripMenuItem.Name = "modello3DToolStripMenuItem";
            this.modello3DToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.modello3DToolStripMenuItem.Text = "Modello 3D";
            this.modello3DToolStripMenuItem.Click += new System.EventHandler(this.MenuVisualizza_Click);
            // 
            // dataSheeToolStripMenuItem
            // 
            this.dataSheeToolStripMenuItem.Checked = true;
            this.dataSheeToolStripMenuItem.CheckOnClick = true;
            this.dataSheeToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.dataSheeToolStripMenuItem.Name = "dataSheeToolStripMenuItem";
            this.dataSheeToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.dataSheeToolStripMenuItem.Text = "DataSheet";
            this.dataSheeToolStripMenuItem.Click += new System.EventHandler(this.MenuVisualizza_Click);
            // 
            // layerToolStripMenuItem
            // 
            this.layerToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.layer1ToolStripMenuItem,
            this.layer2ToolStripMenuItem,
            this.layer3ToolStripMenuItem,
            this.layer4ToolStripMenuItem,
            this.layer5ToolStripMenuItem,
            this.layer6ToolStripMenuItem,
            this.layer7ToolStripMenuItem,
            this.layer8ToolStripMenuItem});
            this.layerToolStripMenuItem.Name = "layerToolStripMenuItem";
            this.layerToolStripMenuItem.Size = new System.Drawing.Size(47, 20);
            this.layerToolStripMenuItem.Text = "Layer";
            // 
            // layer1ToolStripMenuItem
            // 
            this.layer1ToolStripMenuItem.Name = "layer1ToolStripMenuItem";
            this.layer1ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.layer1ToolStripMenuItem.Text = "Layer 1";
            this.layer1ToolStripMenuItem.Click += new System.EventHandler(this.LayerMenu_Click);
            // 
            // layer2ToolStripMenuItem
            // 
            this.layer2ToolStripMenuItem.Name = "layer2ToolStripMenuItem";
            this.layer2ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.layer2ToolStripMenuItem.Text = "Layer 2";
            this.layer2ToolStripMenuItem.Click += new System.EventHandler(this.LayerMenu_Click);
            // 
            // layer3ToolStripMenuItem
            // 
            this.layer3ToolStripMenuItem.Name = "layer3ToolStripMenuItem";
            this.layer3ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.layer3ToolStripMenuItem.Text = "Layer 3";
            this.layer3ToolStripMenuItem.Click += new System.EventHandler(this.LayerMenu_Click);
            // 
            // layer4ToolStripMenuItem
            // 
            this.layer4ToolStripMenuItem.Name = "layer4ToolStripMenuItem";
            this.layer4ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.layer4ToolStripMenuItem.Text = "Layer 4";
            this.layer4ToolStripMenuItem.Click += new System.EventHandler(this.LayerMenu_Click);
            // 
            // layer5ToolStripMenuItem
            // 
            this.layer5ToolStripMenuItem.Name = "layer5ToolStripMenuItem";
            this.layer5ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.layer5ToolStripMenuItem.Text = "Layer 5";
            this.layer5ToolStripMenuItem.Click += new System.EventHandler(this.LayerMenu_Click);
            // 
            // layer6ToolStripMenuItem
            // 
            this.layer6ToolStripMenuItem.Name = "layer6ToolStripMenuItem";
            this.layer6ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.layer6ToolStripMenuItem.Text = "Layer 6";
            this.layer6ToolStripMenuItem.Click += new System.EventHandler(this.LayerMenu_Click);
            // 
            // layer7ToolStripMenuItem
            // 
            this.layer7ToolStripMenuItem.Name = "layer7ToolStripMenuItem";
            this.layer7ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.layer7ToolStripMenuItem.Text = "Layer 7";
            this.layer7ToolStripMenuItem.Click += new System.EventHandler(this.LayerMenu_Click);
            // 
            // layer8ToolStripMenuItem
            // 
            this.layer8ToolStripMenuItem.Name = "layer8ToolStripMenuItem";
            this.layer8ToolStripMenuItem.Size = new System.Drawing.Size(111, 22);
            this.layer8ToolStripMenuItem.Text = "Layer 8";
            this.layer8ToolStripMenuItem.Click += new System.EventHandler(this.LayerMenu_Click);
            // 
            // azioniToolStripMenuItem
            // 
            this.azioniToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aggiungiRigaToolStripMenuItem,
            this.eliminaRigaSelezionataToolStripMenuItem,
            this.compattaProdottiUgualiToolStripMenuItem});
            this.azioniToolStripMenuItem.Name = "azioniToolStripMenuItem";
            this.azioniToolStripMenuItem.Size = new System.Drawing.Size(52, 20);
            this.azioniToolStripMenuItem.Text = "Azioni";
            // 
            // aggiungiRigaToolStripMenuItem
            // 
            this.aggiungiRigaToolStripMenuItem.Name = "aggiungiRigaToolStripMenuItem";
            this.aggiungiRigaToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.aggiungiRigaToolStripMenuItem.Text = "Aggiungi riga";
            this.aggiungiRigaToolStripMenuItem.Click += new System.EventHandler(this.aggiungiRigaToolStripMenuItem_Click);
            // 
            // eliminaRigaSelezionataToolStripMenuItem
            // 
            this.eliminaRigaSelezionataToolStripMenuItem.Name = "eliminaRigaSelezionataToolStripMenuItem";
            this.eliminaRigaSelezionataToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.eliminaRigaSelezionataToolStripMenuItem.Text = "Elimina riga selezionata";
            this.eliminaRigaSelezionataToolStripMenuItem.Click += new System.EventHandler(this.eliminaRigaSelezionataToolStripMenuItem_Click);
            // 
            // compattaProdottiUgualiToolStripMenuItem
            // 
            this.compattaProdottiUgualiToolStripMenuItem.Name = "compattaProdottiUgualiToolStripMenuItem";
            this.compattaProdottiUgualiToolStripMenuItem.Size = new System.Drawing.Size(209, 22);
            this.compattaProdottiUgualiToolStripMenuItem.Text = "Compatta prodotti uguali";
            this.compattaProdottiUgualiToolStripMenuItem.Click += new System.EventHandler(this.compattaProdottiUgualiToolStripMenuItem_Click);
            // 
            // cmsMenu3D
            // 
            this.cmsMenu3D.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contextVisualizza3D,
            this.contextRiceviEmail3D,
            this.contextDownload3D});
            this.cmsMenu3D.Name = "cmsMenu3D";
            this.cmsMenu3D.Size = new System.Drawing.Size(732, 24);
            this.cmsMenu3D.Text = "cmsMenu3D";
            // 
            // contextVisualizza3D
            // 
            this.contextVisualizza3D.Name = "contextVisualizza3D";
            this.contextVisualizza3D.Size = new System.Drawing.Size(173, 22);
            this.contextVisualizza3D.Text = ProgramHub.LanguageItem("MouseMenu.contextVisualizza3D:testo");
            this.contextVisualizza3D.Click += new System.EventHandler(this.contextVisualizza3D_Click);
            // 
            // contextRiceviEmail3D
            // 
            this.contextRiceviEmail3D.Name = "contextRiceviEmail3D";
            this.contextRiceviEmail3D.Size = new System.Drawing.Size(173, 22);
            this.contextRiceviEmail3D.Text = ProgramHub.LanguageItem("MouseMenu.contextRiceviEmail3D:testo");
            this.contextRiceviEmail3D.Click += new System.EventHandler(this.contextRiceviEmail3D_Click);
            // 
            // contextDownload3D
            // 
            this.contextDownload3D.Name = "contextDownload3D";
            this.contextDownload3D.Size = new System.Drawing.Size(173, 22);
            this.contextDownload3D.Text = ProgramHub.LanguageItem("MouseMenu.contextDownload3D:testo");
            this.contextDownload3D.Click += new System.EventHandler(this.contextDownload3D_Click);
            // 
            // Grid1
            // 
            this.Grid1.AllowUserToAddRows = false;
            this.Grid1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.Grid1.Location = new System.Drawing.Point(172, 38);
            this.Grid1.Name = "Grid1";
            this.Grid1.Size = new System.Drawing.Size(128, 87);
            this.Grid1.TabIndex = 63;
            this.Grid1.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid1_CellContentClick);
            this.Grid1.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid1_CellEndEdit);
            this.Grid1.ColumnSortModeChanged += new System.Windows.Forms.DataGridViewColumnEventHandler(this.Grid1_ColumnSortModeChanged);
            this.Grid1.Sorted += new System.EventHandler(this.Grid1_Sorted);
            this.Grid1.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.Grid1_CellMouseMove);
            this.Grid1.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.Grid1_CellMouseLeave);
            // 
            // disegno
            // 
            this.disegno.Location = new System.Drawing.Point(27, 38);
            this.disegno.Name = "disegno";
            this.disegno.Size = new System.Drawing.Size(127, 87);
            this.disegno.TabIndex = 158;
            this.disegno.TextVAlign = BTIS.MetaDraw.TextVAlign.TVA_TOP;
            this.disegno.Visible = false;
            this.disegno.WarningForUnsupportedOperatingSystem = false;
            this.disegno.DoubleClick += new System.EventHandler(this.disegno_DoubleClick);
            // 
            // btnSpostaSu
            // 
            this.btnSpostaSu.BackColor = System.Drawing.Color.Transparent;
            this.btnSpostaSu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpostaSu.BackgroundImage")));
            this.btnSpostaSu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSpostaSu.FlatAppearance.BorderSize = 0;
            this.btnSpostaSu.Location = new System.Drawing.Point(315, 0);
            this.btnSpostaSu.Name = "btnSpostaSu";
            this.btnSpostaSu.Size = new System.Drawing.Size(29, 24);
            this.btnSpostaSu.TabIndex = 160;
            this.btnSpostaSu.UseVisualStyleBackColor = false;
            this.btnSpostaSu.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnSpostaGiu
            // 
            this.btnSpostaGiu.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnSpostaGiu.BackgroundImage")));
            this.btnSpostaGiu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSpostaGiu.Location = new System.Drawing.Point(350, 0);
            this.btnSpostaGiu.Name = "btnSpostaGiu";
            this.btnSpostaGiu.Size = new System.Drawing.Size(29, 24);
            this.btnSpostaGiu.TabIndex = 161;
            this.btnSpostaGiu.UseVisualStyleBackColor = true;
            this.btnSpostaGiu.Click += new System.EventHandler(this.button2_Click);
            // 
            // Distinta
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(822, 453);
            this.Controls.Add(this.btnSpostaGiu);
            this.Controls.Add(this.btnSpostaSu);
            this.Controls.Add(this.disegno);
            this.Controls.Add(this.Grid1);
            this.Controls.Add(this.menuStrip1);
            this.KeyPreview = true;
            this.Name = "Distinta";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Griglia";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Distinta_FormClosing);
            this.Load += new System.EventHandler(this.Griglia_Load);
            this.Resize += new System.EventHandler(this.Griglia_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.Grid1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.disegno)).EndInit();
            this.cmsMenu3D.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public struct riga {
            public int id;
            public int posizione;
            public string codice;
            public string descrizione;
            public string prodotto;
            public string commento;
            public string umisura;
            public double quantita;
            public double prezzo;
            public double importo;
        }
	}
}
