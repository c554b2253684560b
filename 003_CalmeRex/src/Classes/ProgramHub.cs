/*
 * Static hub of the drawing editor: it holds the current project and drawing, the tables of open
 * drawings and symbol editors, the side-panel controls, the language strings and the printer
 * settings, and turns menu commands into calls on them. bInizializzaDati must run once after the
 * three path properties are set, because it loads the XML data and creates the controls and tables
 * that most other members dereference. Assigning ProgettoCorrente or DisegnoCorrente keeps tabs,
 * panels, menus and title in step. Other helpers patch DXF headers, walk diagram objects, save
 * print settings, open the database and build 3D links over HTTP.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Net;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

using BTIS.MetaDraw;
using SelvaTec.XmlEngine;
using CalmeRex.Classes.Draw;
using CalmeRex.Classes.Utils;
using CalmeRex.Ciclogramma;
using CalmeRex.Controls;
using CalmeRex.DistintaMateriali;
using CalmeRex.DBInterface;
using CalmeRex.Forms;
using System.Data.Odbc;




namespace CalmeRex.Classes {
    /// <summary>
    /// Every member is static, so the class holds one shared state for the whole process, and any
    /// window or control can reach it without a reference being passed around.
    /// </summary>
    class ProgramHub {
        /// <summary>
        /// These five side-panel controls stay null until CreaControlli runs near the end of
        /// bInizializzaDati, so no command that touches a panel may run before initialization.
        /// </summary>
        private static CtrlComandiDisegno		ctrlComandi;
        private static CtrlLayer				ctrlLayer;
        private static CtrlProgetto				ctrlProgetto;
        private static CtrlProprieta			ctrlProprieta;
        private static CtrlSimboli				ctrlSimboli;

        /// <summary>
        /// xmlLanguage supplies the user-visible strings through LanguageItem and Alert.
        /// xmlCommonData supplies language-independent values such as symbol scales, line scales
        /// and the database file name.
        /// </summary>
        private static XmlEngine				xmlLanguage;
        private static XmlEngine				xmlCommonData;
        private static XmlEngine				xmlPreferences;
        private static XmlEngine				xmlPrinter;

            /// <summary>
            /// These are the backing fields of ProgettoCorrente and DisegnoCorrente. Write them
            /// through the properties, because the setters refresh tabs, panels and the title.
            /// bCheckDXFUnit and bOggettoFuoriDisegno read the fields directly.
            /// </summary>
            private static Progetto				progettoCorrente		= null;
            private static Disegno				disegnoCorrente			= null;

            /// <summary>
            /// Both tables map a Disegno ID to its Disegno. Symbol editors and ordinary drawings
            /// are kept in separate tables, and both are created only at the end of
            /// bInizializzaDati.
            /// </summary>
            private static Hashtable			htEditorSimboli			= null;
            private static Hashtable			htDisegniAperti			= null;

            /// <summary>
            /// The starting zoom value, read and replaced through FattoreZoom.
            /// </summary>
            private static float				zoomFactor				= 0.2f;
            private static Font					fontDisegnoCorrente		= null;

            private static MainForm				mainForm				= null;

            /// <summary>
            /// Each list maps an enum member name to its display text and is filled in
            /// bInizializzaDati. Being SortedList, they are ordered by the enum name, not by the
            /// enum value.
            /// </summary>
            private static SortedList			dimensioni				= null;
            private static SortedList			formati					= null;
            private static SortedList			scaleSimboli			= null;
            private static SortedList			slLineScale				= null;

            /// <summary>
            /// None of these paths has a default. bInizializzaDati combines them with file names,
            /// so they must be assigned before it runs.
            /// </summary>
            private static string				exePath					= null;
            private static string				pathApplicationData		= null;
            private static string                pathUserData            = null;

            /// <summary>
            /// These start empty and are replaced by language-dependent folder names in
            /// bInizializzaDati. Before that, the symbol folder used by CmdApri would be just
            /// PathEseguibile followed by a backslash.
            /// </summary>
            private static string				sDirSimboli				= "";
            private static string				sDirSimboliUtente		= "";

            private static string				sDirSimboliLabel		= null;
            private static string				sDirSimboliUtenteLabel	= null;
            private static string				sFileSimboloNoComponent = null;

            private static Color colHotSpot				= Color.LightGray;
            private static Color colHotSpotCompleto		= Color.Black;
            private static Color colHotSpotSelezionato	= Color.OrangeRed;

        /// <summary>
        /// These are the three grid presets, with equal width and height of 0.5, 1 and 2 units.
        /// CmdSnapGriglia copies the fine one rather than changing it, so the preset itself stays
        /// untouched.
        /// </summary>
        private static Draw.Griglia							gridGrigliaFine									= new Draw.Griglia(0.5, 0.5);
        private static Draw.Griglia							gridGrigliaMedia								= new Draw.Griglia(1, 1);
        private static Draw.Griglia							gridGrigliaGrossa								= new Draw.Griglia(2, 2);

        /// <summary>
        /// This is the copy buffer that the drawings fill and read when copying and pasting. The
        /// list is created in bInizializzaDati, while the link table exists from type
        /// initialization.
        /// </summary>
        private static List<OggettoCopia>					lListaOggettiCopiati							= null;
        private static BTIS.MetaDraw.MetaDraw				mdSorgente										= null;
        public static Hashtable								htListaLinkCopiati								= new Hashtable();

        /// <summary>
        /// Once CmdAbilitaIncolla sets this flag, no method of this class sets it back to false.
        /// </summary>
        private static bool									bIncollaDisponibile								= false;
        /// <summary>
        /// Filled by LeggiImpostazioniDiStampa, and left null when no printer file exists or the
        /// file cannot be read. It is passed unchanged to page setup, preview and print.
        /// </summary>
        private static PrintWrapper							oPrinterSettings								= null;

        /// <summary>
        /// Holds a key of the Constants language table. It is first chosen by sGetLanguage and then
        /// replaced by the language saved in the preferences, when a preferences file exists.
        /// </summary>
        private static string sLanguage;

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Nuovo
        /// </summary>
        public static void CmdNuovoProgetto() {
            // Chiudo il progetto corrente
            bool bCloseOk = true;
            // Closing is attempted only when a project is open. If the user cancels the save
            // prompt, bCloseOk becomes false and no new-project form is shown.
            if(ProgettoCorrente != null) {
                bCloseOk = bCmdChiudiProgetto();
            }
            if(bCloseOk) {
                // Passing null marks a new project, whereas CmdProprietaProgetto passes the
                // current one. This method does not itself assign ProgettoCorrente.
                using(FormNuovoProgetto frmNuovoProgetto = new FormNuovoProgetto(null)) {
                    frmNuovoProgetto.ShowDialog();
                }
            }
        }
        /// <summary>
        /// Returns false only when the user picks Cancel at the save prompt, and the project then
        /// stays open. Yes saves and closes, No closes without saving. ProgettoCorrente must not be
        /// null, because the closing step calls methods on it.
        /// </summary>
        public static bool bCmdChiudiProgetto() {
            bool bSaveClose;
            bSaveClose = ChiudiProgetto_Salva();
            if(!bSaveClose) {
                return bSaveClose;
            }
            ChiudiProgetto_Chiudi();
            return bSaveClose;
        }
        /// <summary>
        /// Shows a Yes/No/Cancel question through Alert. Yes saves the project before returning
        /// true, No returns true without saving, and Cancel returns false.
        /// </summary>
        private static bool ChiudiProgetto_Salva() {
            DialogResult bChiudi = Alert("MessageBox.chiudiProgetto:testo", MDMessagebox.MDM_Question);
            switch(bChiudi) {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    // Salva il progetto corrente
                    ProgettoCorrente.Salva(false, true);
                    break;
                default:
                    break;
            }
            return true;
        }
        /// <summary>
        /// Removes the tab of each open drawing and disposes it, then closes the project and clears
        /// ProgettoCorrente. Symbol editors in EditorSimboli are not touched, and DisegnoCorrente
        /// is not reassigned here.
        /// </summary>
        private static void ChiudiProgetto_Chiudi() {
            // Chiudo tutti i disegni aperti
            foreach(Disegno d in DisegniAperti.Values) {
                FormProgramma.LayoutMD.RimuoviDisegno(d);
                d.Dispose();
            }
            // Chiudo il progetto corrente
            ProgettoCorrente.Chiudi();
            // Assigning null runs the property setter, which clears DisegniAperti, disables the
            // project controls and refreshes the title.
            ProgettoCorrente = null;

            ControlloProgetto.Enabled = false;
        }
        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Nuovo, Disegno
        /// </summary>
        public static void CmdNuovoDisegno() {
            // The dialog result is ignored. The project is saved and the project panel reloaded
            // either way, so ProgettoCorrente must be set before this command runs.
            using(FormNuovoDisegno frmNuovoDisegno = new FormNuovoDisegno(null)) {
                frmNuovoDisegno.ShowDialog();
            }
            ProgettoCorrente.Salva(true, true);
            ControlloProgetto.CaricaDatiProgetto();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Chiudi Disegno
        /// </summary>
        public static void CmdChiudiDisegno() {
            // Controllo se il disegno necessita di essere salvato
            if(!ChiudiDisegno_Salva(DisegnoCorrente)) {
                return;
            }
            // Lo rimuovo dalla lista dei disegni aperti
            DisegniAperti.Remove(DisegnoCorrente.ID);
            // Chiudo il disegno
            FormProgramma.LayoutMD.RimuoviDisegno(DisegnoCorrente);
        }

        /// <summary>
        /// Same three-way prompt as the project close, with a different message. A Yes answer saves
        /// before returning true, and the result of the save is not consulted.
        /// </summary>
        private static bool ChiudiDisegno_Salva(Disegno _disegno) {
            DialogResult bChiudi	= Alert("MessageBox.chiudiDisegno:testo", MDMessagebox.MDM_Question);
            switch(bChiudi) {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    // Salvo il disegno
                    _disegno.Salva(true);
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Nuovo, Simbolo
        /// </summary>
        /// <param name="_fi">File name of the symbol to open</param>
        public static void CmdNuovoSimbolo(FileInfo _fi) {
            // Se l'oggetto deve essere aperto:
            // - verifico se il simbolo e' gia' aperto: in caso positivo apri il tab corrispondente
            // - apri il simbolo nell'editor simboli
            if(_fi != null) {
                // A file that is already open in a symbol editor is matched by full path. That
                // editor becomes current and the method returns without creating another one.
                Disegno trovato = null;
                foreach(object key in EditorSimboli.Keys) {
                    trovato = (Disegno) EditorSimboli[key];
                    // Editors for new, unsaved symbols have no File, so the null check skips them
                    // instead of dereferencing null.
                    if(trovato.File != null && trovato.File.FullName == _fi.FullName) {
                        DisegnoCorrente = trovato;
                        return;
                    }
                }
            }
            // The new symbol drawing gets the symbol format, millimetres, scale 1x and zero
            // margins on every side, whatever the current drawing uses.
            Disegno dis = new CalmeRex.Classes.Draw.Disegno(true);
            dis.GeneraLayers();
            dis.Formato					= MDFormato.MDF_SYMBOL;
            dis.UnitaMisura				= MDUnitaMisura.MDUM_mm;
            dis.ScalaSimboli			= MDScalaSimboli.MDSS_1x;
            dis.DimensioneMargini		= new CalmeRex.Classes.Draw.Margini(0.0, 0.0, 0.0, 0.0);

            dis.SetDatiInterni(true);
            // The grid is taken from the current drawing when there is one. With nothing open, the
            // coarse preset is used, a 2 mm grid is pushed to every open drawing and editor, and
            // the menu is set to the big grid.
            if(DisegnoCorrente != null) {
                dis.DimensioneGriglia = DisegnoCorrente.DimensioneGriglia;
            }else {
                dis.DimensioneGriglia = ProgramHub.GrigliaGrossa;
                ProgramHub.CmdVisualizzaGriglia(2);
                FormProgramma.SetDimensioneGriglia(MDDimensioneGriglia.MDDG_Big);
            }
            // Assigning DisegnoCorrente runs the setter, which registers and shows the tab. The
            // name and file are filled in only after that assignment.
            DisegnoCorrente = dis;
            if(_fi == null) {
                // Unsaved symbols are named from the editor count plus one.
                dis.Nome = "[Simbolo " + (EditorSimboli.Count + 1) + "]";
            }else {
                dis.Nome = "[" + _fi.Name + "]";
                dis.File = _fi;
                // The symbol file is parsed as XML and its content is inserted into the new editor
                // at the fixed coordinates passed here.
                XmlEngine x = new XmlEngine();
                x.LoadDocument(_fi.FullName);
                dis.AggiungiSimbolo(x, 4000, 4000);
            }
            dis.GrigliaVisibile			= true;
            // Snapping is turned on for DisegnoCorrente, which is now this editor, so its
            // effective grid becomes its own DimensioneGriglia.
            ProgramHub.CmdSnapGriglia(true);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Chiudi Editor Simboli
        /// </summary>
        public static void CmdChiudiEditorSimboli() {
            // Controllo se il simbolo necessita di essere salvato
            if(!ChiudiEditorSimboli_Salva(DisegnoCorrente)) {
                // On Cancel, or when saving fails, the editor stays open. Otherwise it is closed
                // and removed from EditorSimboli by ID, and its tab is removed, in that order.
                return;
            }
            DisegnoCorrente.Chiudi();
            // Rimuovo il simbolo dalla lista
            EditorSimboli.Remove(DisegnoCorrente.ID);
            // Chiudo l'editor simboli
            FormProgramma.LayoutMD.RimuoviDisegno(DisegnoCorrente);
        }
        /// <summary>
        /// Unlike the drawing prompt, a failed SalvaSimbolo also returns false here, so a symbol
        /// that could not be saved is not closed.
        /// </summary>
        private static bool ChiudiEditorSimboli_Salva(Disegno _disegno) {
            DialogResult bChiudi = Alert("MessageBox.chiudiSimbolo:testo", MDMessagebox.MDM_Question);
            switch(bChiudi) {
                case DialogResult.Cancel:
                    return false;
                case DialogResult.Yes:
                    // Salvo il simbolo
                    if(!_disegno.SalvaSimbolo(false)) {
                        return false;
                    }
                    break;
                default:
                    break;
            }
            return true;
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Nuovo, Diagramma
        /// </summary>
        public static void CmdNuovoDiagramma() {
            // The diagram form works on the project directory. After the modal form closes, the
            // project panel is reloaded so new diagram files appear, which requires
            // ProgettoCorrente.
            using(Ciclogramma.Ciclogramma frmDiagramma =
            new CalmeRex.Ciclogramma.Ciclogramma(ProgettoCorrente.Directory.FullName, false, Rectangle.Empty))
            {
                frmDiagramma.ShowDialog();
            }
            ControlloProgetto.CaricaDatiProgetto();
        }

        /// <summary>
        /// The diagram form is never shown. The file at project directory plus backslash plus
        /// _sName is read and copied, and the form is then disposed. For a directory C:\P and name
        /// d.mddiag, the file read is C:\P\d.mddiag.
        /// </summary>
        public static void CmdInserisciDiagramma(string _sName) {
            Ciclogramma.Ciclogramma frmDiagramma =
                new CalmeRex.Ciclogramma.Ciclogramma(ProgettoCorrente.Directory.FullName + "\\" + _sName, false, Rectangle.Empty);
            frmDiagramma.LeggeDisegno(null);
            frmDiagramma.CopiaDiagramma();
            frmDiagramma.Dispose();
        }

        /// <summary>
        /// Metodo invocato dal pulsante Apri del menu standard
        /// </summary>
        /// <param name="_bProgetto">True se si sta caricando un progetto o un disegno, false se si sta aprendo un simbolo</param>
        public static void CmdApri(bool _bProgetto) {
            // Projects start from the saved open path, and symbols start from the symbol folder
            // under the program folder. Each mode has its own language-dependent filter.
            using(OpenFileDialog dialog = new OpenFileDialog()) {
                if(_bProgetto) {
                    dialog.Filter				= ProgramHub.LanguageItem("FiltriFile.MDprogetto:filtro");
                    dialog.InitialDirectory		= Preferenze.PathApri;
                }
                else {
                    dialog.Filter				= ProgramHub.LanguageItem("FiltriFile.MDsimbolo:filtro");
                    dialog.InitialDirectory		= PathEseguibile + "\\" + DirSimboliESK;
                }
                dialog.Multiselect				= false;

                // The dialog result is not checked. On cancel FileName is empty, and OpenProject
                // or OpenSymbol then return false at their File.Exists test without changing
                // anything.
                dialog.ShowDialog();

                if(_bProgetto) {
                    OpenProject(dialog.FileName);
                }else {
                    OpenSymbol(dialog.FileName);
                }
            }
        }

        /// <summary>
        /// Returns false when the file does not exist, when opening throws, or when the user
        /// cancels the save prompt of the current project, which then stays open.
        /// </summary>
        public static bool OpenProject(string projectFile) {
            // Il progetto indicato non esiste, esci!
            if(!File.Exists(projectFile)) {
                return false;
            }
            // The try covers both closing the old project and opening the new one. An exception
            // thrown after the close succeeded still returns false, but leaves no project open.
            try {
                // Se un progetto e' gia' caricato, lo chiudo
                if(ProgettoCorrente != null) {
                    if(!bCmdChiudiProgetto()) {
                        return false;
                    }
                }
                // The new project becomes current only after Apri has returned, so the setter
                // never sees a half-opened project.
                Progetto progetto			= new Progetto();
                progetto.Apri(projectFile);
                ProgettoCorrente = progetto;
                return true;
            } catch {
                return false;
            }
        }
        public static bool OpenSymbol(string symbolFile) {
            // Il simbolo indicato non esiste, esci!
            if(!File.Exists(symbolFile)) {
                return false;
            }
            // Any exception from CmdNuovoSimbolo is turned into false. Steps it completed before
            // failing, such as a new editor tab, are not undone.
            try {
                CmdNuovoSimbolo(new FileInfo(symbolFile));
                return true;
            } catch {
                return false;
            }
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Importa
        /// </summary>
        public static void CmdImporta() {
            using(OpenFileDialog dialog = new OpenFileDialog())
            {
                // The drawing and diagram filters are joined with a bar, so the dialog offers both
                // file types.
                dialog.Filter				= ProgramHub.LanguageItem("FiltriFile.MDdisegno:filtro") + "|" + ProgramHub.LanguageItem("FiltriFile.MDdiagramma:filtro");
                dialog.Multiselect			= false;

                dialog.ShowDialog();
                // FileName is empty when the user cancels, so nothing is imported.
                if(dialog.FileName.Length > 0) {
                    ImportIntoPrj(new FileInfo(dialog.FileName));
                }
            }
        }
        /// <summary>
        /// A file of the same name already in the project folder is kept and not overwritten. The
        /// copy in the folder is what gets registered.
        /// </summary>
        public static void ImportIntoPrj(FileInfo fi) {
            if(!File.Exists(ProgettoCorrente.Directory + "\\" + fi.Name)) {
                fi.CopyTo(ProgettoCorrente.Directory + "\\" + fi.Name);
            }
            // The extension is removed by text replacement, so plan.mddraw gives the name plan.
            // Only .mddraw and .mddiag are registered; any other extension is copied but added to
            // no list.
            string nome = fi.Name.Replace(fi.Extension, "");
            if(fi.Extension == ".mddraw") {
                // The drawing is opened by name only to read the name stored inside it. If that
                // name differs from the file name, a warning shows the stored name and the drawing
                // is not registered. The temporary Disegno is disposed in every case.
                Disegno dis = new CalmeRex.Classes.Draw.Disegno(false);
                dis.Apri(nome);
                string disNome = dis.Nome;
                if(disNome != nome) {
                    MessageBox.Show(ProgramHub.LanguageItem("MessageBox.MismatchNomeFile:testo") + disNome, ProgramHub.LanguageItem("MessageBox.caption:attenzione"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }else if(ProgettoCorrente.Disegni.Contains(nome)) {
                    Alert("MessageBox.FileEsistente:testo", MDMessagebox.MDM_Warning);
                }else {
                    ProgettoCorrente.Disegni.Add(nome);
                }
                dis.Dispose();
            }else if(fi.Extension == ".mddiag") {
                // Diagrams are not opened; only the file name is checked against the project's
                // diagram list.
                if(ProgettoCorrente.Diagrammi.Contains(nome)) {
                    Alert("MessageBox.FileEsistente:testo", MDMessagebox.MDM_Warning);
                }else {
                    ProgettoCorrente.Diagrammi.Add(nome);
                }
            }
            // The project panel is reloaded even when nothing was added.
            ControlloProgetto.CaricaDatiProgetto();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Importa DXF
        /// </summary>
        public static void CmdImportaDXF() {
            DisegnoCorrente.ApriDXF();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Esporta in DXF
        /// </summary>
        public static void CmdEsportaDXF() {
            using(SaveFileDialog SFD = new SaveFileDialog()) {
                bool bExportFailed = false;
                SFD.Filter = ProgramHub.LanguageItem("FiltriFile.dxf:filtro");
                SFD.InitialDirectory		= Preferenze.PathSalva;
                if(SFD.ShowDialog() == DialogResult.OK) {
                    // The current picture options are saved here so that both the success path and
                    // the failure path can put them back.
                    PictureFlags eOriginalOptions = DisegnoCorrente.PannelloMetaDraw.PictureOptions;
                    List<ObjHandle> refElissi = null;
                    try {

                        // Repainting is stopped and the undo pause is started before any temporary
                        // change. RiprendiUndo and Redraw = true are called again on both exit
                        // paths.
                        DisegnoCorrente.PannelloMetaDraw.Redraw = false;
                        DisegnoCorrente.InterrompiUndo();
                        DisegnoCorrente.VisibilitaOggettiMD(false);
                        DisegnoCorrente.GrigliaVisibile = false;
                        // The whole-drawing zone value is cast to a handle and made current, so
                        // the following operations target every object.
                        DisegnoCorrente.PannelloMetaDraw.Current = (ObjHandle) ((int) ObjZone.All);

                        // The export runs with only the transparent picture flag set. The original
                        // flags come back afterwards.
                        DisegnoCorrente.PannelloMetaDraw.PictureOptions = PictureFlags.mddrsfTransparent;

                        // Converto gli ellissi in poligoni
                        refElissi = DisegnoCorrente.ConvertEllipsesToPolygons(DisegnoCorrente.listGetHanlersTypeObject(ObjectTypes.mdotEllipse));
                        DisegnoCorrente.PannelloMetaDraw.Current = (ObjHandle) ((int) ObjZone.All);
                        // The container size is saved before SavePicture and written back after
                        // it, so any size change made during the save does not persist.
                        int iOriginalWidth = DisegnoCorrente.mainContainerPicWidth;
                        int iOriginalHeight = DisegnoCorrente.mainContainerPicHeight;

                        try {
                            DisegnoCorrente.PannelloMetaDraw.SavePicture(SFD.FileName, PictureSource.mddsPicture, PictureType.mddtDXF);
                            // The header patch runs only after the library has written the file,
                            // because it edits that file on disk.
                            SetDXFHeaderFile(SFD.FileName);
                        } catch(CMetaDrawException exc) {
                            // Only this library error code is reported as "file in use". Other
                            // library errors are reported as an export problem, without the
                            // success message.
                            if(exc.Code == -2147198478) {
                                ProgramHub.Alert("MessageBox.FileInUso:testo", MDMessagebox.MDM_Info);
                                bExportFailed = true;
                            } else {
                                ProgramHub.Alert("MessageBox.esportatoProblemi:testo", MDMessagebox.MDM_Info);
                                bExportFailed = true;
                            }
                        }
                        DisegnoCorrente.mainContainerPicWidth = iOriginalWidth;
                        DisegnoCorrente.mainContainerPicHeight = iOriginalHeight;

                        // Ritrasformo i poligoni in ellissi
                        DisegnoCorrente.ConvertPolygonsToEllipses(refElissi);
                        // Setting the list to null after restoring it stops the outer catch from
                        // converting the same polygons a second time.
                        refElissi = null;

                        DisegnoCorrente.SvuotaSelezione();

                        // Grid visibility is restored from the menu check mark, not from a value
                        // saved before the export.
                        DisegnoCorrente.GrigliaVisibile = ProgramHub.bGetMenuCheckStatus("VisualizzaGriglia");
                        DisegnoCorrente.VisibilitaOggettiMD(true);

                        DisegnoCorrente.PannelloMetaDraw.PictureOptions = eOriginalOptions;
                        DisegnoCorrente.PannelloMetaDraw.Current = (ObjHandle) ((int) ObjZone.All);
                        DisegnoCorrente.RiprendiUndo();
                        DisegnoCorrente.PannelloMetaDraw.Redraw = true;

                        // The success message is skipped when the library reported an error,
                        // because an error message has already been shown.
                        if(!bExportFailed) {
                            ProgramHub.Alert("MessageBox.esportatoConSuccesso:testo", MDMessagebox.MDM_Info);
                        }
                    }
                    catch(Exception exc) {
                        // The exception is not rethrown. Its Source is set, the user sees the
                        // problem message, and the drawing state is restored as far as this
                        // handler reaches.
                        exc.Source = "CmdEsportaDXF";
                        ProgramHub.Alert("MessageBox.esportatoProblemi:testo", MDMessagebox.MDM_Info);
                        // refElissi is non-null only when the conversion happened and has not yet
                        // been reversed, so the reverse conversion runs at most once.
                        if(refElissi != null) {
                            DisegnoCorrente.ConvertPolygonsToEllipses(refElissi);
                        }
                        DisegnoCorrente.GrigliaVisibile = ProgramHub.bGetMenuCheckStatus("VisualizzaGriglia");
                        DisegnoCorrente.VisibilitaOggettiMD(true);
                        DisegnoCorrente.PannelloMetaDraw.PictureOptions = eOriginalOptions;
                        DisegnoCorrente.RiprendiUndo();
                        DisegnoCorrente.PannelloMetaDraw.Redraw = true;
                    }
                }
            }
        }

        private static void SetDXFFile(string sFileFullPath) {
            // Only drawings in inches are patched: the header value that follows $INSUNITS and
            // group 70 is rewritten from 1 to 4. Any other unit leaves the file as written.
            switch(DisegnoCorrente.UnitaMisura) {
                case MDUnitaMisura.MDUM_inch:
                    CalmeRex.Classes.Utils.TextUtils.ReplaceInFile(sFileFullPath, "$INSUNITS\r\n 70\r\n1\r\n  9\r\n", "$INSUNITS\r\n 70\r\n4\r\n  9\r\n");
                    break;
                default:
                    break;
            }
        }
        private static void SetDXFHeaderFile(string sFileFullPath) {
            // A $DIMAUNIT entry is inserted right after the $INSUNITS entry. The search text
            // includes the value 1 and the exact CR LF line breaks and spacing, so a header
            // written differently gets no $DIMAUNIT entry.
            CalmeRex.Classes.Utils.TextUtils.ReplaceInFile(sFileFullPath,
                "$INSUNITS\r\n 70\r\n1\r\n  9\r\n",
                "$INSUNITS\r\n 70\r\n1\r\n  9\r\n$DIMAUNIT\r\n 70\r\n1\r\n 9\r\n");
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Esporta in TIFF
        /// </summary>
        public static void CmdEsportaTIFF() {
            using(SaveFileDialog SFD = new SaveFileDialog()) {
                SFD.Filter					= ProgramHub.LanguageItem("FiltriFile.tif:filtro");
                SFD.InitialDirectory		= Preferenze.PathSalva;
                if(SFD.ShowDialog() == DialogResult.OK) {
                    // Everything is selected first, because the file is written from the selection
                    // zone, not from the whole picture. The selection is cleared after the success
                    // message.
                    DisegnoCorrente.SelezionaTutto(true);
                    DisegnoCorrente.PannelloMetaDraw.Current = (ObjHandle) ((int) ObjZone.Selection);
                    DisegnoCorrente.PannelloMetaDraw.SavePicture(SFD.FileName, PictureSource.mddsSelection, PictureType.mddtTiff1Bit);
                    ProgramHub.Alert("MessageBox.esportatoConSuccesso:testo", MDMessagebox.MDM_Info);
                    DisegnoCorrente.SvuotaSelezione();
                }
            }
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Simboli, Salva
        /// </summary>
        public static void CmdSalva() {
            // The save path depends on the kind of tab: symbol editors use SalvaSimbolo, ordinary
            // drawings use Salva.
            if(DisegnoCorrente.IsEditorSimboli) {
                DisegnoCorrente.SalvaSimbolo(false);
            }else {
                DisegnoCorrente.Salva(true);
            }
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Salva disegno
        /// </summary>
        public static void CmdSalvaDisegno() {
            DisegnoCorrente.Salva(true);
        }

        /// <summary>
        /// For extensions other than .mddraw this returns the current drawing's name check. For
        /// .mddraw the drawing is saved under the given name instead, and the method returns false.
        /// The extension comparison is exact and case-sensitive.
        /// </summary>
        public static bool bCheckFileName(string sNome, string sDir, string sFileExtension) {
            bool ret=false;
            try{
                if (!sFileExtension.Equals(".mddraw"))
                {
                    ret = DisegnoCorrente.bCheckFileName(sNome, sDir, sFileExtension);
                } else{
                    DisegnoCorrente.SalvaDisegnoConNome(sNome, sDir, true); 
                }
            }catch (Exception ex){
                throw ex;
            }
            return ret;
        }
        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Salva disegno con nome
        /// </summary>
        public static void CmdSalvaDisegnoConNome() {
            DisegnoCorrente.OpenFormSalvaDisegnoConNome();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Salva progetto
        /// </summary>
        public static void CmdSalvaProgetto() {
            // The autosave timer is set again only after the manual save.
            ProgettoCorrente.Salva(false, true);
            // risetto la lunghezza del timer del salvataggio automatico
            ProgettoCorrente.SetTimer(Preferenze.AutoSaveTime);
        }


        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Imposta pagina
        /// </summary>
        public static void CmdImpostaPagina() {
            // oPrinterSettings can be null when no printer file existed or reading it failed. The
            // three print commands pass it on as it is.
            DisegnoCorrente.ImpostaPagina(oPrinterSettings);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Anteprima di stampa
        /// </summary>
        public static void CmdAnteprimaStampa() {
            DisegnoCorrente.AnteprimaStampa(oPrinterSettings);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Stampa
        /// </summary>
        public static void CmdStampa() {
            DisegnoCorrente.Stampa(oPrinterSettings);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Annulla
        /// </summary>
        public static void CmdAnnulla() {
            // The argument is the step direction: -1 here for undo, +1 in CmdRipristina for redo.
            DisegnoCorrente.UndoRedo(-1);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Ripristina
        /// </summary>
        public static void CmdRipristina() {
            DisegnoCorrente.UndoRedo(1);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Taglia
        /// </summary>
        public static void CmdTaglia() {
            // Copia runs before Cancella so the objects are in the copy buffer before they are
            // removed.
            DisegnoCorrente.Copia();
            DisegnoCorrente.Cancella();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Copia
        /// </summary>
        public static void CmdCopia() {
            DisegnoCorrente.Copia();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Copia attributi
        /// </summary>
        public static void CmdCopiaAttributi() {
            DisegnoCorrente.PreparaCopiaAttributi();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Incolla in toolbar
        /// </summary>
        public static void CmdIncolla() {
            // The toolbar paste uses the attribute mode. The menu entry for attributes uses
            // MDIS_DaMenu instead.
            DisegnoCorrente.Incolla(MDIncollaSpeciale.MDIS_Attributi);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Incolla speciale, Oggetto grafico
        /// </summary>
        public static void CmdIncollaSpecialeOggettoGrafico() {
            DisegnoCorrente.Incolla(MDIncollaSpeciale.MDIS_OggettoGrafico);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Incolla speciale, Delta
        /// </summary>
        public static void CmdIncollaSpecialeConDelta() {
            DisegnoCorrente.Incolla(MDIncollaSpeciale.MDIS_Delta);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Incolla speciale, Attributi
        /// </summary>
        public static void CmdIncollaSpecialeConAttributi() {
            DisegnoCorrente.Incolla(MDIncollaSpeciale.MDIS_DaMenu);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Ripulisci disegno
        /// </summary>
        public static void CmdPulisciDisegno() {
            DisegnoCorrente.PulisciDisegno();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Cancella
        /// </summary>
        public static void CmdCancella() {
            DisegnoCorrente.Cancella();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Seleziona layer di default
        /// </summary>
        public static void CmdSelezionaLayer() {
            // Both selection commands switch the command panel to select mode first. They differ
            // only in the flag passed to SelezionaTutto: false here, true in CmdSelezionaTutto.
            ControlloComandi.ModoSelect(true);
            DisegnoCorrente.SelezionaTutto(false);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Seleziona tutto
        /// </summary>
        public static void CmdSelezionaTutto() {
            ControlloComandi.ModoSelect(true);
            DisegnoCorrente.SelezionaTutto(true);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Simboli, Salva
        /// </summary>
        public static void CmdSalvaSimbolo() {
            DisegnoCorrente.SalvaSimbolo(false);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Simboli, Salva con nome
        /// </summary>
        public static void CmdSalvaSimboloConNome() {
            DisegnoCorrente.SalvaSimbolo(true);
        }

        /// <summary>
        /// Metodo invocato dalle voci di menu Vista, Griglia, Griglia fine, grossa o media
        /// nel Main Window, nella Toolbar degli strumenti,
        /// e invocato nel form della griglia di Impostazioni personalizzate.
        /// </summary>
        public static void CmdVisualizzaGriglia(double p_dDimensioneGriglia) {
            // The size comes in millimetres and is converted for each drawing on its own. A 2 mm
            // grid stays 2 on a drawing in mm and becomes 2 / 25.4 ≈ 0.0787 on a drawing in
            // inches. Symbol editors are included.
            double dNewGridSize;

            foreach(Disegno dis in DisegniAperti.Values) {
                dNewGridSize = dGetConvertFromMM(p_dDimensioneGriglia, dis.UnitaMisura);
                dis.DimensioneGriglia = new CalmeRex.Classes.Draw.Griglia(dNewGridSize, dNewGridSize);
            }
            foreach(Disegno dis in EditorSimboli.Values) {
                dNewGridSize = dGetConvertFromMM(p_dDimensioneGriglia, dis.UnitaMisura);
                dis.DimensioneGriglia = new CalmeRex.Classes.Draw.Griglia(dNewGridSize, dNewGridSize);
            }
        }

        /// <summary>
        /// Inches divide by 25.4 mm per inch, so 12.7 gives 0.5. Any other unit returns the input
        /// unchanged.
        /// </summary>
        public static double dGetConvertFromMM(double dSizeMM, MDUnitaMisura uMisuraTo) {
            double ret = dSizeMM;
            if(uMisuraTo == MDUnitaMisura.MDUM_inch) {
                ret = dSizeMM / 25.4;
            }else {
                ret = dSizeMM;
            }
            return ret;
        }

        public static bool bGetMenuCheckStatus(string sMenuName) {
            return FormProgramma.bGetMenuCheckStatus(sMenuName);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Vista, Griglia, Impostazioni personalizzate
        /// </summary>
        public static void CmdVisualizzaGrigliaPersonalizzata() {
            // The dialog starts from the current drawing's grid. After it closes, NuovaGriglia is
            // applied to every drawing and editor without unit conversion, and the dialog result
            // is not checked.
            using(FormGriglia frmGriglia = new FormGriglia(DisegnoCorrente.DimensioneGriglia)) {
                frmGriglia.ShowDialog();
                foreach(Disegno dis in DisegniAperti.Values) {
                    dis.DimensioneGriglia = frmGriglia.NuovaGriglia;
                }
                foreach(Disegno dis in EditorSimboli.Values) {
                    dis.DimensioneGriglia = frmGriglia.NuovaGriglia;
                }
            }
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Modifica, Raggruppa
        /// </summary>
        public static void CmdRaggruppa() {
            DisegnoCorrente.Raggruppa();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Modifica, Separa
        /// </summary>
        public static void CmdSepara() {
            DisegnoCorrente.Separa();
        }

        /// <summary>
        /// Metodo invocato dalle voci di menu Proprieta, Ruota o Specchia
        /// </summary>
        /// <param name="_trasformazione">Trasformazione da apporre agli oggetti selezionati</param>
        public static void CmdTrasforma(MDTransform _trasformazione) {
            DisegnoCorrente.Trasforma(_trasformazione);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Caratteristiche, Progetto, nel Main Window
        /// </summary>
        public static void CmdProprietaProgetto() {
            using(FormNuovoProgetto frmNuovoProgetto = new FormNuovoProgetto(ProgettoCorrente)) {
                frmNuovoProgetto.ShowDialog();
            }
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Progetto, Caratteristiche, Disegno, nel Main Window
        /// </summary>
        public static void CmdProprietaDisegno() {
            using(FormNuovoDisegno frmNuovoDisegno = new FormNuovoDisegno(DisegnoCorrente)) {
                frmNuovoDisegno.ShowDialog();
            }
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Aiuto, CalmeRex
        /// </summary>
        public static void CmdAiuto() {
            // The help file name carries the current language as a suffix. When that file is
            // missing, the name without the suffix is tried, and when neither exists nothing
            // happens.
            Process helpProcess = new Process();
            string helpfile = Path.Combine(PathEseguibile, string.Format("easyscheme_{0}.chm", ProgramHub.Language));
            if(!File.Exists(helpfile)) {
                helpfile = Path.Combine(PathEseguibile, "easyscheme.chm");
            }
            if(File.Exists(helpfile)) {
                helpProcess.StartInfo.FileName = helpfile;
                // Mono cannot start a document itself; there the system's opener is xdg-open.
                if(Environment.OSVersion.Platform == PlatformID.Unix) {
                    helpProcess.StartInfo.FileName = "xdg-open";
                    helpProcess.StartInfo.Arguments = "\"" + helpfile + "\"";
                }
                helpProcess.Start();
            }
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Proprieta
        /// </summary>
        public static void CmdProprietaOggetto() {
            DisegnoCorrente.EditProprieta();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Assegna prodotto
        /// </summary>
        public static void CmdAssegnaProdotto() {
            // An existing product link is removed before a new one is assigned.
            // CmdAssegnaProdottoALink assigns without removing first.
            if(DisegnoCorrente.IsProdottoLegato) {
                DisegnoCorrente.RimuoviProdotto();
            }
            DisegnoCorrente.AssegnaProdotto(null);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Assegna prodotto a Link
        /// </summary>
        public static void CmdAssegnaProdottoALink() {
            DisegnoCorrente.AssegnaProdotto(null);
        }

        public static void CmdRimuoviProdotto() {
            DisegnoCorrente.RimuoviProdotto();
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Proprieta, Visualizza 3D
        /// </summary>
        public static void CmdVisualizza3D(string sKeyId) {
            DisegnoCorrente.Visualizza3D(sKeyId);
        }
        public static void CmdRiceviEmail3D(string sKeyId, int iFormUsage) {
            DisegnoCorrente.RiceviEmail3D(sKeyId, iFormUsage);
        }

        public static void CmdDownload3D(string sKeyId, int iFormUsage) {
            DisegnoCorrente.Download3D(sKeyId, iFormUsage);
        }
        public static void CmdVisualizzaDataSheet(string sKeyId) {
            DisegnoCorrente.VisualizzaDataSheet(sKeyId);
        }

        /// <summary>
        /// Metodo invocato dalla voce di menu Inserisci, PartList
        /// </summary>
        /// <param name="p_sColonneVisibili">Colonne da visualizzare nel PartList</param>
        /// <param name="p_iLayerId">Eventuale ID del layer presente sul disegno, da escludere dalla lettura</param>
        /// <param name="p_rectBounds">Eventuale rettangolo del PartList precedentemente posizionato, null se nuovo inserimento</param>
        public static void CmdInserisciPartList(string p_sColonneVisibili, int p_iLayerId, Rectangle p_rectBounds) {
            using(Distinta frmDistinta = new Distinta(p_sColonneVisibili, p_iLayerId, p_rectBounds)) {
                frmDistinta.ShowDialog();
            }
        }

        /// <summary>
        /// Metodo invocato dalla finestra Diagramma, nel pulsante Apri
        /// </summary>
        public static void CmdApriDiagramma(string p_sFileName, bool p_bDaDisegno, Rectangle p_rectBounds) {
            using(Ciclogramma.Ciclogramma frmDiagramma =
            new CalmeRex.Ciclogramma.Ciclogramma(p_sFileName, p_bDaDisegno, p_rectBounds))
             {
                frmDiagramma.ShowDialog();
            }
            ControlloProgetto.CaricaDatiProgetto();
        }

        /// <summary>
        /// Thin forwards to the current drawing. These require DisegnoCorrente to be set, except
        /// bCheckExistsByTag, which returns false when no drawing is current.
        /// </summary>
        public static void RemoveObjectByTag(string sTagName, string sTagValue, FindTagsFlags oSearchOpt) {
            DisegnoCorrente.RemoveObjectByTag(sTagName, sTagValue, oSearchOpt);
        }

        public static bool bCheckExistsByTag(string sTagName, string sTagValue) {
            bool retValue = false;
            if(DisegnoCorrente != null) {
                retValue = DisegnoCorrente.bCheckExistsByTag(sTagName, sTagValue);
            }
            return retValue;
        }

        public static void CmdMarcaComeHotSpotPrincipale() {
            DisegnoCorrente.MarcaComeHotSpotPrincipale();
        }

        public static void CmdSnapGriglia(bool _bAbilita) {
            // Nel caso di griglia pesante o leggera, alla disabilitazione
            // il sistema si comporta con le griglie piccole
            ControlloComandi.SettaSnapGriglia(_bAbilita);
            if(_bAbilita) {
                DisegnoCorrente.GrigliaEffettiva = DisegnoCorrente.DimensioneGriglia;
            }else {
                // The fine preset is copied into a new Griglia. Dividing the preset in place would
                // change it for every later use.
                Draw.Griglia grigliaSottile = new Draw.Griglia(GrigliaFine.Width, GrigliaFine.Height);
                if(DisegnoCorrente.UnitaMisura == MDUnitaMisura.MDUM_inch) {
                    // On drawings in inches the fine size is divided by the drawing's Ratio. Width
                    // and height are both 0.5, so they stay equal.
                    grigliaSottile.Height = grigliaSottile.Height / DisegnoCorrente.Ratio;
                    grigliaSottile.Width = grigliaSottile.Width / DisegnoCorrente.Ratio;
                }
                DisegnoCorrente.GrigliaEffettiva = grigliaSottile;
            }
        }

        /// <summary>
        /// Metodo invocato dal click sul menu Incolla in toolbar, ma si abilita solo dopo un primo click sul comando Copia
        /// </summary>
        public static void CmdAbilitaIncolla() {
            // The flag is set and paste is enabled only on ordinary drawings in DisegniAperti.
            // Symbol editors are not included.
            bIncollaDisponibile = true;
            foreach(Disegno dis in DisegniAperti.Values) {
                dis.AbilitaIncolla();
            }
        }

        /// <summary>
        /// With no project open there is nothing to save, and the caller gets true. Otherwise it
        /// behaves like bCmdChiudiProgetto: false means Cancel was chosen and the project is still
        /// open.
        /// </summary>
        public static bool SalvaEdEsci() {
            if(ProgettoCorrente == null) {
                return true;
            }
            bool bSaveClose;
            bSaveClose = ChiudiProgetto_Salva();
            if(!bSaveClose) {
                return bSaveClose;
            }
            ChiudiProgetto_Chiudi();
            return bSaveClose;
        }

        public static void MostraProprieta() {
            // The property grid is given the current drawing's MetaDraw panel. With no current
            // drawing, the panel's current object is left as it was.
            if(DisegnoCorrente != null) {
                ControlloProprieta.OggettoCorrente = DisegnoCorrente.PannelloMetaDraw;
            }
        }
        public static void NascondiProprieta() {
            ControlloProprieta.OggettoCorrente = null;
        }

        public static CtrlProprieta ControlloProprieta {
            get { return ProgramHub.ctrlProprieta; }
        }
        public static CtrlProgetto ControlloProgetto {
            get { return ProgramHub.ctrlProgetto; }
        }
        public static CtrlSimboli ControlloSimboli {
            get { return ProgramHub.ctrlSimboli; }
        }
        public static CtrlComandiDisegno ControlloComandi {
            get { return ProgramHub.ctrlComandi; }
        }
        /// <summary>
        /// ControlloLayer is the only control property with a setter, so the layer control can be
        /// replaced after CreaControlli.
        /// </summary>
        public static CtrlLayer ControlloLayer {
            get {
                return ProgramHub.ctrlLayer;
            }
            set {
                ProgramHub.ctrlLayer = value;
            }
        }

        /// <summary>
        /// Inizializzazione dei controlli
        /// </summary>
        public static void CreaControlli() {
            // Only the drawing-command panel starts enabled. The others are enabled later by the
            // ProgettoCorrente and DisegnoCorrente setters.
            ctrlComandi					= new CtrlComandiDisegno();
            ctrlLayer					= new CtrlLayer();
            ctrlProgetto				= new CtrlProgetto();
            ctrlProprieta				= new CtrlProprieta();
            ctrlSimboli					= new CtrlSimboli();

            ctrlComandi.Enabled = true;
            ctrlLayer.Enabled = ctrlProprieta.Enabled = ctrlSimboli.Enabled = ctrlProgetto.Enabled = false;
        }

        /// <summary>
        /// Read-only. It is assigned only inside bInizializzaDati, from sGetLanguage and then from
        /// the preferences.
        /// </summary>
        public static string Language {
            get { return sLanguage; }
        }
        public static string PathEseguibile {
            get {
                return exePath;
            }
            set {
                exePath					= value;
            }
        }
        public static string PathApplicationData {
            get {
                return pathApplicationData;
            }
            set {
                pathApplicationData		= value;
            }
        }

        public static string PathUserData {
            get
            {
                return pathUserData;
            }
            set
            {
                pathUserData = value;
            }
        }

        /// <summary>
        /// This is a folder name relative to PathEseguibile, as CmdApri builds it. The user symbol
        /// folder name is combined with PathApplicationData in bInizializzaDati.
        /// </summary>
        public static string DirSimboliESK {
            get {
                return sDirSimboli;
            }
            set {
                sDirSimboli				= value;
            }
        }
        public static string DirSimboliUtente {
            get {
                return sDirSimboliUtente;
            }
            set {
                sDirSimboliUtente		= value;
            }
        }
        public static string DirSimboliESKLabel {
            get {
                return sDirSimboliLabel;
            }
            set {
                sDirSimboliLabel		= value;
            }
        }
        public static string DirSimboliUtenteLabel {
            get {
                return sDirSimboliUtenteLabel;
            }
            set {
                sDirSimboliUtenteLabel	= value;
            }
        }
        /// <summary>
        /// Set in bInizializzaDati to a path and file name read from the language file, with the
        /// .mdsmb extension added.
        /// </summary>
        public static string FileSimboloNoComponent {
            get {
                return sFileSimboloNoComponent;
            }
            set {
                sFileSimboloNoComponent	= value;
            }
        }

        public static Color ColoreHotSpot {
            get {
                return colHotSpot;
            }
        }
        public static Color ColoreHotSpotSelezionato {
            get {
                return colHotSpotSelezionato;
            }
        }
        public static Color ColoreHotCompleto {
            get {
                return colHotSpotCompleto;
            }
        }

        /// <summary>
        /// Risorsa condivisa con FormNuovaProgetto per la caratterizzazione dei font del progetto
        /// </summary>
        public static Font fontDisegno {
            get {
                return fontDisegnoCorrente;
            }
            set {
                fontDisegnoCorrente		= value;
            }
        }

        /// <summary>
        /// Returns the assembly that contains this class. AggiornaTitolo reads its version from the
        /// entry assembly instead.
        /// </summary>
        public static Assembly MainAssembly {
            get {
                return Assembly.GetExecutingAssembly();
            }
        }

        public static PrintWrapper PrinterSettings {
            get {
                return oPrinterSettings;
            }
            set {
                oPrinterSettings		= value;
            }
        }

        /// <summary>
        /// Singleton sul progetto corrente. Il progetto corrente viene utilizzato sia dal FormPrincipale sia dal
        /// CtrlProgetto ed dai FormNuovo[Progetto/Disegno] e va sincronizzato.
        /// CtrlProgetto: Alla doppia selezione innesca l'apertura di un nuovo disegno e ne diventa il disegno corrente.
        /// FormPrincipale: Alla chiusura del disegno corrente ne seleziona uno in sostituzione.
        /// </summary>
        public static Progetto ProgettoCorrente {
            get {
                return ProgramHub.progettoCorrente;
            }
            // Unlike DisegnoCorrente, there is no same-value check: assigning the current project
            // again reruns every refresh. The panels and DisegniAperti must already exist, so
            // bInizializzaDati must have run.
            set {
                progettoCorrente = value;
                if(progettoCorrente != null) {
                    // Il disegno corrente viene settato alla selezione del progetto
                    ControlloProgetto.CaricaDatiProgetto();
                    // The window title set here is replaced moments later by AggiornaTitolo at the
                    // end of the setter.
                    FormProgramma.Text = "Fabrikam Draw - " + ProgettoCorrente.Nome;
                }else{
                    // Clearing removes the entries without disposing the drawings.
                    // ChiudiProgetto_Chiudi disposes them before it assigns null.
                    DisegniAperti.Clear();
                }
                ControlloProgetto.Enabled = (progettoCorrente != null);
                ControlloComandi.AbilitaComandoSalvaProgetto(progettoCorrente != null);
                FormProgramma.AbilitaMenuProprieta(progettoCorrente != null);
                AggiornaTitolo();
            }
        }

        /// <summary>
        /// Tabella Hash da ID_Disegno -> Disegno tenuta in memoria per recuperare tutti i disegni aperti e utilizzabile
        /// da CtrlComandi per controllare la necessita' di salvataggio alla chiusura di un progetto (ved. CodiceModificato)
        /// </summary>
        public static Hashtable EditorSimboli {
            // Both tables are null until bInizializzaDati has finished successfully.
            get {
                return htEditorSimboli;
            }
        }
        /// <summary>
        /// Tabella Hash da ID_Disegno -> Disegno tenuta in memoria per recuperare tutti i disegni aperti e utilizzabile
        /// da CtrlComandi per controllare la necessita' di salvataggio alla chiusura di un progetto (ved. CodiceModificato)
        /// </summary>
        public static Hashtable DisegniAperti {
            get {
                return htDisegniAperti;
            }
        }

        /// <summary>
        /// Singleton sul disegno corrente. Il disegno corrente viene utilizzato sia dal FormPrincipale sia da tutti i
        /// controlli e va sincronizzato.
        /// FormPrincipale: All'avvio il singleton va inizializzato con NULL per disabilitare tutti i menu grafici
        /// CtrlComandi, CtrlLayer: Comandi di disegno necessitano di un disegno su cui agire
        /// CtrlProprieta: Editor di proprieta' necessita sapere IN QUALE disegno trovara' i suoi oggetti
        /// CtrlLayer: Carica la lista dei layer da usare per il filtro
        /// CtrlProgetto: Selezione a doppio click apre e accende un nuovo disegno
        /// </summary>
        public static Disegno DisegnoCorrente {
            get {
                return ProgramHub.disegnoCorrente;
            }
            set {
                // Se il richiedente si accorge di aver chiesto di rimpiazzare il disegno corrente con se stesso non fa niente
                if(value == DisegnoCorrente) {
                    return;
                }
                disegnoCorrente = value;
                bool alreadyOpen = false;
                // Layout Disegno/Editor Simboli
                if(DisegnoCorrente != null) {
                    // Disegno sugli editor dei simboli
                    if(DisegnoCorrente.IsEditorSimboli) {
                        // Se il disegno in questione era gia' aperto
                        foreach(object key in EditorSimboli.Keys) {
                            // Open tabs are matched by Nome, not by ID or reference. A different
                            // Disegno with the same name counts as already open: its tab is
                            // selected and the new object is not added to the table. Every match
                            // triggers a SelezionaDisegno call.
                            if(((Disegno)EditorSimboli[key]).Nome == DisegnoCorrente.Nome) {
                                alreadyOpen = true;
                                FormProgramma.LayoutMD.SelezionaDisegno(DisegnoCorrente);
                            }
                        }
                        // Se la tab non esisteva, creala
                        if(!alreadyOpen) {
                            // A tab that was not found is registered under its ID and shown.
                            EditorSimboli.Add(DisegnoCorrente.ID, DisegnoCorrente);
                            FormProgramma.LayoutMD.AggiungiDisegno(DisegnoCorrente);
                        }
                    }else {
                        // Se il disegno in questione era gia' aperto
                        foreach(object key in DisegniAperti.Keys) {
                            if(((Disegno)DisegniAperti[key]).Nome == DisegnoCorrente.Nome) {
                                alreadyOpen = true;
                                FormProgramma.LayoutMD.SelezionaDisegno(DisegnoCorrente);
                            }
                        }
                        // Se la tab non esisteva, creala
                        if(!alreadyOpen) {
                            DisegniAperti.Add(DisegnoCorrente.ID, DisegnoCorrente);
                            FormProgramma.LayoutMD.AggiungiDisegno(DisegnoCorrente);
                        }

                        // Only ordinary drawings are handed to the layer control, and the layer
                        // control is disabled for symbol editors.
                        ControlloLayer.SetDisegno(DisegnoCorrente);
                    }
                    FormProgramma.AbilitaMenu(true);
                    ControlloProprieta.Enabled = ControlloSimboli.Enabled = true;
                    ControlloLayer.Enabled = !DisegnoCorrente.IsEditorSimboli;
                    ControlloComandi.AbilitaComandiEdit(true);
                    ControlloComandi.AbilitaComandoSalva(true);
                    ControlloComandi.ModoSelect(true);
                    // Snapping follows the GridAlign state of the new drawing's MetaDraw panel, so
                    // each tab keeps its own snap setting.
                    CmdSnapGriglia(DisegnoCorrente.PannelloMetaDraw.GridAlign);

                    ControlloProprieta.SetDisegno(DisegnoCorrente);
                    if(DisegnoCorrente.IsEditorSimboli) {
                        ControlloComandi.AbilitaComandiSimboli(true);
                    }else {
                        ControlloComandi.AbilitaComandiDisegno(true);
                    }
                }else {
                    // With no current drawing, the menus, property, symbol and layer panels, edit
                    // and save commands and drawing commands are disabled, and the property
                    // control is given null.
                    FormProgramma.AbilitaMenu(false);
                    ControlloProprieta.Enabled = ControlloSimboli.Enabled = ControlloLayer.Enabled = false;
                    ControlloProprieta.SetDisegno(null);
                    ControlloComandi.AbilitaComandiEdit(false);
                    ControlloComandi.AbilitaComandoSalva(false);
                    ControlloComandi.AbilitaComandiDisegno(false);
                }
                AggiornaTitolo();
            }
        }

        public static bool IncollaDisponibile {
            get {
                return bIncollaDisponibile;
            }
        }
        public static float FattoreZoom {
            get {
                return ProgramHub.zoomFactor;
            }
            set {
                ProgramHub.zoomFactor = value;
            }
        }

        public static SortedList Dimensioni {
            get {
                return dimensioni;
            }
            set {
                dimensioni				= value;
            }
        }
        public static SortedList Formati {
            get {
                return formati;
            }
            set {
                formati					= value;
            }
        }
        public static SortedList ScaleSimboli {
            get {
                return scaleSimboli;
            }
            set {
                scaleSimboli			= value;
            }
        }
        public static SortedList LineScale {
            get {
                return slLineScale;
            }
            set {
                slLineScale             = value;
            }
        }

        public static MainForm FormProgramma {
            set {
                mainForm				= value;
            }
            get {
                return mainForm;
            }
        }

        public static Draw.Griglia GrigliaFine {
            get {
                return gridGrigliaFine;
            }
        }
        public static Draw.Griglia GrigliaMedia {
            get {
                return gridGrigliaMedia;
            }
        }
        public static Draw.Griglia GrigliaGrossa {
            get {
                return gridGrigliaGrossa;
            }
        }

        public static List<OggettoCopia> OggettiCopiati {
            get { return lListaOggettiCopiati; }
        }

        /// <summary>
        /// The MetaDraw panel the copied objects came from, set and read by the copy and paste
        /// code.
        /// </summary>
        public static BTIS.MetaDraw.MetaDraw SorgenteCopia {
            get { return mdSorgente; }
            set { mdSorgente = value; }
        }
        /// <summary>
        /// Returns true when setup completes. It returns false only when the user closes the
        /// application from the first-run preferences form, and then the controls, tables and copy
        /// list remain null.
        /// </summary>
        public static bool bInizializzaDati() {
            bool ret = false;
            xmlLanguage					= new XmlEngine();
            xmlCommonData				= new XmlEngine();
            xmlPreferences              = new XmlEngine();
            xmlPrinter					= new XmlEngine();

            // Common data is loaded before the language guess and is read again for symbol and
            // line scales further down.
            xmlCommonData.LoadDocument(Path.Combine(PathEseguibile, "Data.Common.xml"));

            sLanguage = sGetLanguage();

            // The language file is the table value for the chosen key, looked up in the program
            // folder.
            xmlLanguage.LoadDocument(Path.Combine(PathEseguibile, Constants.htGetLanguageHT()[sLanguage]));
            dimensioni				= new SortedList();
            foreach(string s in Enum.GetNames(typeof(MDUnitaMisura))) {
                // Keys follow the pattern Dimensions.<enum name>:testo, for example
                // Dimensions.MDUM_mm:testo.
                dimensioni.Add(s, xmlLanguage.Get("Dimensions." + s + ":testo"));
            }

            // Without a saved preferences file, the preferences form runs in first-run mode. In
            // that branch the language guessed by sGetLanguage stays in use and the language file
            // is not loaded again.
            if(!File.Exists(Path.Combine(PathUserData, "Data.Preferences.xml"))) {
                // Creo se non esiste la lista delle preferenze
                using(FormPreferenze fPref = new FormPreferenze(true,true)) {
                    fPref.ShowDialog();
                    if(fPref.bCloseApplication) {
                        return ret;
                    }
                }
            }else {
                // With a preferences file, the saved language replaces the guessed one and its
                // file is loaded again, before the menu and folder texts below are read.
                Preferenze.ParsePropertiesXml();
                sLanguage = Preferenze.Lingua;
                xmlLanguage.LoadDocument(Path.Combine(PathEseguibile, Constants.htGetLanguageHT()[sLanguage]));
                fontDisegno = Preferenze.FontDisegno;
            }

            DirSimboliESK				= LanguageItem("MenuSimboli:testo");
            DirSimboliUtente			= LanguageItem("MenuSimboliUtente:testo");
            DirSimboliESKLabel			= LanguageItem("MenuSimboli:label");
            DirSimboliUtenteLabel		= LanguageItem("MenuSimboliUtente:label");
            // Built from two language entries joined by a backslash plus the .mdsmb extension, so
            // folder A and name B give A\B.mdsmb.
            FileSimboloNoComponent		= LanguageItem("MenuSimboli:PathCompNoSymb") + "\\" + LanguageItem("MenuSimboli:NomeCompNoSymb") + ".mdsmb";
            // The user symbol folder is made when it is missing, so the symbol panel can list it.
            Directory.CreateDirectory(Path.Combine(PathApplicationData, DirSimboliUtente));

            string sPathFilePrinter;
            sPathFilePrinter = Path.Combine(PathUserData, "Data.Printer.xml");
            // The user's own printer file is preferred. The program folder copy is only the
            // fallback.
            if(!File.Exists(sPathFilePrinter)) {
                // Se non trovo quello presente nella cartella dati utente, lo prendo da quella del programma
                sPathFilePrinter = Path.Combine(PathEseguibile, "Data.Printer.xml");
            }
            if(!File.Exists(sPathFilePrinter)) {
                // Creo se non esiste la calibratura della stampante
                using(FormCalibraturaStampante fPrinter = new FormCalibraturaStampante(true)) {
                    fPrinter.ShowDialog();
                }
            }else {
                CalibraturaStampante.ParsePrinterXml();
                LeggiImpostazioniDiStampa(sPathFilePrinter);
            }

            formati					= new SortedList();
            foreach(string s in Enum.GetNames(typeof(MDFormato))) {
                formati.Add(s, xmlLanguage.Get("DrawFormat." + s + ":testo"));
            }
            // MDF_SYMBOL is removed after the fill, so the format list offers only page formats.
            // CmdNuovoSimbolo assigns that format directly.
            formati.Remove("MDF_SYMBOL");

            scaleSimboli			= new SortedList();
            foreach(string s in Enum.GetNames(typeof(MDScalaSimboli))) {
                scaleSimboli.Add(s, xmlCommonData.Get("SymbolScale." + s + ":testo"));
            }

            slLineScale = new SortedList();
            foreach(string s in Enum.GetNames(typeof(MDScalaLinee))) {
                // LineScale returns slLineScale, the same list created just above.
                LineScale.Add(s, xmlCommonData.Get("LineScale." + s + ":testo"));
            }

            // Alloco tutti i controlli dei menu grafici
            ProgramHub.CreaControlli();
            // The drawing tables and copy list are created last. A failure in any earlier step
            // leaves them null.
            htEditorSimboli				= new Hashtable();
            htDisegniAperti				= new Hashtable();
            lListaOggettiCopiati		= new List<OggettoCopia>();
            ret = true;
            return ret;
        }

        public static WebProxy ReadProxySettings(bool bAlert) {
            WebProxy oProxy = new WebProxy();
            try {
                // configuring credentials
                UriBuilder ubl = new UriBuilder();
                // The host, port and user data from the preferences are put into a UriBuilder, and
                // its Uri becomes the proxy address.
                ubl.Host = Preferenze.ProxyHost;
                ushort us = 0;
                // The port is taken only when it parses as a ushort. "8080" gives 8080, while
                // "70000" or text fails and the builder keeps its default port.
                if(ushort.TryParse(Preferenze.ProxyPort, out us)) {
                    ubl.Port = (int)us;
                }
                ubl.UserName = Preferenze.ProxyUser;
                ubl.Password = Preferenze.ProxyPassword;
                // The credentials carry the domain as well; the user name and password are also
                // placed in the address.
                NetworkCredential NetCredentias = new NetworkCredential(Preferenze.ProxyUser, Preferenze.ProxyPassword, Preferenze.ProxyDomain);
                oProxy.Credentials = NetCredentias;
                oProxy.Address = ubl.Uri;
            } catch(Exception) {
                if(bAlert) {
                    MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ProblemiDefinizioneProxy:testo"),
                        ProgramHub.LanguageItem("ErrorMessage:testo"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                // Any failure is rethrown as X_EXIT_X. oGetWebResponse recognises that message and
                // skips its own second warning.
                throw new Exception("X_EXIT_X");
            }
            return oProxy;
        }

        public static string LanguageItem(string path) {
            // Before the language file is loaded, the key itself is returned, so early callers get
            // readable text. CommonDataItem and Alert have no such guard.
            if(xmlLanguage == null) {
                return path;
            }
            return xmlLanguage.Get(path);
        }

        public static string CommonDataItem(string path) {
            return xmlCommonData.Get(path);
        }

        /// <summary>
        /// Aggiorna il titolo della finestra principale in base alle modifiche intercorse sul nome del progetto/disegno/simbolo
        /// </summary>
        public static void AggiornaTitolo() {
            // The version uses only major, minor and build. For 3.1.7 with the template "App {0}",
            // project P and drawing D, the title becomes "App 3.1.7 - P - D".
            Version ver = Assembly.GetEntryAssembly().GetName().Version;
            string versione = string.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
            string appDesc = string.Format(LanguageItem("Application:name"), versione);
            if(ProgettoCorrente != null) {
                appDesc += " - " + ProgettoCorrente.Nome;
            }
            if(DisegnoCorrente != null) {
                appDesc += " - " + DisegnoCorrente.Nome;
            }
            FormProgramma.Text = appDesc;
        }

        public static DialogResult Alert(string messagePath, MDMessagebox messageBoxType) {
            string messageText = xmlLanguage.Get(messagePath);

            // Question is the only type with Yes/No/Cancel buttons, which the close prompts rely
            // on; Confirm gives Yes/No. Any other value returns OK without showing anything.
            switch(messageBoxType) {
                case MDMessagebox.MDM_Confirm:
                    return MessageBox.Show(messageText, xmlLanguage.Get("MessageBox.caption:conferma"), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                case MDMessagebox.MDM_Error:
                    return MessageBox.Show(messageText, xmlLanguage.Get("MessageBox.caption:errore"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                case MDMessagebox.MDM_Info:
                    return MessageBox.Show(messageText, xmlLanguage.Get("MessageBox.caption:informazione"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                case MDMessagebox.MDM_Question:
                    return MessageBox.Show(messageText, xmlLanguage.Get("MessageBox.caption:domanda"), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                case MDMessagebox.MDM_Warning:
                    return MessageBox.Show(messageText, xmlLanguage.Get("MessageBox.caption:attenzione"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                default:
                    return DialogResult.OK;
            }
        }
        public static void ReloadDiagram(BTIS.MetaDraw.MetaDraw mdDis) {
            // The current handle is saved so the caller's position is restored at the end.
            ObjHandle ohUndoCurrent = mdDis.Current;
            mdDis.ObjMove(ObjMove.ObjMoveFirst);
            mdDis.ObjMove(ObjMove.ObjMoveBottom);
            ArrayList lArray = new ArrayList();
            // Diagram handles are collected first and removed later, so removing objects does not
            // disturb the list being walked.
            lArray	= alRecuperaHandleDiagrammi(mdDis);
            string sNameDiagram = "";

            for(int i = 0; i <= lArray.Count - 1; i++) {
                mdDis.Current = (BTIS.MetaDraw.ObjHandle) lArray[i];
                sNameDiagram = sSetDiagramLocation(mdDis);

                // Objects with no NomeFile tag give an empty name, and files that cannot be found
                // are skipped. Those objects stay as they are.
                if(!sNameDiagram.Equals("") && File.Exists(sNameDiagram)) {
                    // The bounds are taken in page coordinates before removal. The rebuilt diagram
                    // is created with them, so it takes the old place.
                    Rectangle rectDiagramLink = mdDis.ObjGetBounds(CoordType.mddcPage);
                    mdDis.RemoveObject(ObjHandle.mdohObjTag);
                    Ciclogramma.Ciclogramma frmCiclo = new CalmeRex.Ciclogramma.Ciclogramma(sNameDiagram, false, rectDiagramLink);
                    frmCiclo.LeggeDisegno(null);
                    frmCiclo.CopiaDiagramma();
                    frmCiclo.Dispose();

                }
            }
            mdDis.ObjMove(ObjMove.ObjMoveFirst);
            mdDis.Current = ohUndoCurrent;

        }

        /// <summary>
        /// The same ratio is applied to the children of every diagram group. Diagram objects that
        /// are not groups are skipped.
        /// </summary>
        public static void SetDiagramTerminatorSize(BTIS.MetaDraw.MetaDraw mdDis, float fRatio) {

            mdDis.ObjMove(ObjMove.ObjMoveFirst);
            mdDis.ObjMove(ObjMove.ObjMoveBottom);
            ArrayList lArray = new ArrayList();
            lArray = alRecuperaHandleDiagrammi(mdDis);

            for(int i = 0; i <= lArray.Count - 1; i++) {
                mdDis.Current = (BTIS.MetaDraw.ObjHandle) lArray[i];

                if(mdDis.ObjType == ObjectTypes.mdotGroup) {
                    // ObjMoveHomeFirst from the group gives the handle that ends the walk. The
                    // group is then made current again and ObjMoveUp steps into its children.
                    mdDis.ObjMove(ObjMove.ObjMoveHomeFirst);
                    ObjHandle ohContainer = mdDis.Current;
                    mdDis.Current = (BTIS.MetaDraw.ObjHandle) lArray[i];
                    mdDis.ObjMove(ObjMove.ObjMoveUp);

                    // The walk stops at the end handle, after it has also been sized, or at nil
                    // when the chain ends first.
                    while(mdDis.Current != ObjHandle.mdohNil) {
                        SetTerminatorSize(mdDis, mdDis.Current, fRatio);
                        if(mdDis.Current == ohContainer) {
                            break;
                        }
                        mdDis.ObjMove(ObjMove.ObjMoveNext);
                    }

                }

            }

        }
        public static ArrayList alRecuperaHandleDiagrammi(BTIS.MetaDraw.MetaDraw mdDis) {
            ArrayList lArray = new ArrayList();
            // The walk starts from the bottom, steps up once, and then follows Next until nil.
            // Only objects that carry a Diagramma tag are kept.
            mdDis.ObjMove(ObjMove.ObjMoveBottom);
            mdDis.ObjMove(ObjMove.ObjMoveUp);

            while(mdDis.Current != ObjHandle.mdohNil) {
                ObjHandle ohChildContainer = mdDis.Current;
                if(mdDis.get_ObjTags("Diagramma") != null) {
                    lArray.Add(mdDis.Current);
                }
                // Current is set back to the saved handle before stepping, so the walk continues
                // from this object.
                mdDis.Current = ohChildContainer;
                mdDis.ObjMove(ObjMove.ObjMoveNext);
            }
            return lArray;
        }

        public static void SetTerminatorSize(BTIS.MetaDraw.MetaDraw mdDis, ObjHandle oh, float fRatio) {
            bool bObjToValid = false;
            bool bObjTypeText = false;
            mdDis.Current = oh;

            if(mdDis.Current != ObjHandle.mdohNil) {

                // Only dimensions, lines, polygons, symbols and symbol texts are changed; other
                // types keep their end arrows.
                switch(mdDis.ObjType) {
                    case ObjectTypes.mdotDimension:
                        bObjToValid = true;
                        break;
                    case ObjectTypes.mdotLine:
                        bObjToValid = true;
                        break;
                    case ObjectTypes.mdotPoly:
                        bObjToValid = true;
                        break;
                    case ObjectTypes.mdotSymbol:
                        bObjToValid = true;
                        bObjTypeText = true;
                        break;
                    case ObjectTypes.mdotSymbolText:
                        bObjToValid = true;
                        bObjTypeText = true;
                        break;
                }

                if(bObjToValid) {
                    // The end arrow size is 10 by 5 scaled by fRatio, so a ratio of 0.5 gives
                    // length 5 and width 2.5.
                    float fTermLeng = 10 * (float) fRatio;
                    float fTermWidth = 5 * (float) fRatio;
                    mdDis.set_LinkLength(LinkIndex.mddmEndArrow, fTermLeng);
                    mdDis.set_LinkWidth(LinkIndex.mddmEndArrow, fTermWidth);
                }

            }
        }
        /// <summary>
        /// Returns the child handles of the container, including the one that ends the walk. A nil
        /// container gives an empty list.
        /// </summary>
        public static ArrayList alGetListaInContainer(BTIS.MetaDraw.MetaDraw mdDisegno, ObjHandle ohContainer) {
            ArrayList lArray = new ArrayList();
            ObjHandle ohChildContainer=ObjHandle.mdohNil;

            mdDisegno.Current = ohContainer;
            if(mdDisegno.Current != ObjHandle.mdohNil) {
                mdDisegno.ObjMove(ObjMove.ObjMoveHomeFirst);
                ohChildContainer = mdDisegno.Current;
                mdDisegno.Current = ohContainer;
                mdDisegno.ObjMove(ObjMove.ObjMoveUp);

                while(mdDisegno.Current != ObjHandle.mdohNil) {
                    lArray.Add(mdDisegno.Current);
                    if(mdDisegno.Current == ohChildContainer) {
                        break;
                    }
                    mdDisegno.ObjMove(ObjMove.ObjMoveNext);
                }

            }
            return lArray;
        }

        /// <summary>
        /// Four passes run in table order. First, a language whose key file exists in the
        /// application data folder and whose language file exists. Then the UI culture's two-letter
        /// code, ignoring case. Then English. Then any language with a file. With none, an empty
        /// string is returned.
        /// </summary>
        public static string sGetLanguage() {
            string sRetLang = "";
            foreach (KeyValuePair<string, string> kvp in Constants.htGetLanguageHT())
            {
                if (File.Exists(Path.Combine(ProgramHub.PathApplicationData, kvp.Key))
                    && File.Exists(Path.Combine(ProgramHub.PathEseguibile, kvp.Value))) {
                    return kvp.Key;
                }
            }
            foreach(KeyValuePair<string, string> kvp in Constants.htGetLanguageHT()) {
                if(
                    string.Compare(System.Windows.Forms.Application.CurrentCulture.TwoLetterISOLanguageName, kvp.Key, true) == 0
                    &&
                    File.Exists(Path.Combine(ProgramHub.PathEseguibile, kvp.Value))) {
                    return kvp.Key;
                }
            }
            foreach(KeyValuePair<string, string> kvp in Constants.htGetLanguageHT()) {
                if(string.Compare("en", kvp.Key, true) == 0 && File.Exists(Path.Combine(ProgramHub.PathEseguibile, kvp.Value))) {
                    return kvp.Key;
                }
            }
            foreach(KeyValuePair<string, string> kvp in Constants.htGetLanguageHT()) {
                if(File.Exists(Path.Combine(ProgramHub.PathEseguibile, kvp.Value))) {
                    return kvp.Key;
                }
            }
            return sRetLang;
        }
        public static bool bCheckDXFUnit(string sDXFPath) {
            bool bDXFCheckConfirmed = true;
            string sOldDxfContent = "";
            string sDXFcontent = "";
            object oUMisuraRet = null;
            // The current drawing's DXF path is first set to the given file. It is replaced only
            // when a patched copy is written.
            ProgramHub.DisegnoCorrente.sDxfFullPath = sDXFPath;

            sDXFcontent = CalmeRex.Classes.Utils.TextUtils.sReadFile(sDXFPath);
            // A file that already has $INSUNITS needs no prompt and returns true. Only a missing
            // entry asks the user for the unit.
            if(!sDXFcontent.Contains("$INSUNITS")) {
                using(FormChooseValue frm = new FormChooseValue()) {
                    frm.ShowDialog();
                    // False is returned only when the user does not confirm. A confirmed prompt
                    // without a chosen unit returns true and leaves the file as it is.
                    bDXFCheckConfirmed = frm.bGetConfirm();
                    if(bDXFCheckConfirmed) {
                        oUMisuraRet = frm.oGetChoosen();
                        if(oUMisuraRet != null) {
                            sOldDxfContent = sSetDxfUnit(sDXFcontent, (MDUnitaMisura) oUMisuraRet);
                        }
                        // The original file is never changed. A patched copy is written as
                        // Temp.dxf in the project folder, or in the program folder when no project
                        // is open, and the drawing's DXF path points to it.
                        if(!sOldDxfContent.Equals("") && !sOldDxfContent.Equals(sDXFcontent)) {
                            if(progettoCorrente != null) {
                                ProgramHub.DisegnoCorrente.sDxfFullPath = progettoCorrente.Directory + "\\Temp.dxf";
                            }else {
                                ProgramHub.DisegnoCorrente.sDxfFullPath = ProgramHub.PathEseguibile + "\\Temp.dxf";
                            }
                            CalmeRex.Classes.Utils.TextUtils.CreateFile(ProgramHub.DisegnoCorrente.sDxfFullPath, sOldDxfContent);
                        }
                    }
                }
            }
            return bDXFCheckConfirmed;
        }

        private static string sSetDxfUnit(string sDXFFile, MDUnitaMisura oUMisura) {
            string sRetDXFFileContent = sDXFFile;
            string sLineToInsert = "";

            // Only millimetres and inches have header text. Any other unit leaves sLineToInsert
            // empty, and the content comes back unchanged.
            switch(oUMisura) {
                case MDUnitaMisura.MDUM_mm:
                    sLineToInsert = "$INSUNITS\r\n 70\r\n4\r\n  9\r\n";
                    break;
                case MDUnitaMisura.MDUM_inch:
                    sLineToInsert = "$INSUNITS\r\n 70\r\n1\r\n  9\r\n";
                    break;
            }
            if(!sLineToInsert.Equals("")) {
                // The entry goes right after the first HEADER marker, ahead of the header's first
                // variable. A marker at index 0 is not used because the test is > 0, and with no
                // marker the content is unchanged.
                if(sDXFFile.IndexOf("HEADER\r\n  9\r\n") > 0) {
                    sRetDXFFileContent = sRetDXFFileContent.Insert(sDXFFile.IndexOf("HEADER\r\n  9\r\n") + "HEADER\r\n  9\r\n".Length, sLineToInsert);
                }
            }

            return sRetDXFFileContent;
        }

        public static string sSetDiagramLocation(BTIS.MetaDraw.MetaDraw mdDis) {
            string sNameDiagramLocation = "";

            if(mdDis.Current != ObjHandle.mdohNil) {
                // The NomeFile tag of the current object is taken as a path, and FileInfo makes it
                // absolute.
                object oFile = mdDis.get_ObjTags("NomeFile");
                if(oFile != null) {
                    FileInfo oFI = new FileInfo(oFile.ToString());
                    sNameDiagramLocation = oFI.FullName;

                    // When the stored path is gone, a file of the same name in the current project
                    // folder is tried. For a tag D:\old\c.mddiag and project folder E:\prj, the
                    // result is E:\prj\c.mddiag.
                    if(!File.Exists(sNameDiagramLocation)) {
                        sNameDiagramLocation = ProgramHub.ProgettoCorrente.Directory + "\\" + oFI.Name;
                        if(File.Exists(sNameDiagramLocation)) {
                            // The tag is rewritten only when the new path exists, so later reloads
                            // find the file directly. A missing file is still returned, and
                            // callers check it with File.Exists.
                            mdDis.set_ObjTags("NomeFile", sNameDiagramLocation);
                        }
                    }
                }
            }

            return sNameDiagramLocation;
        }

        public static void SalvaImpostazioniDiStampa() {
            if(oPrinterSettings != null) {
                // The existing user file, or the program default, is loaded so entries not written
                // here are kept. The result is always saved to the user path.
                XmlEngine oXmlPrinterSettings = new XmlEngine();

                string sPathFilePrinter;
                sPathFilePrinter = Path.Combine(PathUserData, "Data.Printer.xml");
                if(!File.Exists(sPathFilePrinter)) {
                    // Se non trovo quello presente nella cartella dati utente, lo prendo da quella del programma
                    oXmlPrinterSettings.LoadDocument(Path.Combine(PathEseguibile, "Data.Printer.xml"));
                }else {
                    oXmlPrinterSettings.LoadDocument(sPathFilePrinter);
                }

                // These are the same keys that LeggiImpostazioniDiStampa reads, so the two methods
                // must change together.
                oXmlPrinterSettings.Set("Settings:Stampante", oPrinterSettings.DefaultPageSettings.PrinterSettings.PrinterName);
                oXmlPrinterSettings.Set("Settings:Foglio", PrintUtil.sConvertPrinterSizeToString(oPrinterSettings.DefaultPageSettings.PaperSize));
                oXmlPrinterSettings.Set("Settings:AdattaAFoglio", oPrinterSettings.AdattaAlFoglio);
                oXmlPrinterSettings.Set("Settings:ScalaSpessore", oPrinterSettings.LineScale);
                oXmlPrinterSettings.Set("Settings:NascondiEtichette", oPrinterSettings.NascondiEtichette);
                oXmlPrinterSettings.Set("Settings:NascondiHotSpot", oPrinterSettings.NascondiHotSpot);
                oXmlPrinterSettings.Set("Settings:NascondiSHS", oPrinterSettings.NascondiSHS);
                oXmlPrinterSettings.Set("Settings:StampaGriglia", oPrinterSettings.StampaGriglia);
                oXmlPrinterSettings.Set("Settings:OrientamentoOrizzontale", (bool) oPrinterSettings.DefaultPageSettings.Landscape);

                try {
                    // A failed save is swallowed. The settings stay in memory but are not written
                    // to disk.
                    oXmlPrinterSettings.SaveDocument(sPathFilePrinter);
                } catch(Exception) {

                }
            }
        }

        private static void LeggiImpostazioniDiStampa(string sFilePrinterSettings) {
            // Carico le precedenti impostazioni di stampa
            XmlEngine oXmlPrinterSettings = new XmlEngine();
            oXmlPrinterSettings.LoadDocument(sFilePrinterSettings);

            // An existing wrapper is reused and overwritten field by field.
            if(oPrinterSettings == null) {
                oPrinterSettings = new PrintWrapper();
            }
            try {
                oPrinterSettings.DefaultPageSettings.PrinterSettings.PrinterName = Convert.ToString(oXmlPrinterSettings.Get("Settings:Stampante"));
                oPrinterSettings.DefaultPageSettings.PaperSize = PrintUtil.oConvertStringToPaperSize(Convert.ToString(oXmlPrinterSettings.Get("Settings:Foglio")));
                oPrinterSettings.AdattaAlFoglio = Convert.ToBoolean(oXmlPrinterSettings.Get("Settings:AdattaAFoglio"));
                oPrinterSettings.LineScale = Convert.ToString(oXmlPrinterSettings.Get("Settings:ScalaSpessore"));
                oPrinterSettings.NascondiEtichette = Convert.ToBoolean(oXmlPrinterSettings.Get("Settings:NascondiEtichette"));
                oPrinterSettings.NascondiHotSpot = Convert.ToBoolean(oXmlPrinterSettings.Get("Settings:NascondiHotSpot"));
                oPrinterSettings.NascondiSHS = Convert.ToBoolean(oXmlPrinterSettings.Get("Settings:NascondiSHS"));
                oPrinterSettings.StampaGriglia = Convert.ToBoolean(oXmlPrinterSettings.Get("Settings:StampaGriglia"));
                oPrinterSettings.DefaultPageSettings.Landscape = Convert.ToBoolean(oXmlPrinterSettings.Get("Settings:OrientamentoOrizzontale"));
            } catch(Exception) {
                // Any conversion failure discards the whole wrapper, including fields already set,
                // so later print commands receive null.
                oPrinterSettings = null;
            }
        }
        public static OdbcConnection OpenDB() {
            // The database file sits in a Database folder under the program folder, and its name
            // comes from the common data file.
            string sDirectoryDbFiles = ProgramHub.PathEseguibile + "\\Database\\";
            string sDataBaseName = CommonDataItem("DBInterface.DataBase:name");
            OdbcConnection oConn = new OdbcConnection();

            OdbcConnectionStringBuilder oCSB = new OdbcConnectionStringBuilder();
            oCSB.Clear();
            oCSB.Driver = "Microsoft Access Driver (*.mdb)";
            oCSB.Add("Dbq", sDirectoryDbFiles + sDataBaseName);
            oCSB.Add("Pwd", "<database-password>");
            oConn.ConnectionString = oCSB.ConnectionString;
            // Open throws when the connection fails. On success the caller owns the open
            // connection and must release it through CloseDB.
            oConn.Open();

            return oConn;
        }
        public static void CloseDB(OdbcConnection conn) {
            conn.Close();
        }

        public static string sGetLink3D(Articoli oArt) {
            string sLink3D = "";
            string sMident = "";
            string sLangToUse="english";
            // Italian maps to its service name. Every other language, including unknown ones, uses
            // english.
            switch ( Language ){
                case "it":
                    sLangToUse="italian";
                    break;
                case "en":
                    sLangToUse = "english";
                    break;
            }
            try {
                // The lookup runs only when both the article code and the family are non-empty.
                // Otherwise the link stays empty.
                if(oArt != null && oArt.Codice != null && !oArt.Codice.Equals("") && oArt.id_fam != null && !oArt.id_fam.Equals("")) {
                    sMident = sGetMident(sLangToUse, oArt.Codice, oArt.id_fam);
                }
                if(!sMident.Equals("")) {
                    // The preview link is the service address with the language inserted and the
                    // identifier appended. Any exception gives an empty link.
                    sLink3D = "https://webapi.partcommunity.com/cgi-bin/cgi2pview.exe?cgiaction=preview&format=PARTjava&firm=fabrikam&server_type=SUPPLIER_EXTERNAL_fabrikam&language=##LANGUAGE##&part=".Replace("##LANGUAGE##", sLangToUse) + sMident;
                }
            } catch(Exception ) {

            }
            return sLink3D;

        }
        private static string sGetMident(string sLang,string sCodArt,string sIdFam) {
            string sMident = "";
            string sXml = "";

            // Code, family and language are put into the search address. Connection problems are
            // reported, but success messages are not.
            HttpWebResponse oWebResponse = oGetWebResponse("https://webapi.partcommunity.com/cgi-bin/vbshtmlcgi.exe?script=$CADENAS_DATA/23d-libs/fabrikam/assistant/vbs/search.vbb&language=##LANGUAGE##&code=##CODE_ART##&fam=##ID_FAM##&catalog=fabrikam".Replace("##CODE_ART##", sCodArt).Replace("##ID_FAM##", sIdFam).Replace("##LANGUAGE##", sLang), false, true);
            if(oWebResponse != null && oWebResponse.StatusCode == System.Net.HttpStatusCode.OK) {
                StreamReader sr = new StreamReader(oWebResponse.GetResponseStream());
                sXml = sr.ReadToEnd();
                if(!sXml.Equals("")) {

                    System.Xml.XmlDocument oXmldoc = new System.Xml.XmlDocument();
                    // With no resolver, external entities and DTDs named in the response are not
                    // fetched while parsing.
                    oXmldoc.XmlResolver = null;
                    try{                        
                        oXmldoc.LoadXml(sXml);
                    } catch (Exception) {
                        MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ErroreServer:testo"), ProgramHub.LanguageItem("MessageBox.Img3dNonDisponibile:titolo"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return sMident;
                    }

                    System.Xml.XmlNodeList oXnl = oXmldoc.GetElementsByTagName("mident");
                    if(oXnl.Count > 0) {
                        // The text of the first mident element is used. A reply of NOT FOUND
                        // becomes an empty string after a warning.
                        sMident = oXnl[0].ChildNodes[0].Value;
                    }
                    if(sMident.Equals("NOT FOUND")) {
                        sMident = "";
                        MessageBox.Show(ProgramHub.LanguageItem("MessageBox.Img3dNonDisponibile:testo"), ProgramHub.LanguageItem("MessageBox.Img3dNonDisponibile:titolo"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

            }
            return sMident;
        }

        public static string sGetLink3D_Email(Articoli oArt,string sEmail, string sFormato) {
            string sLink3D = "";
            string sMident = "";
            string sLangToUse = "english";
            switch(Language) {
                case "it":
                    sLangToUse = "italian";
                    break;
                case "en":
                    sLangToUse = "english";
                    break;
            }
            try {
                // Format and email are required. A missing one raises an exception that the catch
                // below turns into an empty link. Unlike sGetLink3D, the family is not checked
                // before the lookup.
                if(sFormato == null || sFormato.Equals("")) {
                    throw new Exception("FORMATO");
                }
                if(sEmail == null || sEmail.Equals("")) {
                    throw new Exception("EMAIL");
                }
                if(oArt != null && oArt.Codice != null && !oArt.Codice.Equals("")) {
                    sMident = sGetMident(sLangToUse, oArt.Codice, oArt.id_fam);
                }
                if(!sMident.Equals("")) {
                    sLink3D = "https://webapi.partcommunity.com/cgi-bin/cgi2pview.exe?cgiaction=generate&server_type=SUPPLIER_EXTERNAL_fabrikam&format=" + sFormato + "&email=" + sEmail + "&Part=" + sMident;
                }
            } catch(Exception ) {
            }
            return sLink3D;
        }
        public static string sGetDownload3D(Articoli oArt, string sEmail, string sFormato) {
            string sDownload3D = "";
            string sMident = "";
            string sLang = "english";
            switch(Language) {
                case "it":
                    sLang = "italian";
                    break;
                case "en":
                    sLang = "english";
                    break;
            }
            try {
                // Only the format is required here. The article lookup and the zip lookup must
                // both succeed for a link to be returned.
                if(sFormato == null || sFormato.Equals("")) {
                    throw new Exception("FORMATO");
                }
                if(oArt != null && oArt.Codice != null && !oArt.Codice.Equals("")) {
                    sMident = sGetMident(sLang, oArt.Codice, oArt.id_fam);
                }
                if(!sMident.Equals("")) {
                    sDownload3D = sGetZipLink(sLang, sFormato, sMident);
                }
            } catch(Exception ) {
            }
            return sDownload3D;
        }
        private static string sGetZipLink(string sLang,string sCadQualifier, string sMident) {
            string sZipLink = "";
            string sXml = "";
            string sOrderNo, sZipFileName;
            sOrderNo = "";
            sZipFileName = "";

            // The download request asks for a ZIP of the given CAD format. Its reply is read
            // through the polling helper below.
            sXml = sGetHttpResponseStream("https://webapi.partcommunity.com/cgi-bin/cgi2pview.exe?cgiaction=download&format=##CAD_QUALIFIER##&firm=fabrikam&server_type=SUPPLIER_EXTERNAL_fabrikam&language=##LANGUAGE##&downloadFlags=ZIP&ok_url=%3C%25download_xml%25%3E&part=".Replace("##CAD_QUALIFIER##", sCadQualifier).Replace("##LANGUAGE##",sLang) + sMident);
            if(!sXml.Equals("")) {

                System.Xml.XmlDocument oXmldoc = new System.Xml.XmlDocument();
                oXmldoc.XmlResolver = null;
                try {
                    oXmldoc.LoadXml(sXml);
                } catch(Exception) {
                    MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ErroreServer:testo"), ProgramHub.LanguageItem("MessageBox.Img3dNonDisponibile:titolo"), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return sZipLink;
                }

                System.Xml.XmlNodeList oXnl = oXmldoc.GetElementsByTagName("ORDERNO");
                if(oXnl.Count > 0) {
                    sOrderNo = oXnl[0].ChildNodes[0].Value;
                }

                oXnl = oXmldoc.GetElementsByTagName("ZIPFILE");
                if(oXnl.Count > 0) {
                    sZipFileName = oXnl[0].ChildNodes[0].Value;
                }
                // Both ORDERNO and ZIPFILE must be present. With order 123 and file a.zip, the
                // link ends in /preview/123/a.zip.
                if(!sOrderNo.Equals("") && !sZipFileName.Equals("")) {
                    sZipLink = "https://webapi.partcommunity.com/partserver/preview/##ORDERNO##/##ZIPFILE##".Replace("##ORDERNO##", sOrderNo).Replace("##ZIPFILE##", sZipFileName);
                }
            }
            return sZipLink;
        }
        private static string sGetHttpResponseStream(string sHttpAddress) {
            string sRet = "";
            string responseUrl = "";
            HttpWebResponse oWebResponse = oGetWebResponse(sHttpAddress, false, false);
            // The wait cursor is set on the current drawing, so a drawing must be open.
            ProgramHub.DisegnoCorrente.Cursor = System.Windows.Forms.Cursors.WaitCursor;

            if(oWebResponse != null) {
                StreamReader sr = new StreamReader(oWebResponse.GetResponseStream());


                if(oWebResponse.StatusCode == System.Net.HttpStatusCode.OK) {
                    sRet = sr.ReadToEnd();
                }
                // A 404 reaches this point as the error response returned by oGetWebResponse. Its
                // final URL is then polled again.
                if(oWebResponse.StatusCode == System.Net.HttpStatusCode.NotFound) {
                    responseUrl = oWebResponse.ResponseUri.ToString();
                }
                if(!responseUrl.Equals("")) {
                    // There are at most 10 tries, 4 seconds apart, so the calling thread can be
                    // blocked for up to 40 seconds. The status is checked after each pause, before
                    // the next request.
                    for(int i = 1; i <= 10; i++) {
                        Thread.Sleep(4000);

                        if(oWebResponse.StatusCode == System.Net.HttpStatusCode.OK) {
                            break;
                        }
                        oWebResponse = oGetWebResponse(responseUrl, false, false);
                        ProgramHub.DisegnoCorrente.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    }

                    // After the loop, a 200 reply gives the body. Anything else shows a
                    // server-overload warning and returns an empty string.
                    if(oWebResponse.StatusCode == System.Net.HttpStatusCode.OK) {
                        sr = new StreamReader(oWebResponse.GetResponseStream());
                        sRet = sr.ReadToEnd();
                    }else {
                        MessageBox.Show(ProgramHub.LanguageItem("MessageBox.ServerSovraccarico:testo"), ProgramHub.LanguageItem("MessageBox.Img3dNonDisponibile:titolo"),
                            MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }

            }
            return sRet;
        }
        /// <summary>
        /// The article code is not used. Only the language selects the catalogue folder, English
        /// for "en" and Italian for every other value.
        /// </summary>
        public static string sGetLinkDataSheet(string sCodice) {
            string sLinkDataSheet = "catalogo-ita";
            
            if ( Language.Equals("en")){
                sLinkDataSheet = "catalogue-eng";
            }

            return "http://media.fabrikam.example/catalogo-ita/index.html".Replace("catalogo-ita",sLinkDataSheet);
        }

        /// <summary>
        /// Opens a link with the system's default handler. Mono cannot start a link itself; there
        /// the system's opener is xdg-open, as for the help file.
        /// </summary>
        public static void ApriLink(string sLink) {
            if(Environment.OSVersion.Platform == PlatformID.Unix) {
                // The link is wrapped in quotes so it reaches the opener as one argument.
                Process.Start("xdg-open", "\"" + sLink + "\"");
            } else {
                Process.Start(sLink);
            }
        }

        public static bool bSettaProxyServer(System.Uri uProxy, ICredentials NetCredentias, Form frmOwner) {
            // Each value comes from the given proxy or credentials when present, else from the
            // preferences. A negative port, as Uri reports for schemes without one, also falls
            // back. The credentials must be a NetworkCredential, or the cast throws.
            string sServer = (uProxy.Host == null) ? Preferenze.ProxyHost : uProxy.Host;
            string sPort = (uProxy.Port < 0) ? Preferenze.ProxyPort : uProxy.Port.ToString();
            string user = (NetCredentias == null) ? Preferenze.ProxyUser : ((NetworkCredential) NetCredentias).UserName;
            string password = (NetCredentias == null) ? Preferenze.ProxyPassword : ((NetworkCredential) NetCredentias).Password;
            string sDomain = (NetCredentias == null) ? Preferenze.ProxyDomain : ((NetworkCredential) NetCredentias).Domain;
            using(CalmeRex.Forms.FormServerProxy frmProxy = new CalmeRex.Forms.FormServerProxy(sServer, sPort, sDomain, user, password, true)) {
                // True only when the proxy dialog closes with OK.
                return DialogResult.OK == frmProxy.ShowDialog(frmOwner);
            }
        }

        public static bool bCheckProxySettings(bool bAlert) {
            // True when no proxy is used, or when user, password, domain, port and host are all
            // non-empty.
            bool bRet = (!Preferenze.UseProxy ||
                (!Preferenze.ProxyUser.Equals("") &&
                !Preferenze.ProxyPassword.Equals("") &&
                !Preferenze.ProxyDomain.Equals("") &&
                !Preferenze.ProxyPort.Equals("") &&
                !Preferenze.ProxyHost.Equals("")));
            if(!bRet & bAlert) {
                MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ConfigurazioneProxy:testo"),
                    ProgramHub.LanguageItem("ErrorMessage:testo"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return bRet;
        }
        public static HttpWebResponse oGetWebResponse(string sLink, bool bAlert, bool bAlertConnectionProblems) {
            HttpWebResponse oWebResponse = null;
            // A null or empty link returns null without any request.
            if(sLink != null && !sLink.Equals("")) {
                try {
                    // forzo il protocollo di sicurezza che evita il problema di creazione di canale di sicurezza. ex "il certificato di sicurezza"
                    ServicePointManager.SecurityProtocol |= SecurityProtocolType.Tls12;
                    WebRequest oWR = WebRequest.Create(sLink);
                    oWR.Proxy.GetProxy(new Uri(sLink));

                    // With an incomplete proxy setup, a warning is shown and X_EXIT_X is thrown.
                    // The general catch below recognises it and does not warn again.
                    if(Preferenze.UseProxy) {
                        // Se lanciato dal menu BTIS non actionare il warning dei problemi di controllo proxy
                        if(bCheckProxySettings(bAlert)) {
                            oWR.Proxy = ReadProxySettings(bAlert);
                        }else {
                            MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ProblemiDefinizioneProxy:testo"),
                                ProgramHub.LanguageItem("ErrorMessage:testo"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            throw new Exception("X_EXIT_X");
                        }
                    }
                    oWebResponse = (HttpWebResponse) oWR.GetResponse();
                    // With bAlert set, the call also acts as a connection test and reports the
                    // status to the user.
                    if(bAlert) {
                        if(oWebResponse.StatusCode == HttpStatusCode.OK) {
                            MessageBox.Show(ProgramHub.LanguageItem("MessageBox.HttpResponse:ok"),
                                ProgramHub.LanguageItem("MessageBox.caption:informazione"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }else {
                            MessageBox.Show(ProgramHub.LanguageItem("MessageBox.HttpResponse:ko") + " " + oWebResponse.StatusDescription,
                                ProgramHub.LanguageItem("MessageBox.caption:informazione"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                        }
                    }
                } catch(WebException exc) {
                    // Error statuses such as 404 arrive as WebException, and the attached response
                    // is returned. When there is no response, for example an unresolved host, null
                    // is returned.
                    oWebResponse = (HttpWebResponse) exc.Response;
                    if(bAlertConnectionProblems) {
                        MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ProblemiConnessione:testo"),
                            ProgramHub.LanguageItem("ErrorMessage:testo"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                } catch(Exception exp) {
                    // The cursor is reset on the current drawing, so a drawing must be open when
                    // this path is reached.
                    ProgramHub.DisegnoCorrente.Cursor = System.Windows.Forms.Cursors.Default;
                    if(!exp.Message.Equals("X_EXIT_X") & bAlert) {
                        MessageBox.Show(ProgramHub.LanguageItem("ErrorMessage.ProblemiDefinizioneLink:testo"),
                            ProgramHub.LanguageItem("ErrorMessage:testo"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            return oWebResponse;
        }

        public static bool bOggettoFuoriDisegno(Rectangle bounds) {
            int[] iMargini = new int[4];
            // Margins are scaled by UnitaMD and Ratio; the sheet size only by UnitaMD. Each
            // product is truncated to int. The current drawing is read from the field directly and
            // must not be null.
            iMargini[0] = (int)((disegnoCorrente.DimensioneMargini.Left * disegnoCorrente.UnitaMD) * disegnoCorrente.Ratio);
            iMargini[1] = (int)((disegnoCorrente.DimensioneMargini.Top * disegnoCorrente.UnitaMD) * disegnoCorrente.Ratio);
            iMargini[2] = (int)(disegnoCorrente.DimensioneFoglio.Width * disegnoCorrente.UnitaMD) -
                (int)((disegnoCorrente.DimensioneMargini.Right * disegnoCorrente.UnitaMD) * disegnoCorrente.Ratio);
            iMargini[3] = (int)((disegnoCorrente.DimensioneFoglio.Height * disegnoCorrente.UnitaMD) -
                (int)((disegnoCorrente.DimensioneMargini.Bottom * disegnoCorrente.UnitaMD) * disegnoCorrente.Ratio));

            // True when any edge lies outside the area. With UnitaMD 10, Ratio 1, a 297 by 210
            // sheet and margins of 10, the limits are 100, 100, 2870 and 2000, so bounds with
            // Right 2900 give true.
            return bounds.Left<iMargini[0]||bounds.Top<iMargini[1] ||
                bounds.Right > iMargini[2] || bounds.Bottom > iMargini[3];
        }
    }
}
