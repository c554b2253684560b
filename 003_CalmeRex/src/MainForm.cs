/*
 * Builds and runs the application's main window, with a menu strip over a docked layout area. The
 * constructor runs a fixed startup sequence: splash, hub data, saved layout, menu texts, thread
 * culture, a proxy check, then an optional file named on the command line. Each top-level menu
 * sets its items' enabled and checked state when its drop-down opens, reading
 * ProgramHub.ProgettoCorrente and ProgramHub.DisegnoCorrente at that moment. Item clicks pass
 * straight to ProgramHub commands or to the current drawing, so the form keeps almost no state of
 * its own. Closing asks ProgramHub to save first, then stores layout and print settings and exits
 * the application.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

using BTIS.MetaDraw;

using CalmeRex.Classes;
using CalmeRex.Classes.Layers;
using CalmeRex.Forms;
using CalmeRex.Layouts;

using Dialog = System.Windows.Forms.FileDialog;

namespace CalmeRex
{
	/// <summary>
	/// Main form of the program. It is registered with ProgramHub as FormProgramma during
	/// construction, and ProgramHub drives it back through AbilitaMenu, LeggiLingua,
	/// SetDimensioneGriglia and the check-status methods.
	/// </summary>
	public class MainForm : Form
	{
		#region Member Data

		/// <summary>
		/// Container for the designer-created components that need disposal; the icon ImageList is
		/// created with it, so Dispose releases both together.
		/// </summary>
		private System.ComponentModel.IContainer components;

		private System.Windows.Forms.MenuStrip mainMenu;

		private System.Windows.Forms.ToolStripMenuItem menuFile;
		private System.Windows.Forms.ToolStripMenuItem menuEdit;
		private System.Windows.Forms.ToolStripMenuItem menuAzioni;
		private System.Windows.Forms.ToolStripMenuItem menuVisualizza;
		private System.Windows.Forms.ToolStripMenuItem menuProprieta;
		private System.Windows.Forms.ToolStripMenuItem menuAiuto;

		private System.Windows.Forms.ToolStripMenuItem menuFileNuovo;
		private System.Windows.Forms.ToolStripMenuItem menuFileNuovoProgetto;
		private System.Windows.Forms.ToolStripMenuItem menuFileNuovoDisegno;
		private System.Windows.Forms.ToolStripMenuItem menuFileNuovoSimbolo;
		private System.Windows.Forms.ToolStripMenuItem menuFileApri;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem menuFileChiudiprogetto;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem menuFileSalvaprogetto;
		private System.Windows.Forms.ToolStripMenuItem menuEditAnnulla;
		private System.Windows.Forms.ToolStripMenuItem menuEditRipristina;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem menuEditTaglia;
		private System.Windows.Forms.ToolStripMenuItem menuEditCopia;
		private System.Windows.Forms.ToolStripMenuItem menuEditIncolla;
		private System.Windows.Forms.ToolStripMenuItem menuEditCancella;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem4;
		private System.Windows.Forms.ToolStripMenuItem menuEditSelezionatutto;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem menuFileEsci;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniRaggruppa;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniSepara;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllinea;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllineaOrizzontale;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllineaOrizzontaleAlto;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllineaOrizzontaleCentro;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllineaOrizzontaleBasso;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllineaVerticale;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllineaVerticaleSinistra;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllineaVerticaleCentro;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniAllineaVerticaleDestra;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniRuota;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniRiflettiorizzontale;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniRiflettiverticale;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem menuVisualizzaGriglia;

		private System.Windows.Forms.ToolStripMenuItem menuAzioniRuota90Orario;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniRuota90Antiorario;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniRuota180;

		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem menuFileImportadxf;

		private System.Windows.Forms.ToolStripMenuItem menuVisualizzaCartiglio;

		private System.Windows.Forms.ToolStripMenuItem menuFileStampa;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
		private System.Windows.Forms.ToolStripMenuItem menuFileEsportadxf;
		private System.Windows.Forms.ToolStripMenuItem menuFileEsportatiff;
		private System.Windows.Forms.ToolStripMenuItem menuFileAnteprimastampa;
		private System.Windows.Forms.ToolStripMenuItem menuProprietaProgetto;
		private System.Windows.Forms.ToolStripMenuItem menuProprietaDisegno;
		
		private System.Windows.Forms.ToolStripMenuItem menuVisualizzaSquadratura;
		private System.Windows.Forms.ToolStripMenuItem menuFileNuovoDiagramma;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripMenuItem menuEditSelezionalayer;
		private System.Windows.Forms.ToolStripMenuItem menuFileChiudidisegno;
		private System.Windows.Forms.ToolStripMenuItem menuFileChiudieditorsimboli;
		private System.Windows.Forms.ToolStripMenuItem menuFileSalvadisegno;
		private System.Windows.Forms.ToolStripMenuItem menuFileSalvadisegnoConNome;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
		private System.Windows.Forms.ToolStripMenuItem menuVisualizzaDimensionegriglia;
		private System.Windows.Forms.ToolStripMenuItem menuVisualizzaDimensionegrigliaFine;
		private System.Windows.Forms.ToolStripMenuItem menuVisualizzaDimensionegrigliaMedia;
		private System.Windows.Forms.ToolStripMenuItem menuVisualizzaDimensionegrigliaGrossa;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem13;
		private System.Windows.Forms.ToolStripMenuItem menuVisualizzaDimensionegrigliaPersonalizza;

		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem menuEditCopiaattributi;
		private System.Windows.Forms.ToolStripMenuItem menuFileImportanelprogetto;
		private System.Windows.Forms.ToolStripMenuItem menuFileSalvasimboloconnome;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
		private System.Windows.Forms.ToolStripMenuItem menuInserisci;
		private System.Windows.Forms.ToolStripMenuItem menuInserisciComponente;
		private System.Windows.Forms.ToolStripMenuItem menuInserisciDiagramma;
		private System.Windows.Forms.ToolStripMenuItem menuStrumenti;
		private System.Windows.Forms.ToolStripMenuItem menuStrumentiControlla;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniMuovi;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniMuoviAvanti;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniMuoviIndietro;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniMuoviPrimopiano;
		private System.Windows.Forms.ToolStripMenuItem menuAzioniMuoviSfondo;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
		/// <summary>
		/// Drop-down list in the Azioni menu. Index 0 holds a prompt text and the following entries
		/// are layer names, rebuilt each time the Azioni menu opens.
		/// </summary>
		private ToolStripComboBox menuAzioniSpostasulayer;
		private ToolStripMenuItem menuInserisciPartlist;
		private ToolStripMenuItem menuFileImpostazionidistampa;
		private ToolStripMenuItem menuVisualizzaZoomin;
		private ToolStripMenuItem menuVisualizzaZoomout;
		private ToolStripMenuItem menuVisualizzaZoomfinestra;
		private ToolStripMenuItem menuVisualizzaZoomestensioni;
		private ToolStripMenuItem menuVisualizzaZoom11;
		private ToolStripSeparator toolStripSeparator9;
		private ToolStripMenuItem menuEditMarcacomeprincipale;
		private ToolStripMenuItem menuFileSalvasimbolo;
		/// <summary>
		/// Application icons loaded from the form's resources, keyed by bitmap file name and
		/// exposed through ListaIconeApplicazione.
		/// </summary>
		private ImageList ilIconeApplicazione;
		private CalmeRex.Layouts.LayoutCalmeRex layoutCalmeRex1;
		/// <summary>
		/// Set just before Application.Exit is called, so a second closing pass for the same exit
		/// skips the save prompt and the settings writes.
		/// </summary>
		private bool bInUscita;
		private ToolStripMenuItem menuFileApriProgetto;
		private ToolStripMenuItem menuFileApriSimbolo;
		private ToolStripSeparator toolStripMenuItem10;
		private ToolStripMenuItem menuEditIncollaConattributi;
		private ToolStripMenuItem menuEditIncollaSenzaattributi;
		private ToolStripMenuItem menuEditIncollaCondelta;
		private ToolStripMenuItem menuFilePreferenze;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem menuStrumentiPulisci;
		private ToolStripMenuItem menuVisualizzaZoomsquadratura;
		/// <summary>
		/// Hidden control that is handed to ProgramHub as SorgenteCopia during construction; it is
		/// added to the form but never shown.
		/// </summary>
		private BTIS.MetaDraw.MetaDraw metaDraw1;
		private ToolStripMenuItem menuFinestra;
		private ToolStripMenuItem menuFinestraReimpostaLayout;

		#endregion

		#region Costruttore e Distruttore

		/// <summary>
		/// Runs the startup sequence in order; a failed hub initialization throws out of the
		/// constructor, and a single command-line argument may open a project or symbol once the
		/// window is ready.
		/// </summary>
		public MainForm(string[] args)
		{
			Splash splash = new Splash();
			DateTime inizio = DateTime.Now;
			bool bPreviousSplashShowed = false;
			// The splash appears before any loading only when the user preferences file already
			// exists; on a first run it is held back until ProgramHub has initialized its data.
			if (System.IO.File.Exists(System.IO.Path.Combine(ProgramHub.PathUserData, "Data.Preferences.xml")))
			{
				splash.Show();
				bPreviousSplashShowed = true;
			}

			InitializeComponent();
			// Assigned before hub initialization, so every later step that goes through ProgramHub
			// in this constructor already has the form available.
			ProgramHub.FormProgramma = this;
			if (!ProgramHub.bInizializzaDati())
			{
				// Construction stops here with an exception carrying a fixed message; none of the
				// later steps run.
				throw new Exception("KNOWN_EXCEPTION");
			}
		    
            if (!bPreviousSplashShowed)
            {
                // Restarting the timer here means the minimum splash duration below is counted
                // from the moment the splash actually becomes visible.
                inizio = DateTime.Now;
                splash.Show();
            }

		    // The saved layout is loaded before LeggiLingua, so the menu texts are set on a form
		    // whose layout is already in place.
		    layoutCalmeRex1.LoadLayout();

            LeggiLingua();
			
			// Italian culture with the decimal separator replaced by "." and default numeric
			// formatting at 2 decimals; for example 3.14159 formatted with "N" gives "3.14"
			// instead of "3,14". This affects only the current (UI) thread.
			CultureInfo newCultureInfo = new CultureInfo("it-IT");
			newCultureInfo.NumberFormat.NumberDecimalDigits = 2;
			newCultureInfo.NumberFormat.NumberDecimalSeparator = ".";
			Thread.CurrentThread.CurrentCulture = newCultureInfo;

			metaDraw1.Visible = false;
			ProgramHub.SorgenteCopia = metaDraw1;

			// Keeps the splash visible at least 2000 ms. Example: if 700 ms have passed since
			// inizio, the thread sleeps 2000 − 700 = 1300 ms; if 2500 ms have passed, there is no
			// sleep. The UI thread is blocked during the sleep.
			if (splash != null)
			{
				TimeSpan ts = DateTime.Now - inizio;
				if (ts.TotalMilliseconds < 2000d)
				{
					System.Threading.Thread.Sleep(2000 - (int)ts.TotalMilliseconds);
				}
				splash.Close();
				splash.Dispose();
			}

			// Runs after the splash has been closed and disposed, so any message box it raises is
			// not mixed with the splash.
			CheckConnection();

			// Only exactly one argument is considered. The name is chosen by its ending: ".mdproj"
			// opens a project and ".mdsmb" opens a symbol; any other ending, or a difference in
			// letter case, opens nothing.
			if (args.Length == 1)
			{
				bool bRet = false;
				try
				{
					string sName = args[0];
					if (sName.EndsWith(".mdproj"))
					{
						bRet = ProgramHub.OpenProject(sName);
					}
					else if (sName.EndsWith(".mdsmb"))
					{
						bRet = ProgramHub.OpenSymbol(sName);
					}

					// Every outcome, including an exception thrown while opening, returns
					// normally, so a bad file never prevents the main form from being created.
					return;
				}
				catch
				{
					return;
				}
				finally
				{
					
				}
			}
		}

		/// <summary>
		/// Checks proxy settings against a fixed web address. Only the proxy configuration of a
		/// request object is read; no request is sent. The user is asked about a proxy only when
		/// the program is not already set to use one and the address is not bypassed.
		/// </summary>
		private void CheckConnection()
		{
		    const string url = "https://webapi.partcommunity.com/cgi-bin/cgi2pview.exe?cgiaction=generate&server_type=SUPPLIER_EXTERNAL_samplesupplier";
            try
			{
				// The OR adds TLS 1.2 to the protocols already enabled for the process instead of
				// replacing them.
				System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
				System.Net.WebRequest webReq = System.Net.WebRequest.Create(url);
				// Proxy URI that the system would use for the address; it is passed on to
				// bSettaProxyServer when the user chooses to configure a proxy.
				Uri proxy = webReq.Proxy.GetProxy(new Uri(url));
				bool bSaveProxySettings = true;
					
				if (!Preferenze.UseProxy && !webReq.Proxy.IsBypassed(new Uri(url)))
				{
					//vuol dire che c'è bisogno di un proxy server
					if (MessageBox.Show(ProgramHub.LanguageItem("MessageBox.SelezionaConnessione:testo"),
						ProgramHub.LanguageItem("MessageBox.SelezionaConnessione:titolo"), 
						MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
					{
						Preferenze.UseProxy = true;
						// The settings are saved afterwards only if bSettaProxyServer returns
						// true; answering No leaves bSaveProxySettings true, so that choice is
						// always saved.
						bSaveProxySettings = ProgramHub.bSettaProxyServer(proxy, webReq.Proxy.Credentials, this);
					}
					else
					{
						Preferenze.ProxyServerChoosen = false;
					}
				
					if (bSaveProxySettings)
					{
						// Reached for both answers to the question, unless the proxy setup
						// returned false.
						Preferenze.SalvaImpostazioniProxy();
					}
				}
			}
			catch (Exception)
			{
				
			}
		}

		/// <summary>
		/// Shows a splash modally, owned by this form, and disposes it once it closes.
		/// </summary>
		private void DoSplash()
		{
			using (Splash splash = new Splash())
			{
				splash.ShowDialog(this);
			}
		}
		#endregion

		#region Proprietà

		/// <summary>
		/// The icon list built in InitializeComponent; images can be looked up by the bitmap names
		/// registered there, such as "Salva.bmp".
		/// </summary>
		public ImageList ListaIconeApplicazione
		{
			get
			{
				return ilIconeApplicazione;
			}
		}

		/// <summary>
		/// The docked layout control that fills the client area under the menu strip.
		/// </summary>
		public LayoutCalmeRex LayoutMD
		{
			get
			{
				return layoutCalmeRex1;
			}
		}
		#endregion

		#region Protected

		/// <summary>
		/// Closing goes through ProgramHub.SalvaEdEsci first; the form closes only if it returns
		/// true, then the layout and print settings are written and the whole application is told
		/// to exit.
		/// </summary>
		protected override void OnClosing(System.ComponentModel.CancelEventArgs e)
		{
			// Mono's Application.Exit below raises this form's closing events again; that second
			// pass is part of the same exit.
			if (bInUscita)
				return;
			if (!ProgramHub.SalvaEdEsci())
			{
				// Cancelling keeps the form open and skips every save below, so a refused save
				// leaves layout and print settings on disk unchanged.
				e.Cancel = true;
				return;
			}
			base.OnClosing (e);
			// Salvo le impostazioni del layout
			layoutCalmeRex1.SaveLayout();

            // Salvo le impostazioni stampa correnti
            ProgramHub.SalvaImpostazioniDiStampa();
            // Set before Application.Exit, because that call raises this form's closing events
            // again.
            bInUscita = true;

            System.Windows.Forms.Application.Exit();
		}
		#endregion

		#region Member Function

		/// <summary>
		/// Enables or disables every top-level menu except File, Finestra and Aiuto, which stay
		/// usable with no project or drawing open.
		/// </summary>
		public void AbilitaMenu(bool _value)
		{
			menuEdit.Enabled = menuInserisci.Enabled = 
				menuAzioni.Enabled = menuStrumenti.Enabled = 
				menuVisualizza.Enabled = menuProprieta.Enabled = _value;
		}

		public void AbilitaMenuProprieta(bool _value)
		{
			menuProprieta.Enabled = _value;
		}

		/// <summary>
		/// Only the name "VisualizzaGriglia" is recognized; any other name returns false.
		/// </summary>
		public bool bGetMenuCheckStatus(string sMenuName)
		{
			bool bRet = false;
			if (sMenuName == "VisualizzaGriglia")
			{
				bRet = menuVisualizzaGriglia.Checked;
			}
			return bRet;
		}

		/// <summary>
		/// Only "VisualizzaGriglia" is recognized; other names are ignored without error.
		/// </summary>
		public void SetMenuCheckStatus(string sMenuName, bool bValue)
		{
			if (sMenuName == "VisualizzaGriglia")
			{
				menuVisualizzaGriglia.Checked = bValue;
			}
		}

		/// <summary>
		/// Moving the mouse onto the form gives it keyboard focus.
		/// </summary>
		private void MainForm_MouseEnter(object sender, System.EventArgs e)
		{
			this.Focus();
		}

		/// <summary>
		/// Refreshes the title through ProgramHub, then sets every menu caption from the language
		/// table using keys built as "MainMenu.&lt;menu&gt;.&lt;item&gt;:testo". Calling it again
		/// relabels all menus with the current language. The layer-list prompt is not set here; it
		/// is read each time the Azioni menu opens.
		/// </summary>
		public void LeggiLingua()
		{
			ProgramHub.AggiornaTitolo();
            
			// Menù File
			menuFile.Text = ProgramHub.LanguageItem("MainMenu.File:testo");
			
			menuFileNuovo.Text = ProgramHub.LanguageItem("MainMenu.File.Nuovo:testo");
			menuFileNuovoProgetto.Text = ProgramHub.LanguageItem("MainMenu.File.Nuovo.Progetto:testo");
			menuFileNuovoDisegno.Text = ProgramHub.LanguageItem("MainMenu.File.Nuovo.Disegno:testo");
			menuFileNuovoDiagramma.Text = ProgramHub.LanguageItem("MainMenu.File.Nuovo.Diagramma:testo");
			menuFileNuovoSimbolo.Text = ProgramHub.LanguageItem("MainMenu.File.Nuovo.Simbolo:testo");

			menuFileApri.Text = ProgramHub.LanguageItem("MainMenu.File.Apri:testo");
			menuFileApriProgetto.Text = ProgramHub.LanguageItem("MainMenu.File.Apri.Progetto:testo");
			menuFileApriSimbolo.Text = ProgramHub.LanguageItem("MainMenu.File.Apri.Simbolo:testo");

			menuFileImportanelprogetto.Text = ProgramHub.LanguageItem("MainMenu.File.ImportaNelProgetto:testo");

			menuFileChiudidisegno.Text = ProgramHub.LanguageItem("MainMenu.File.ChiudiDisegno:testo");
			menuFileChiudieditorsimboli.Text = ProgramHub.LanguageItem("MainMenu.File.ChiudiEditorSimboli:testo");
			menuFileChiudiprogetto.Text = ProgramHub.LanguageItem("MainMenu.File.ChiudiProgetto:testo");

			menuFileImportadxf.Text = ProgramHub.LanguageItem("MainMenu.File.ImportaDXF:testo");
			menuFileEsportadxf.Text = ProgramHub.LanguageItem("MainMenu.File.EsportaDXF:testo");
			menuFileEsportatiff.Text = ProgramHub.LanguageItem("MainMenu.File.EsportaTIFF:testo");

			menuFileSalvadisegno.Text = ProgramHub.LanguageItem("MainMenu.File.SalvaDisegno:testo");
			menuFileSalvadisegnoConNome.Text = ProgramHub.LanguageItem("MainMenu.File.SalvaDisegnoConNome:testo");

			menuFileSalvasimbolo.Text = ProgramHub.LanguageItem("MainMenu.File.SalvaSimbolo:testo");
			menuFileSalvasimboloconnome.Text = ProgramHub.LanguageItem("MainMenu.File.SalvaSimboloConNome:testo");

			menuFileSalvaprogetto.Text = ProgramHub.LanguageItem("MainMenu.File.SalvaProgetto:testo");

			menuFileImpostazionidistampa.Text = ProgramHub.LanguageItem("MainMenu.File.ImpostazioniDiStampa:testo");
			menuFileAnteprimastampa.Text = ProgramHub.LanguageItem("MainMenu.File.AnteprimaStampa:testo");
			menuFileStampa.Text = ProgramHub.LanguageItem("MainMenu.File.Stampa:testo");

			menuFilePreferenze.Text = ProgramHub.LanguageItem("MainMenu.File.Preferenze:testo");
			menuFileEsci.Text = ProgramHub.LanguageItem("MainMenu.File.Esci:testo");

			// Menù Modifica
			menuEdit.Text = ProgramHub.LanguageItem("MainMenu.Edit:testo");
			menuEditAnnulla.Text = ProgramHub.LanguageItem("MainMenu.Edit.Annulla:testo");
			menuEditRipristina.Text = ProgramHub.LanguageItem("MainMenu.Edit.Ripristina:testo");
			menuEditTaglia.Text = ProgramHub.LanguageItem("MainMenu.Edit.Taglia:testo");
			menuEditCopia.Text = ProgramHub.LanguageItem("MainMenu.Edit.Copia:testo");
			menuEditCopiaattributi.Text = ProgramHub.LanguageItem("MainMenu.Edit.CopiaAttributi:testo");

			menuEditIncolla.Text = ProgramHub.LanguageItem("MainMenu.Edit.Incolla:testo");
			menuEditIncollaConattributi.Text = ProgramHub.LanguageItem("MainMenu.Edit.Incolla.IncollaConAttributi:testo");
			menuEditIncollaSenzaattributi.Text = ProgramHub.LanguageItem("MainMenu.Edit.Incolla.IncollaSenzaAttributi:testo");
			menuEditIncollaCondelta.Text = ProgramHub.LanguageItem("MainMenu.Edit.Incolla.IncollaConDelta:testo");

			menuEditCancella.Text = ProgramHub.LanguageItem("MainMenu.Edit.Cancella:testo");
			
			menuEditSelezionalayer.Text = ProgramHub.LanguageItem("MainMenu.Edit.SelezionaLayer:testo");
			menuEditSelezionatutto.Text = ProgramHub.LanguageItem("MainMenu.Edit.SelezionaTutto:testo");
			menuEditMarcacomeprincipale.Text = ProgramHub.LanguageItem("MainMenu.Edit.MarcaHotSpotPrincipale:testo");

			// Inserisci
			menuInserisci.Text = ProgramHub.LanguageItem("MainMenu.Inserisci:testo");
			menuInserisciComponente.Text = ProgramHub.LanguageItem("MainMenu.Inserisci.Componente:testo");
			menuInserisciDiagramma.Text = ProgramHub.LanguageItem("MainMenu.Inserisci.Diagramma:testo");
			menuInserisciPartlist.Text = ProgramHub.LanguageItem("MainMenu.Inserisci.PartList:testo");

			menuAzioniMuovi.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Muovi:testo");
			menuAzioniMuoviAvanti.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Muovi.Avanti:testo");
			menuAzioniMuoviIndietro.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Muovi.Indietro:testo");
			menuAzioniMuoviPrimopiano.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Muovi.PrimoPiano:testo");
			menuAzioniMuoviSfondo.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Muovi.Sfondo:testo");

			// Menù Azioni
			menuAzioni.Text = ProgramHub.LanguageItem("MainMenu.Azioni:testo");
			menuAzioniRaggruppa.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Raggruppa:testo");
			menuAzioniSepara.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Separa:testo");
			menuAzioniAllinea.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea:testo");

			menuAzioniAllineaOrizzontale.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea.Orizzontale:testo");
			menuAzioniAllineaOrizzontaleAlto.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea.Orizzontale.Alto:testo");
			menuAzioniAllineaOrizzontaleCentro.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea.Orizzontale.Centro:testo");
			menuAzioniAllineaOrizzontaleBasso.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea.Orizzontale.Basso:testo");

			menuAzioniAllineaVerticale.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea.Verticale:testo");
			menuAzioniAllineaVerticaleSinistra.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea.Verticale.Sinistra:testo");
			menuAzioniAllineaVerticaleCentro.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea.Verticale.Centro:testo");
			menuAzioniAllineaVerticaleDestra.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Allinea.Verticale.Destra:testo");

			menuAzioniRuota.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Ruota:testo");
			menuAzioniRuota90Orario.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Ruota.r90Orario:testo");
			menuAzioniRuota90Antiorario.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Ruota.r90Antiorario:testo");
			menuAzioniRuota180.Text = ProgramHub.LanguageItem("MainMenu.Azioni.Ruota.r180:testo");
			menuAzioniRiflettiorizzontale.Text = ProgramHub.LanguageItem("MainMenu.Azioni.RiflettiOrizzontale:testo");
			menuAzioniRiflettiverticale.Text = ProgramHub.LanguageItem("MainMenu.Azioni.RiflettiVerticale:testo");

			// Menù Visualizza
			menuVisualizza.Text = ProgramHub.LanguageItem("MainMenu.Visualizza:testo");
			menuVisualizzaGriglia.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.Griglia:testo");
			menuVisualizzaDimensionegriglia.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.DimensioneGriglia:testo");
			menuVisualizzaDimensionegrigliaFine.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.DimensioneGriglia.Fine:testo");
			menuVisualizzaDimensionegrigliaMedia.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.DimensioneGriglia.Media:testo");
			menuVisualizzaDimensionegrigliaGrossa.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.DimensioneGriglia.Grossa:testo");
			menuVisualizzaDimensionegrigliaPersonalizza.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.DimensioneGriglia.Personalizzata:testo");
			menuVisualizzaSquadratura.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.Squadratura:testo");
			menuVisualizzaCartiglio.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.Cartiglio:testo");
			menuVisualizzaZoomin.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.ZoomIn:testo");
			menuVisualizzaZoomout.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.ZoomOut:testo");
			menuVisualizzaZoomfinestra.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.ZoomFinestra:testo");
			menuVisualizzaZoomestensioni.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.ZoomEstensioni:testo");
			menuVisualizzaZoomsquadratura.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.ZoomSquadratura:testo");
			menuVisualizzaZoom11.Text = ProgramHub.LanguageItem("MainMenu.Visualizza.Zoom11:testo");


			menuStrumenti.Text = ProgramHub.LanguageItem("MainMenu.Strumenti:testo");
			menuStrumentiControlla.Text = ProgramHub.LanguageItem("MainMenu.Strumenti.ControllaCircuito:testo");
			menuStrumentiPulisci.Text = ProgramHub.LanguageItem("MainMenu.Strumenti.PulisciDisegno:testo");

			// Menù Finestra
			menuFinestra.Text = ProgramHub.LanguageItem("MainMenu.Finestra:testo");
			menuFinestraReimpostaLayout.Text = ProgramHub.LanguageItem("MainMenu.Finestra.ReimpostaLayout:testo");

			// Menù Proprietà
			menuProprieta.Text = ProgramHub.LanguageItem("MainMenu.Proprieta:testo");
			menuProprietaProgetto.Text = ProgramHub.LanguageItem("MainMenu.Proprieta.Progetto:testo");
			menuProprietaDisegno.Text = ProgramHub.LanguageItem("MainMenu.Proprieta.Disegno:testo");

			// Menù Aiuto
			menuAiuto.Text = ProgramHub.LanguageItem("MainMenu.Aiuto:testo");
		}

		/// <summary>
		/// Opens the printer calibration dialog modally with false as its argument and disposes it
		/// on close.
		/// </summary>
		private void menuFileCalibrastampante_Click(object sender, EventArgs e)
		{
			using (FormCalibraturaStampante formCalibraturaStampante = new FormCalibraturaStampante(false))
			{
				formCalibraturaStampante.ShowDialog(this);
			}
		}

		/// <summary>
		/// Puts the docked layout back through LayoutCalmeRex.RestoreLayout; bound to the Finestra
		/// menu item.
		/// </summary>
		private void reimpostaLayoutFinestraToolStripMenuItem_Click(object sender, EventArgs e)
		{
			layoutCalmeRex1.RestoreLayout();
		}
		#endregion

		#region Generated Member Functions

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Disposes the designer components only on explicit disposal, not from a finalizer,
			// then lets the base form release its own resources.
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
		/// Builds the menu hierarchy and wires every handler. Edit, Inserisci, Azioni, Strumenti,
		/// Visualizza and Proprieta start disabled until AbilitaMenu enables them; save, export and
		/// print items also start disabled and are recalculated by menuFile_DropDownOpening.
		/// "Grossa" starts checked, matching the fallback of GetDimensioneGriglia. The captions set
		/// here are replaced by LeggiLingua.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            System.Windows.Forms.ToolStripProfessionalRenderer toolStripProfessionalRenderer1 = new System.Windows.Forms.ToolStripProfessionalRenderer();
            this.mainMenu = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNuovo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNuovoProgetto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileNuovoDisegno = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileNuovoDiagramma = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileNuovoSimbolo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileApri = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileApriProgetto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileApriSimbolo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileImportanelprogetto = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileSalvaprogetto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSalvadisegno = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSalvadisegnoConNome = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSalvasimbolo = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSalvasimboloconnome = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileChiudiprogetto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileChiudieditorsimboli = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileChiudidisegno = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileImportadxf = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileEsportadxf = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileEsportatiff = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileImpostazionidistampa = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileAnteprimastampa = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileStampa = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFilePreferenze = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuFileEsci = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEdit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditAnnulla = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditRipristina = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditTaglia = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopia = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCopiaattributi = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditIncolla = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditIncollaConattributi = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditIncollaCondelta = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditCancella = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditMarcacomeprincipale = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuEditSelezionalayer = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditSelezionatutto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInserisci = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInserisciComponente = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInserisciDiagramma = new System.Windows.Forms.ToolStripMenuItem();
            this.menuInserisciPartlist = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioni = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniMuovi = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniMuoviAvanti = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniMuoviIndietro = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniMuoviPrimopiano = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniMuoviSfondo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAzioniRiflettiverticale = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniRiflettiorizzontale = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniRuota = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniRuota90Orario = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniRuota90Antiorario = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniRuota180 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAzioniAllinea = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniAllineaOrizzontale = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniAllineaOrizzontaleAlto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniAllineaOrizzontaleCentro = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniAllineaOrizzontaleBasso = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniAllineaVerticale = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniAllineaVerticaleSinistra = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniAllineaVerticaleCentro = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniAllineaVerticaleDestra = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAzioniRaggruppa = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAzioniSepara = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator13 = new System.Windows.Forms.ToolStripSeparator();
            this.menuAzioniSpostasulayer = new System.Windows.Forms.ToolStripComboBox();
            this.menuStrumenti = new System.Windows.Forms.ToolStripMenuItem();
            this.menuStrumentiControlla = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator12 = new System.Windows.Forms.ToolStripSeparator();
            this.menuStrumentiPulisci = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizza = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaGriglia = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaDimensionegriglia = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaDimensionegrigliaFine = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaDimensionegrigliaMedia = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaDimensionegrigliaGrossa = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVisualizzaDimensionegrigliaPersonalizza = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVisualizzaCartiglio = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaSquadratura = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.menuVisualizzaZoomin = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaZoomout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaZoomfinestra = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaZoomestensioni = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaZoomsquadratura = new System.Windows.Forms.ToolStripMenuItem();
            this.menuVisualizzaZoom11 = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProprieta = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProprietaProgetto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuProprietaDisegno = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFinestra = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFinestraReimpostaLayout = new System.Windows.Forms.ToolStripMenuItem();
            this.menuAiuto = new System.Windows.Forms.ToolStripMenuItem();
            this.menuEditIncollaSenzaattributi = new System.Windows.Forms.ToolStripMenuItem();
            this.ilIconeApplicazione = new System.Windows.Forms.ImageList(this.components);
            this.metaDraw1 = new BTIS.MetaDraw.MetaDraw();
            this.layoutCalmeRex1 = new CalmeRex.Layouts.LayoutCalmeRex();
            this.mainMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.metaDraw1)).BeginInit();
            this.SuspendLayout();
            // 
            // mainMenu
            // 
            this.mainMenu.BackColor = System.Drawing.SystemColors.Control;
            this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuEdit,
            this.menuInserisci,
            this.menuAzioni,
            this.menuStrumenti,
            this.menuVisualizza,
            this.menuProprieta,
            this.menuFinestra,
            this.menuAiuto});
            this.mainMenu.Location = new System.Drawing.Point(0, 0);
            this.mainMenu.Name = "mainMenu";
            this.mainMenu.Size = new System.Drawing.Size(868, 24);
            this.mainMenu.TabIndex = 0;
            this.mainMenu.Text = "menuStrip1";
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNuovo,
            this.menuFileApri,
            this.toolStripMenuItem1,
            this.menuFileImportanelprogetto,
            this.toolStripSeparator8,
            this.menuFileSalvaprogetto,
            this.menuFileSalvadisegno,
            this.menuFileSalvadisegnoConNome,
            this.menuFileSalvasimbolo,
            this.menuFileSalvasimboloconnome,
            this.toolStripMenuItem2,
            this.menuFileChiudiprogetto,
            this.menuFileChiudieditorsimboli,
            this.menuFileChiudidisegno,
            this.toolStripSeparator1,
            this.menuFileImportadxf,
            this.toolStripSeparator4,
            this.menuFileEsportadxf,
            this.menuFileEsportatiff,
            this.toolStripSeparator5,
            this.menuFileImpostazionidistampa,
            this.menuFileAnteprimastampa,
            this.menuFileStampa,
            this.toolStripMenuItem5,
            this.menuFilePreferenze,
            this.toolStripSeparator3,
            this.menuFileEsci});
            this.menuFile.Name = "menuFile";
            this.menuFile.Size = new System.Drawing.Size(37, 20);
            this.menuFile.Text = "File";
            this.menuFile.DropDownOpening += new System.EventHandler(this.menuFile_DropDownOpening);
            // 
            // menuFileNuovo
            // 
            this.menuFileNuovo.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileNuovoProgetto,
            this.toolStripSeparator7,
            this.menuFileNuovoDisegno,
            this.menuFileNuovoDiagramma,
            this.toolStripSeparator2,
            this.menuFileNuovoSimbolo});
            this.menuFileNuovo.Name = "menuFileNuovo";
            this.menuFileNuovo.Size = new System.Drawing.Size(216, 22);
            this.menuFileNuovo.Text = "Nuovo";
            // 
            // menuFileNuovoProgetto
            // 
            this.menuFileNuovoProgetto.Name = "menuFileNuovoProgetto";
            this.menuFileNuovoProgetto.Size = new System.Drawing.Size(136, 22);
            this.menuFileNuovoProgetto.Text = "Progetto";
            this.menuFileNuovoProgetto.Click += new System.EventHandler(this.menuFileNuovoProgetto_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(133, 6);
            // 
            // menuFileNuovoDisegno
            // 
            this.menuFileNuovoDisegno.Name = "menuFileNuovoDisegno";
            this.menuFileNuovoDisegno.Size = new System.Drawing.Size(136, 22);
            this.menuFileNuovoDisegno.Text = "Disegno";
            this.menuFileNuovoDisegno.Click += new System.EventHandler(this.menuFileNuovoDisegno_Click);
            // 
            // menuFileNuovoDiagramma
            // 
            this.menuFileNuovoDiagramma.Name = "menuFileNuovoDiagramma";
            this.menuFileNuovoDiagramma.Size = new System.Drawing.Size(136, 22);
            this.menuFileNuovoDiagramma.Text = "Diagramma";
            this.menuFileNuovoDiagramma.Click += new System.EventHandler(this.menuFileNuovoDiagramma_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(133, 6);
            // 
            // menuFileNuovoSimbolo
            // 
            this.menuFileNuovoSimbolo.Name = "menuFileNuovoSimbolo";
            this.menuFileNuovoSimbolo.Size = new System.Drawing.Size(136, 22);
            this.menuFileNuovoSimbolo.Text = "Simbolo";
            this.menuFileNuovoSimbolo.Click += new System.EventHandler(this.menuFileNuovoSimbolo_Click);
            // 
            // menuFileApri
            // 
            this.menuFileApri.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFileApriProgetto,
            this.toolStripMenuItem10,
            this.menuFileApriSimbolo});
            this.menuFileApri.Name = "menuFileApri";
            this.menuFileApri.Size = new System.Drawing.Size(216, 22);
            this.menuFileApri.Text = "Apri";
            // 
            // menuFileApriProgetto
            // 
            this.menuFileApriProgetto.Name = "menuFileApriProgetto";
            this.menuFileApriProgetto.Size = new System.Drawing.Size(129, 22);
            this.menuFileApriProgetto.Text = "Progetto...";
            this.menuFileApriProgetto.Click += new System.EventHandler(this.menuFileApriProgetto_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(126, 6);
            // 
            // menuFileApriSimbolo
            // 
            this.menuFileApriSimbolo.Name = "menuFileApriSimbolo";
            this.menuFileApriSimbolo.Size = new System.Drawing.Size(129, 22);
            this.menuFileApriSimbolo.Text = "Simbolo...";
            this.menuFileApriSimbolo.Click += new System.EventHandler(this.menuFileApriSimbolo_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(213, 6);
            // 
            // menuFileImportanelprogetto
            // 
            this.menuFileImportanelprogetto.Name = "menuFileImportanelprogetto";
            this.menuFileImportanelprogetto.Size = new System.Drawing.Size(216, 22);
            this.menuFileImportanelprogetto.Text = "Importa nel Progetto...";
            this.menuFileImportanelprogetto.Click += new System.EventHandler(this.menuFileImportanelprogetto_Click);
            // 
            // toolStripSeparator8
            // 
            this.toolStripSeparator8.Name = "toolStripSeparator8";
            this.toolStripSeparator8.Size = new System.Drawing.Size(213, 6);
            // 
            // menuFileSalvaprogetto
            // 
            this.menuFileSalvaprogetto.Enabled = false;
            this.menuFileSalvaprogetto.Name = "menuFileSalvaprogetto";
            this.menuFileSalvaprogetto.Size = new System.Drawing.Size(216, 22);
            this.menuFileSalvaprogetto.Text = "Salva Progetto";
            this.menuFileSalvaprogetto.Click += new System.EventHandler(this.menuFileSalvaprogetto_Click);
            // 
            // menuFileSalvadisegno
            // 
            this.menuFileSalvadisegno.Enabled = false;
            this.menuFileSalvadisegno.Name = "menuFileSalvadisegno";
            this.menuFileSalvadisegno.Size = new System.Drawing.Size(216, 22);
            this.menuFileSalvadisegno.Text = "Salva Disegno";
            this.menuFileSalvadisegno.Click += new System.EventHandler(this.menuFileSalvadisegno_Click);
            // 
            // menuFileSalvadisegnoConNome
            // 
            this.menuFileSalvadisegnoConNome.Enabled = false;
            this.menuFileSalvadisegnoConNome.Name = "menuFileSalvadisegnoConNome";
            this.menuFileSalvadisegnoConNome.Size = new System.Drawing.Size(216, 22);
            this.menuFileSalvadisegnoConNome.Text = "Salva Disegno con nome...";
            this.menuFileSalvadisegnoConNome.Click += new System.EventHandler(this.menuFileSalvadisegnoConNome_Click);
            // 
            // menuFileSalvasimbolo
            // 
            this.menuFileSalvasimbolo.Enabled = false;
            this.menuFileSalvasimbolo.Name = "menuFileSalvasimbolo";
            this.menuFileSalvasimbolo.Size = new System.Drawing.Size(216, 22);
            this.menuFileSalvasimbolo.Text = "Salva Simbolo";
            this.menuFileSalvasimbolo.Click += new System.EventHandler(this.menuFileSalvasimbolo_Click);
            // 
            // menuFileSalvasimboloconnome
            // 
            this.menuFileSalvasimboloconnome.Enabled = false;
            this.menuFileSalvasimboloconnome.Name = "menuFileSalvasimboloconnome";
            this.menuFileSalvasimboloconnome.Size = new System.Drawing.Size(216, 22);
            this.menuFileSalvasimboloconnome.Text = "Salva Simbolo con Nome...";
            this.menuFileSalvasimboloconnome.Click += new System.EventHandler(this.menuFileSalvasimboloconnome_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(213, 6);
            // 
            // menuFileChiudiprogetto
            // 
            this.menuFileChiudiprogetto.Name = "menuFileChiudiprogetto";
            this.menuFileChiudiprogetto.Size = new System.Drawing.Size(216, 22);
            this.menuFileChiudiprogetto.Text = "Chiudi Progetto";
            this.menuFileChiudiprogetto.Click += new System.EventHandler(this.menuFileChiudiprogetto_Click);
            // 
            // menuFileChiudieditorsimboli
            // 
            this.menuFileChiudieditorsimboli.Name = "menuFileChiudieditorsimboli";
            this.menuFileChiudieditorsimboli.Size = new System.Drawing.Size(216, 22);
            this.menuFileChiudieditorsimboli.Text = "Chiudi Editor Simboli";
            this.menuFileChiudieditorsimboli.Click += new System.EventHandler(this.menuFileChiudieditorsimboli_Click);
            // 
            // menuFileChiudidisegno
            // 
            this.menuFileChiudidisegno.Name = "menuFileChiudidisegno";
            this.menuFileChiudidisegno.Size = new System.Drawing.Size(216, 22);
            this.menuFileChiudidisegno.Text = "Chiudi Disegno";
            this.menuFileChiudidisegno.Click += new System.EventHandler(this.menuFileChiudidisegno_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(213, 6);
            // 
            // menuFileImportadxf
            // 
            this.menuFileImportadxf.Name = "menuFileImportadxf";
            this.menuFileImportadxf.Size = new System.Drawing.Size(216, 22);
            this.menuFileImportadxf.Text = "Importa DXF...";
            this.menuFileImportadxf.Click += new System.EventHandler(this.menuFileImportadxf_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(213, 6);
            // 
            // menuFileEsportadxf
            // 
            this.menuFileEsportadxf.Enabled = false;
            this.menuFileEsportadxf.Name = "menuFileEsportadxf";
            this.menuFileEsportadxf.Size = new System.Drawing.Size(216, 22);
            this.menuFileEsportadxf.Text = "Esporta DXF...";
            this.menuFileEsportadxf.Click += new System.EventHandler(this.menuFileEsportadxf_Click);
            // 
            // menuFileEsportatiff
            // 
            this.menuFileEsportatiff.Enabled = false;
            this.menuFileEsportatiff.Name = "menuFileEsportatiff";
            this.menuFileEsportatiff.Size = new System.Drawing.Size(216, 22);
            this.menuFileEsportatiff.Text = "Esporta TIFF...";
            this.menuFileEsportatiff.Click += new System.EventHandler(this.menuFileEsportatiff_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(213, 6);
            // 
            // menuFileImpostazionidistampa
            // 
            this.menuFileImpostazionidistampa.Enabled = false;
            this.menuFileImpostazionidistampa.Name = "menuFileImpostazionidistampa";
            this.menuFileImpostazionidistampa.Size = new System.Drawing.Size(216, 22);
            this.menuFileImpostazionidistampa.Text = "Impostazioni di Stampa...";
            this.menuFileImpostazionidistampa.Click += new System.EventHandler(this.menuFileImpostazionidistampa_Click);
            // 
            // menuFileAnteprimastampa
            // 
            this.menuFileAnteprimastampa.Enabled = false;
            this.menuFileAnteprimastampa.Name = "menuFileAnteprimastampa";
            this.menuFileAnteprimastampa.Size = new System.Drawing.Size(216, 22);
            this.menuFileAnteprimastampa.Text = "Anteprima di Stampa...";
            this.menuFileAnteprimastampa.Click += new System.EventHandler(this.menuFileAnteprimastampa_Click);
            // 
            // menuFileStampa
            // 
            this.menuFileStampa.Enabled = false;
            this.menuFileStampa.Name = "menuFileStampa";
            this.menuFileStampa.Size = new System.Drawing.Size(216, 22);
            this.menuFileStampa.Text = "Stampa...";
            this.menuFileStampa.Click += new System.EventHandler(this.menuFileStampa_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            this.toolStripMenuItem5.Size = new System.Drawing.Size(213, 6);
            // 
            // menuFilePreferenze
            // 
            this.menuFilePreferenze.Name = "menuFilePreferenze";
            this.menuFilePreferenze.Size = new System.Drawing.Size(216, 22);
            this.menuFilePreferenze.Text = "Preferenze...";
            this.menuFilePreferenze.Click += new System.EventHandler(this.menuFilePreferenze_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(213, 6);
            // 
            // menuFileEsci
            // 
            this.menuFileEsci.Name = "menuFileEsci";
            this.menuFileEsci.Size = new System.Drawing.Size(216, 22);
            this.menuFileEsci.Text = "Esci";
            this.menuFileEsci.Click += new System.EventHandler(this.menuFileEsci_Click);
            // 
            // menuEdit
            // 
            this.menuEdit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditAnnulla,
            this.menuEditRipristina,
            this.toolStripMenuItem3,
            this.menuEditTaglia,
            this.menuEditCopia,
            this.menuEditCopiaattributi,
            this.menuEditIncolla,
            this.menuEditCancella,
            this.toolStripSeparator9,
            this.menuEditMarcacomeprincipale,
            this.toolStripMenuItem4,
            this.menuEditSelezionalayer,
            this.menuEditSelezionatutto});
            this.menuEdit.Enabled = false;
            this.menuEdit.Name = "menuEdit";
            this.menuEdit.Size = new System.Drawing.Size(66, 20);
            this.menuEdit.Text = "Modifica";
            this.menuEdit.DropDownOpening += new System.EventHandler(this.menuEdit_DropDownOpening);
            // 
            // menuEditAnnulla
            // 
            this.menuEditAnnulla.Name = "menuEditAnnulla";
            this.menuEditAnnulla.ShortcutKeyDisplayString = "(Ctrl + Z)";
            this.menuEditAnnulla.Size = new System.Drawing.Size(242, 22);
            this.menuEditAnnulla.Text = "Annulla";
            this.menuEditAnnulla.Click += new System.EventHandler(this.menuEditAnnulla_Click);
            // 
            // menuEditRipristina
            // 
            this.menuEditRipristina.Name = "menuEditRipristina";
            this.menuEditRipristina.ShortcutKeyDisplayString = "(Ctrl + Y)";
            this.menuEditRipristina.Size = new System.Drawing.Size(242, 22);
            this.menuEditRipristina.Text = "Ripristina";
            this.menuEditRipristina.Click += new System.EventHandler(this.menuEditRipristina_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(239, 6);
            // 
            // menuEditTaglia
            // 
            this.menuEditTaglia.Name = "menuEditTaglia";
            this.menuEditTaglia.ShortcutKeyDisplayString = "(Ctrl + X)";
            this.menuEditTaglia.Size = new System.Drawing.Size(242, 22);
            this.menuEditTaglia.Text = "Taglia";
            this.menuEditTaglia.Click += new System.EventHandler(this.menuEditTaglia_Click);
            // 
            // menuEditCopia
            // 
            this.menuEditCopia.Name = "menuEditCopia";
            this.menuEditCopia.ShortcutKeyDisplayString = "(Ctrl + C)";
            this.menuEditCopia.Size = new System.Drawing.Size(242, 22);
            this.menuEditCopia.Text = "Copia";
            this.menuEditCopia.Click += new System.EventHandler(this.menuEditCopia_Click);
            // 
            // menuEditCopiaattributi
            // 
            this.menuEditCopiaattributi.Name = "menuEditCopiaattributi";
            this.menuEditCopiaattributi.Size = new System.Drawing.Size(242, 22);
            this.menuEditCopiaattributi.Text = "Copia Attributi";
            this.menuEditCopiaattributi.Click += new System.EventHandler(this.menuEditCopiaattributi_Click);
            // 
            // menuEditIncolla
            // 
            this.menuEditIncolla.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuEditIncollaConattributi,
            this.menuEditIncollaSenzaattributi,
            this.menuEditIncollaCondelta});
            this.menuEditIncolla.Name = "menuEditIncolla";
            this.menuEditIncolla.ShortcutKeyDisplayString = "";
            this.menuEditIncolla.Size = new System.Drawing.Size(242, 22);
            this.menuEditIncolla.Text = "Incolla";
            this.menuEditIncolla.Click += new System.EventHandler(this.menuEditIncolla_Click);
            // 
            // menuEditIncollaConattributi
            // 
            this.menuEditIncollaConattributi.Name = "menuEditIncollaConattributi";
            this.menuEditIncollaConattributi.ShortcutKeyDisplayString = "(Ctrl + V)";
            this.menuEditIncollaConattributi.Size = new System.Drawing.Size(234, 22);
            this.menuEditIncollaConattributi.Text = "Incolla con Attributi";
            this.menuEditIncollaConattributi.Click += new System.EventHandler(this.menuEditIncollaspecialeConattributi_Click);
            // 
            // menuEditIncollaCondelta
            // 
            this.menuEditIncollaCondelta.Name = "menuEditIncollaCondelta";
            this.menuEditIncollaCondelta.Size = new System.Drawing.Size(234, 22);
            this.menuEditIncollaCondelta.Text = "Incolla con Delta";
            this.menuEditIncollaCondelta.Click += new System.EventHandler(this.menuEditIncollaspecialeCondelta_Click);
            // 
            // menuEditCancella
            // 
            this.menuEditCancella.Name = "menuEditCancella";
            this.menuEditCancella.ShortcutKeyDisplayString = "(Canc)";
            this.menuEditCancella.Size = new System.Drawing.Size(242, 22);
            this.menuEditCancella.Text = "Cancella";
            this.menuEditCancella.Click += new System.EventHandler(this.menuEditCancella_Click);
            // 
            // toolStripSeparator9
            // 
            this.toolStripSeparator9.Name = "toolStripSeparator9";
            this.toolStripSeparator9.Size = new System.Drawing.Size(239, 6);
            // 
            // menuEditMarcacomeprincipale
            // 
            this.menuEditMarcacomeprincipale.Name = "menuEditMarcacomeprincipale";
            this.menuEditMarcacomeprincipale.Size = new System.Drawing.Size(242, 22);
            this.menuEditMarcacomeprincipale.Text = "Marca come HotSpot principale";
            this.menuEditMarcacomeprincipale.Click += new System.EventHandler(this.menuEditMarcacomeprincipale_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(239, 6);
            // 
            // menuEditSelezionalayer
            // 
            this.menuEditSelezionalayer.Name = "menuEditSelezionalayer";
            this.menuEditSelezionalayer.Size = new System.Drawing.Size(242, 22);
            this.menuEditSelezionalayer.Text = "Seleziona Layer";
            this.menuEditSelezionalayer.Click += new System.EventHandler(this.menuEditSelezionalayer_Click);
            // 
            // menuEditSelezionatutto
            // 
            this.menuEditSelezionatutto.Name = "menuEditSelezionatutto";
            this.menuEditSelezionatutto.Size = new System.Drawing.Size(242, 22);
            this.menuEditSelezionatutto.Text = "Seleziona tutto";
            this.menuEditSelezionatutto.Click += new System.EventHandler(this.menuEditSelezionatutto_Click);
            // 
            // menuInserisci
            // 
            this.menuInserisci.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuInserisciComponente,
            this.menuInserisciDiagramma,
            this.menuInserisciPartlist});
            this.menuInserisci.Enabled = false;
            this.menuInserisci.Name = "menuInserisci";
            this.menuInserisci.Size = new System.Drawing.Size(61, 20);
            this.menuInserisci.Text = "Inserisci";
            this.menuInserisci.DropDownOpening += new System.EventHandler(this.menuInserisci_DropDownOpening);
            // 
            // menuInserisciComponente
            // 
            this.menuInserisciComponente.Enabled = false;
            this.menuInserisciComponente.Name = "menuInserisciComponente";
            this.menuInserisciComponente.Size = new System.Drawing.Size(144, 22);
            this.menuInserisciComponente.Text = "Componente";
            this.menuInserisciComponente.Click += new System.EventHandler(this.menuInserisciComponente_Click);
            // 
            // menuInserisciDiagramma
            // 
            this.menuInserisciDiagramma.Enabled = false;
            this.menuInserisciDiagramma.Name = "menuInserisciDiagramma";
            this.menuInserisciDiagramma.Size = new System.Drawing.Size(144, 22);
            this.menuInserisciDiagramma.Text = "Diagramma";
            // 
            // menuInserisciPartlist
            // 
            this.menuInserisciPartlist.Enabled = false;
            this.menuInserisciPartlist.Name = "menuInserisciPartlist";
            this.menuInserisciPartlist.Size = new System.Drawing.Size(144, 22);
            this.menuInserisciPartlist.Text = "Part List";
            this.menuInserisciPartlist.Click += new System.EventHandler(this.menuInserisciPartlist_Click);
            // 
            // menuAzioni
            // 
            this.menuAzioni.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAzioniMuovi,
            this.toolStripMenuItem7,
            this.menuAzioniRiflettiverticale,
            this.menuAzioniRiflettiorizzontale,
            this.menuAzioniRuota,
            this.toolStripMenuItem8,
            this.menuAzioniAllinea,
            this.toolStripMenuItem6,
            this.menuAzioniRaggruppa,
            this.menuAzioniSepara,
            this.toolStripSeparator13,
            this.menuAzioniSpostasulayer});
            this.menuAzioni.Enabled = false;
            this.menuAzioni.Name = "menuAzioni";
            this.menuAzioni.Size = new System.Drawing.Size(52, 20);
            this.menuAzioni.Text = "Azioni";
            this.menuAzioni.DropDownOpening += new System.EventHandler(this.menuAzioni_DropDownOpening);
            // 
            // menuAzioniMuovi
            // 
            this.menuAzioniMuovi.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAzioniMuoviAvanti,
            this.menuAzioniMuoviIndietro,
            this.menuAzioniMuoviPrimopiano,
            this.menuAzioniMuoviSfondo});
            this.menuAzioniMuovi.Enabled = false;
            this.menuAzioniMuovi.Name = "menuAzioniMuovi";
            this.menuAzioniMuovi.Size = new System.Drawing.Size(198, 22);
            this.menuAzioniMuovi.Text = "Muovi";
            // 
            // menuAzioniMuoviAvanti
            // 
            this.menuAzioniMuoviAvanti.Name = "menuAzioniMuoviAvanti";
            this.menuAzioniMuoviAvanti.Size = new System.Drawing.Size(139, 22);
            this.menuAzioniMuoviAvanti.Text = "Avanti";
            this.menuAzioniMuoviAvanti.Click += new System.EventHandler(this.menuAzioniMuoviAvanti_Click);
            // 
            // menuAzioniMuoviIndietro
            // 
            this.menuAzioniMuoviIndietro.Name = "menuAzioniMuoviIndietro";
            this.menuAzioniMuoviIndietro.Size = new System.Drawing.Size(139, 22);
            this.menuAzioniMuoviIndietro.Text = "Indietro";
            this.menuAzioniMuoviIndietro.Click += new System.EventHandler(this.menuAzioniMuoviIndietro_Click);
            // 
            // menuAzioniMuoviPrimopiano
            // 
            this.menuAzioniMuoviPrimopiano.Name = "menuAzioniMuoviPrimopiano";
            this.menuAzioniMuoviPrimopiano.Size = new System.Drawing.Size(139, 22);
            this.menuAzioniMuoviPrimopiano.Text = "Primo Piano";
            this.menuAzioniMuoviPrimopiano.Click += new System.EventHandler(this.menuAzioniMuoviPrimopiano_Click);
            // 
            // menuAzioniMuoviSfondo
            // 
            this.menuAzioniMuoviSfondo.Name = "menuAzioniMuoviSfondo";
            this.menuAzioniMuoviSfondo.Size = new System.Drawing.Size(139, 22);
            this.menuAzioniMuoviSfondo.Text = "Sfondo";
            this.menuAzioniMuoviSfondo.Click += new System.EventHandler(this.menuAzioniMuoviSfondo_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            this.toolStripMenuItem7.Size = new System.Drawing.Size(195, 6);
            // 
            // menuAzioniRiflettiverticale
            // 
            this.menuAzioniRiflettiverticale.Name = "menuAzioniRiflettiverticale";
            this.menuAzioniRiflettiverticale.Size = new System.Drawing.Size(198, 22);
            this.menuAzioniRiflettiverticale.Text = "Rifletti Verticalmente";
            this.menuAzioniRiflettiverticale.Click += new System.EventHandler(this.menuAzioniRiflettiVerticale_Click);
            // 
            // menuAzioniRiflettiorizzontale
            // 
            this.menuAzioniRiflettiorizzontale.Name = "menuAzioniRiflettiorizzontale";
            this.menuAzioniRiflettiorizzontale.Size = new System.Drawing.Size(198, 22);
            this.menuAzioniRiflettiorizzontale.Text = "Rifletti Orizzontalmente";
            this.menuAzioniRiflettiorizzontale.Click += new System.EventHandler(this.menuAzioniRiflettiOrizzontale_Click);
            // 
            // menuAzioniRuota
            // 
            this.menuAzioniRuota.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAzioniRuota90Orario,
            this.menuAzioniRuota90Antiorario,
            this.menuAzioniRuota180});
            this.menuAzioniRuota.Name = "menuAzioniRuota";
            this.menuAzioniRuota.Size = new System.Drawing.Size(198, 22);
            this.menuAzioniRuota.Text = "Ruota";
            // 
            // menuAzioniRuota90Orario
            // 
            this.menuAzioniRuota90Orario.Name = "menuAzioniRuota90Orario";
            this.menuAzioniRuota90Orario.Size = new System.Drawing.Size(147, 22);
            this.menuAzioniRuota90Orario.Text = "90° Orario";
            this.menuAzioniRuota90Orario.Click += new System.EventHandler(this.menuAzioniRuota90Orario_Click);
            // 
            // menuAzioniRuota90Antiorario
            // 
            this.menuAzioniRuota90Antiorario.Name = "menuAzioniRuota90Antiorario";
            this.menuAzioniRuota90Antiorario.Size = new System.Drawing.Size(147, 22);
            this.menuAzioniRuota90Antiorario.Text = "90° Antiorario";
            this.menuAzioniRuota90Antiorario.Click += new System.EventHandler(this.menuAzioniRuota90Antiorario_Click);
            // 
            // menuAzioniRuota180
            // 
            this.menuAzioniRuota180.Name = "menuAzioniRuota180";
            this.menuAzioniRuota180.Size = new System.Drawing.Size(147, 22);
            this.menuAzioniRuota180.Text = "180°";
            this.menuAzioniRuota180.Click += new System.EventHandler(this.menuAzioniRuota180_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(195, 6);
            // 
            // menuAzioniAllinea
            // 
            this.menuAzioniAllinea.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAzioniAllineaOrizzontale,
            this.menuAzioniAllineaVerticale});
            this.menuAzioniAllinea.Name = "menuAzioniAllinea";
            this.menuAzioniAllinea.Size = new System.Drawing.Size(198, 22);
            this.menuAzioniAllinea.Text = "Allinea";
            // 
            // menuAzioniAllineaOrizzontale
            // 
            this.menuAzioniAllineaOrizzontale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAzioniAllineaOrizzontaleAlto,
            this.menuAzioniAllineaOrizzontaleCentro,
            this.menuAzioniAllineaOrizzontaleBasso});
            this.menuAzioniAllineaOrizzontale.Name = "menuAzioniAllineaOrizzontale";
            this.menuAzioniAllineaOrizzontale.Size = new System.Drawing.Size(133, 22);
            this.menuAzioniAllineaOrizzontale.Text = "Orizzontale";
            // 
            // menuAzioniAllineaOrizzontaleAlto
            // 
            this.menuAzioniAllineaOrizzontaleAlto.Name = "menuAzioniAllineaOrizzontaleAlto";
            this.menuAzioniAllineaOrizzontaleAlto.Size = new System.Drawing.Size(110, 22);
            this.menuAzioniAllineaOrizzontaleAlto.Text = "Alto";
            this.menuAzioniAllineaOrizzontaleAlto.Click += new System.EventHandler(this.menuAzioniAllineaOrizzontaleAlto_Click);
            // 
            // menuAzioniAllineaOrizzontaleCentro
            // 
            this.menuAzioniAllineaOrizzontaleCentro.Name = "menuAzioniAllineaOrizzontaleCentro";
            this.menuAzioniAllineaOrizzontaleCentro.Size = new System.Drawing.Size(110, 22);
            this.menuAzioniAllineaOrizzontaleCentro.Text = "Centro";
            this.menuAzioniAllineaOrizzontaleCentro.Click += new System.EventHandler(this.menuAzioniAllineaOrizzontaleCentro_Click);
            // 
            // menuAzioniAllineaOrizzontaleBasso
            // 
            this.menuAzioniAllineaOrizzontaleBasso.Name = "menuAzioniAllineaOrizzontaleBasso";
            this.menuAzioniAllineaOrizzontaleBasso.Size = new System.Drawing.Size(110, 22);
            this.menuAzioniAllineaOrizzontaleBasso.Text = "Basso";
            this.menuAzioniAllineaOrizzontaleBasso.Click += new System.EventHandler(this.menuAzioniAllineaOrizzontaleBasso_Click);
            // 
            // menuAzioniAllineaVerticale
            // 
            this.menuAzioniAllineaVerticale.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAzioniAllineaVerticaleSinistra,
            this.menuAzioniAllineaVerticaleCentro,
            this.menuAzioniAllineaVerticaleDestra});
            this.menuAzioniAllineaVerticale.Name = "menuAzioniAllineaVerticale";
            this.menuAzioniAllineaVerticale.Size = new System.Drawing.Size(133, 22);
            this.menuAzioniAllineaVerticale.Text = "Verticale";
            // 
            // menuAzioniAllineaVerticaleSinistra
            // 
            this.menuAzioniAllineaVerticaleSinistra.Name = "menuAzioniAllineaVerticaleSinistra";
            this.menuAzioniAllineaVerticaleSinistra.Size = new System.Drawing.Size(112, 22);
            this.menuAzioniAllineaVerticaleSinistra.Text = "Sinistra";
            this.menuAzioniAllineaVerticaleSinistra.Click += new System.EventHandler(this.menuAzioniAllineaVerticaleSinistra_Click);
            // 
            // menuAzioniAllineaVerticaleCentro
            // 
            this.menuAzioniAllineaVerticaleCentro.Name = "menuAzioniAllineaVerticaleCentro";
            this.menuAzioniAllineaVerticaleCentro.Size = new System.Drawing.Size(112, 22);
            this.menuAzioniAllineaVerticaleCentro.Text = "Centro";
            this.menuAzioniAllineaVerticaleCentro.Click += new System.EventHandler(this.menuAzioniAllineaVerticaleCentro_Click);
            // 
            // menuAzioniAllineaVerticaleDestra
            // 
            this.menuAzioniAllineaVerticaleDestra.Name = "menuAzioniAllineaVerticaleDestra";
            this.menuAzioniAllineaVerticaleDestra.Size = new System.Drawing.Size(112, 22);
            this.menuAzioniAllineaVerticaleDestra.Text = "Destra";
            this.menuAzioniAllineaVerticaleDestra.Click += new System.EventHandler(this.menuAzioniAllineaVerticaleDestra_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            this.toolStripMenuItem6.Size = new System.Drawing.Size(195, 6);
            // 
            // menuAzioniRaggruppa
            // 
            this.menuAzioniRaggruppa.Name = "menuAzioniRaggruppa";
            this.menuAzioniRaggruppa.Size = new System.Drawing.Size(198, 22);
            this.menuAzioniRaggruppa.Text = "Raggruppa";
            this.menuAzioniRaggruppa.Click += new System.EventHandler(this.menuAzioniRaggruppa_Click);
            // 
            // menuAzioniSepara
            // 
            this.menuAzioniSepara.Name = "menuAzioniSepara";
            this.menuAzioniSepara.Size = new System.Drawing.Size(198, 22);
            this.menuAzioniSepara.Text = "Separa";
            this.menuAzioniSepara.Click += new System.EventHandler(this.menuAzioniSepara_Click);
            // 
            // toolStripSeparator13
            // 
            this.toolStripSeparator13.Name = "toolStripSeparator13";
            this.toolStripSeparator13.Size = new System.Drawing.Size(195, 6);
            // 
            // menuAzioniSpostasulayer
            // 
            this.menuAzioniSpostasulayer.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.menuAzioniSpostasulayer.Name = "menuAzioniSpostasulayer";
            this.menuAzioniSpostasulayer.Size = new System.Drawing.Size(121, 23);
            this.menuAzioniSpostasulayer.SelectedIndexChanged += new System.EventHandler(this.menuAzioniSpostasulayer_SelectedIndexChanged);
            // 
            // menuStrumenti
            // 
            this.menuStrumenti.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuStrumentiControlla,
            this.toolStripSeparator12,
            this.menuStrumentiPulisci});
            this.menuStrumenti.Enabled = false;
            this.menuStrumenti.Name = "menuStrumenti";
            this.menuStrumenti.Size = new System.Drawing.Size(71, 20);
            this.menuStrumenti.Text = "Strumenti";
            this.menuStrumenti.DropDownOpening += new System.EventHandler(this.menuStrumenti_DropDownOpening);
            // 
            // menuStrumentiControlla
            // 
            this.menuStrumentiControlla.Name = "menuStrumentiControlla";
            this.menuStrumentiControlla.Size = new System.Drawing.Size(168, 22);
            this.menuStrumentiControlla.Text = "Controlla Circuito";
            this.menuStrumentiControlla.Click += new System.EventHandler(this.menuStrumentiControlla_Click);
            // 
            // toolStripSeparator12
            // 
            this.toolStripSeparator12.Name = "toolStripSeparator12";
            this.toolStripSeparator12.Size = new System.Drawing.Size(165, 6);
            // 
            // menuStrumentiPulisci
            // 
            this.menuStrumentiPulisci.Name = "menuStrumentiPulisci";
            this.menuStrumentiPulisci.Size = new System.Drawing.Size(168, 22);
            this.menuStrumentiPulisci.Text = "Pulisci Disegno";
            this.menuStrumentiPulisci.Click += new System.EventHandler(this.menuStrumentiPulisci_Click);
            // 
            // menuVisualizza
            // 
            this.menuVisualizza.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVisualizzaGriglia,
            this.menuVisualizzaDimensionegriglia,
            this.toolStripSeparator6,
            this.menuVisualizzaCartiglio,
            this.menuVisualizzaSquadratura,
            this.toolStripMenuItem9,
            this.menuVisualizzaZoomin,
            this.menuVisualizzaZoomout,
            this.menuVisualizzaZoomfinestra,
            this.menuVisualizzaZoomestensioni,
            this.menuVisualizzaZoomsquadratura,
            this.menuVisualizzaZoom11});
            this.menuVisualizza.Enabled = false;
            this.menuVisualizza.Name = "menuVisualizza";
            this.menuVisualizza.Size = new System.Drawing.Size(69, 20);
            this.menuVisualizza.Text = "Visualizza";
            this.menuVisualizza.DropDownOpening += new System.EventHandler(this.menuVisualizza_DropDownOpening);
            // 
            // menuVisualizzaGriglia
            // 
            this.menuVisualizzaGriglia.Name = "menuVisualizzaGriglia";
            this.menuVisualizzaGriglia.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaGriglia.Text = "Griglia";
            this.menuVisualizzaGriglia.Click += new System.EventHandler(this.menuVisualizzaGriglia_Click);
            // 
            // menuVisualizzaDimensionegriglia
            // 
            this.menuVisualizzaDimensionegriglia.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuVisualizzaDimensionegrigliaFine,
            this.menuVisualizzaDimensionegrigliaMedia,
            this.menuVisualizzaDimensionegrigliaGrossa,
            this.toolStripMenuItem13,
            this.menuVisualizzaDimensionegrigliaPersonalizza});
            this.menuVisualizzaDimensionegriglia.Name = "menuVisualizzaDimensionegriglia";
            this.menuVisualizzaDimensionegriglia.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaDimensionegriglia.Text = "Dimensione Griglia...";
            // 
            // menuVisualizzaDimensionegrigliaFine
            // 
            this.menuVisualizzaDimensionegrigliaFine.Name = "menuVisualizzaDimensionegrigliaFine";
            this.menuVisualizzaDimensionegrigliaFine.Size = new System.Drawing.Size(147, 22);
            this.menuVisualizzaDimensionegrigliaFine.Text = "Fine";
            this.menuVisualizzaDimensionegrigliaFine.Click += new System.EventHandler(this.menuVisualizzaDimensionegrigliaFine_Click);
            // 
            // menuVisualizzaDimensionegrigliaMedia
            // 
            this.menuVisualizzaDimensionegrigliaMedia.Name = "menuVisualizzaDimensionegrigliaMedia";
            this.menuVisualizzaDimensionegrigliaMedia.Size = new System.Drawing.Size(147, 22);
            this.menuVisualizzaDimensionegrigliaMedia.Text = "Media";
            this.menuVisualizzaDimensionegrigliaMedia.Click += new System.EventHandler(this.menuVisualizzaDimensionegrigliaMedia_Click);
            // 
            // menuVisualizzaDimensionegrigliaGrossa
            // 
            this.menuVisualizzaDimensionegrigliaGrossa.Checked = true;
            this.menuVisualizzaDimensionegrigliaGrossa.CheckState = System.Windows.Forms.CheckState.Checked;
            this.menuVisualizzaDimensionegrigliaGrossa.Name = "menuVisualizzaDimensionegrigliaGrossa";
            this.menuVisualizzaDimensionegrigliaGrossa.Size = new System.Drawing.Size(147, 22);
            this.menuVisualizzaDimensionegrigliaGrossa.Text = "Grossa";
            this.menuVisualizzaDimensionegrigliaGrossa.Click += new System.EventHandler(this.menuVisualizzaDimensionegrigliaGrossa_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            this.toolStripMenuItem13.Size = new System.Drawing.Size(144, 6);
            // 
            // menuVisualizzaDimensionegrigliaPersonalizza
            // 
            this.menuVisualizzaDimensionegrigliaPersonalizza.Name = "menuVisualizzaDimensionegrigliaPersonalizza";
            this.menuVisualizzaDimensionegrigliaPersonalizza.Size = new System.Drawing.Size(147, 22);
            this.menuVisualizzaDimensionegrigliaPersonalizza.Text = "Personalizza...";
            this.menuVisualizzaDimensionegrigliaPersonalizza.Click += new System.EventHandler(this.menuVisualizzaDimensionegrigliaPersonalizza_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(180, 6);
            // 
            // menuVisualizzaCartiglio
            // 
            this.menuVisualizzaCartiglio.Name = "menuVisualizzaCartiglio";
            this.menuVisualizzaCartiglio.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaCartiglio.Text = "Cartiglio";
            this.menuVisualizzaCartiglio.Click += new System.EventHandler(this.menuVisualizzaCartiglio_Click);
            // 
            // menuVisualizzaSquadratura
            // 
            this.menuVisualizzaSquadratura.Name = "menuVisualizzaSquadratura";
            this.menuVisualizzaSquadratura.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaSquadratura.Text = "Squadratura";
            this.menuVisualizzaSquadratura.Click += new System.EventHandler(this.menuVisualizzaSquadratura_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(180, 6);
            // 
            // menuVisualizzaZoomin
            // 
            this.menuVisualizzaZoomin.Name = "menuVisualizzaZoomin";
            this.menuVisualizzaZoomin.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaZoomin.Text = "Zoom In";
            this.menuVisualizzaZoomin.Click += new System.EventHandler(this.menuVisualizzaZoomin_Click);
            // 
            // menuVisualizzaZoomout
            // 
            this.menuVisualizzaZoomout.Name = "menuVisualizzaZoomout";
            this.menuVisualizzaZoomout.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaZoomout.Text = "Zoom Out";
            this.menuVisualizzaZoomout.Click += new System.EventHandler(this.menuVisualizzaZoomout_Click);
            // 
            // menuVisualizzaZoomfinestra
            // 
            this.menuVisualizzaZoomfinestra.Name = "menuVisualizzaZoomfinestra";
            this.menuVisualizzaZoomfinestra.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaZoomfinestra.Text = "Zoom Finestra";
            this.menuVisualizzaZoomfinestra.Click += new System.EventHandler(this.menuVisualizzaZoomfinestra_Click);
            // 
            // menuVisualizzaZoomestensioni
            // 
            this.menuVisualizzaZoomestensioni.Name = "menuVisualizzaZoomestensioni";
            this.menuVisualizzaZoomestensioni.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaZoomestensioni.Text = "Zoom Estensioni";
            this.menuVisualizzaZoomestensioni.Click += new System.EventHandler(this.menuVisualizzaZoomestensioni_Click);
            // 
            // menuVisualizzaZoomsquadratura
            // 
            this.menuVisualizzaZoomsquadratura.Name = "menuVisualizzaZoomsquadratura";
            this.menuVisualizzaZoomsquadratura.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaZoomsquadratura.Text = "Zoom Squadratura";
            this.menuVisualizzaZoomsquadratura.Click += new System.EventHandler(this.menuVisualizzaZoomsquadratura_Click);
            // 
            // menuVisualizzaZoom11
            // 
            this.menuVisualizzaZoom11.Name = "menuVisualizzaZoom11";
            this.menuVisualizzaZoom11.Size = new System.Drawing.Size(183, 22);
            this.menuVisualizzaZoom11.Text = "Zoom 1:1";
            this.menuVisualizzaZoom11.Click += new System.EventHandler(this.menuVisualizzaZoom11_Click);
            // 
            // menuProprieta
            // 
            this.menuProprieta.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuProprietaProgetto,
            this.menuProprietaDisegno});
            this.menuProprieta.Enabled = false;
            this.menuProprieta.Name = "menuProprieta";
            this.menuProprieta.Size = new System.Drawing.Size(67, 20);
            this.menuProprieta.Text = "Proprieta";
            this.menuProprieta.DropDownOpening += new System.EventHandler(this.menuProprieta_DropDownOpening);
            // 
            // menuProprietaProgetto
            // 
            this.menuProprietaProgetto.Name = "menuProprietaProgetto";
            this.menuProprietaProgetto.Size = new System.Drawing.Size(199, 22);
            this.menuProprietaProgetto.Text = "Proprietà del Progetto...";
            this.menuProprietaProgetto.Click += new System.EventHandler(this.menuProprietaProgetto_Click);
            // 
            // menuProprietaDisegno
            // 
            this.menuProprietaDisegno.Name = "menuProprietaDisegno";
            this.menuProprietaDisegno.Size = new System.Drawing.Size(199, 22);
            this.menuProprietaDisegno.Text = "Proprietà del Disegno...";
            this.menuProprietaDisegno.Click += new System.EventHandler(this.menuProprietaDisegno_Click);
            // 
            // menuFinestra
            // 
            this.menuFinestra.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFinestraReimpostaLayout});
            this.menuFinestra.Name = "menuFinestra";
            this.menuFinestra.Size = new System.Drawing.Size(60, 20);
            this.menuFinestra.Text = "Finestra";
            // 
            // menuFinestraReimpostaLayout
            // 
            this.menuFinestraReimpostaLayout.Name = "menuFinestraReimpostaLayout";
            this.menuFinestraReimpostaLayout.Size = new System.Drawing.Size(208, 22);
            this.menuFinestraReimpostaLayout.Text = "Reimposta layout finestra";
            this.menuFinestraReimpostaLayout.Click += new System.EventHandler(this.reimpostaLayoutFinestraToolStripMenuItem_Click);
            // 
            // menuAiuto
            // 
            this.menuAiuto.Name = "menuAiuto";
            this.menuAiuto.Size = new System.Drawing.Size(48, 20);
            this.menuAiuto.Text = "Aiuto";
            this.menuAiuto.Click += new System.EventHandler(this.menuAiuto_Click);
            // 
            // menuEditIncollaSenzaattributi
            // 
            this.menuEditIncollaSenzaattributi.Name = "menuEditIncollaSenzaattributi";
            this.menuEditIncollaSenzaattributi.Size = new System.Drawing.Size(230, 22);
            this.menuEditIncollaSenzaattributi.Text = "Incolla senza Attributi";
            this.menuEditIncollaSenzaattributi.Click += new System.EventHandler(this.menuEditIncollaspecialeOggettografico_Click);
            // 
            // ilIconeApplicazione
            // 
            this.ilIconeApplicazione.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilIconeApplicazione.ImageStream")));
            this.ilIconeApplicazione.TransparentColor = System.Drawing.Color.Black;
            this.ilIconeApplicazione.Images.SetKeyName(0, "Annulla.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(1, "Apri.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(2, "Arco.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(3, "Bezier.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(4, "Cancella.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(5, "Cerchio.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(6, "Copia.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(7, "Esci.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(8, "Esporta_DXF.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(9, "Esporta_TIFF.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(10, "Griglia.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(11, "Griglia_Passo.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(12, "Griglia_snap.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(13, "Guida.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(14, "Hot_Spot.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(15, "Imposta_pagina.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(16, "Incolla.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(17, "Info.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(18, "Ingrandisci.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(19, "Linea.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(20, "Link.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(21, "Lucchetto_Aperto.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(22, "Lucchetto_Chiuso.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(23, "Nuovo.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(24, "Pie.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(25, "Poligono.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(26, "Polilinea.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(27, "Proprieta.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(28, "Quadrato.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(29, "Quota.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(30, "Riduci.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(31, "Ripristina.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(32, "Salva.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(33, "Salva_con.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(34, "Selezione.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(35, "Simbolo.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(36, "Simbolo_Archivio.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(37, "Stampa.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(38, "Stampa_Anteprima.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(39, "Taglia.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(40, "Testo.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(41, "Vista.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(42, "Zoom_100.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(43, "Zoom_finestra.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(44, "Zoom_in.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(45, "Zoom_out.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(46, "Zoom_tutto.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(47, "Topleft.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(48, "Top.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(49, "TopRight.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(50, "Right.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(51, "BottomRight.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(52, "Bottom.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(53, "BottomLeft.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(54, "Left.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(55, "8way.bmp");
            this.ilIconeApplicazione.Images.SetKeyName(56, "Zoom_squadratura.bmp");
            // 
            // metaDraw1
            // 
            this.metaDraw1.Location = new System.Drawing.Point(527, 0);
            this.metaDraw1.Name = "metaDraw1";
            this.metaDraw1.Size = new System.Drawing.Size(75, 23);
            this.metaDraw1.TabIndex = 2;
            this.metaDraw1.WarningForUnsupportedOperatingSystem = false;
            // 
            // layoutCalmeRex1
            // 
            this.layoutCalmeRex1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutCalmeRex1.Location = new System.Drawing.Point(0, 24);
            this.layoutCalmeRex1.Name = "layoutCalmeRex1";
            toolStripProfessionalRenderer1.RoundedEdges = true;
            this.layoutCalmeRex1.Renderer = toolStripProfessionalRenderer1;
            this.layoutCalmeRex1.Size = new System.Drawing.Size(868, 504);
            this.layoutCalmeRex1.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(868, 528);
            this.Controls.Add(this.metaDraw1);
            this.Controls.Add(this.layoutCalmeRex1);
            this.Controls.Add(this.mainMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.mainMenu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "EasyScheme";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.MouseEnter += new System.EventHandler(this.MainForm_MouseEnter);
            this.mainMenu.ResumeLayout(false);
            this.mainMenu.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.metaDraw1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		#region Menù File

		/// <summary>
		/// Recomputed on every opening. Example: a project is open and the current drawing is in
		/// the symbol editor; project items and Nuovo Disegno are on, Nuovo Diagramma and Importa
		/// DXF are on, drawing save/export/print items are off, and the symbol close and save items
		/// are on.
		/// </summary>
		private void menuFile_DropDownOpening(object sender, EventArgs e)
		{
			menuFileChiudiprogetto.Enabled = menuFileSalvaprogetto.Enabled = menuFileNuovoDisegno.Enabled = 
				menuFileImportanelprogetto.Enabled = (ProgramHub.ProgettoCorrente != null);

			// These two only need some current drawing, whether or not it is in the symbol editor.
			menuFileNuovoDiagramma.Enabled = menuFileImportadxf.Enabled = (ProgramHub.DisegnoCorrente != null);

			menuFileEsportadxf.Enabled = menuFileEsportatiff.Enabled =
				menuFileSalvadisegno.Enabled = menuFileSalvadisegnoConNome.Enabled = menuFileImpostazionidistampa.Enabled =
				menuFileAnteprimastampa.Enabled = menuFileStampa.Enabled = menuFileChiudidisegno.Enabled =
				(ProgramHub.DisegnoCorrente != null && !ProgramHub.DisegnoCorrente.IsEditorSimboli);

			// Enabled only in the symbol editor, which is exactly the opposite condition of the
			// drawing save, export and print group above.
			menuFileChiudieditorsimboli.Enabled = menuFileSalvasimbolo.Enabled = menuFileSalvasimboloconnome.Enabled = 
				(ProgramHub.DisegnoCorrente != null && ProgramHub.DisegnoCorrente.IsEditorSimboli);
		}

		private void menuFileNuovoProgetto_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdNuovoProgetto();
		}

		private void menuFileNuovoDisegno_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdNuovoDisegno();
		}

		private void menuFileNuovoDiagramma_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdNuovoDiagramma();
		}

		private void menuFileNuovoPartlist_Click(object sender, System.EventArgs e)
		{
		}

		private void menuFileNuovoSimbolo_Click(object sender, EventArgs e)
		{
            // Starts a new symbol with a null argument.
            ProgramHub.CmdNuovoSimbolo(null);
		}

		private void menuFileApriProgetto_Click(object sender, EventArgs e)
		{
            // true selects the project variant of the open command; the Simbolo item below passes
            // false.
            ProgramHub.CmdApri(true);
		}

        private void menuFileApriSimbolo_Click(object sender, EventArgs e)
        {
            ProgramHub.CmdApri(false);
        }

		private void menuFileImportanelprogetto_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdImporta();
		}

		private void menuFileChiudidisegno_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdChiudiDisegno();
		}

		private void menuFileChiudieditorsimboli_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdChiudiEditorSimboli();
		}

		private void menuFileChiudiprogetto_Click(object sender, EventArgs e)
		{
			ProgramHub.bCmdChiudiProgetto();
		}

		private void menuFileImportadxf_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdImportaDXF();
		}

		private void menuFileEsportadxf_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdEsportaDXF();
		}

		private void menuFileEsportatiff_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdEsportaTIFF();
		}

		private void menuFileSalvadisegno_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdSalvaDisegno();
		}

		private void menuFileSalvadisegnoConNome_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdSalvaDisegnoConNome();
		}

		private void menuFileSalvasimbolo_Click(object sender, EventArgs e)
		{
            ProgramHub.CmdSalvaSimbolo();
		}

		private void menuFileSalvasimboloconnome_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdSalvaSimboloConNome();
		}

		private void menuFileSalvaprogetto_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdSalvaProgetto();
		}

		private void menuFileImpostazionidistampa_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdImpostaPagina();
		}

		private void menuFileAnteprimastampa_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdAnteprimaStampa();
		}

		private void menuFileStampa_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdStampa();
		}

		/// <summary>
		/// Close runs OnClosing, so Esci goes through the same save prompt as closing the window.
		/// </summary>
		private void menuFileEsci_Click(object sender, System.EventArgs e)
		{
			Close();
		}
		#endregion

		#region Menù Modifica

		/// <summary>
		/// Uses DisegnoCorrente without a null check, so it relies on a current drawing being set
		/// whenever the Edit menu is enabled.
		/// </summary>
		private void menuEdit_DropDownOpening(object sender, System.EventArgs e)
		{
			// The main-hot-spot command applies only in the symbol editor and only when the
			// selected object is a hot spot.
			menuEditMarcacomeprincipale.Enabled = ProgramHub.DisegnoCorrente.IsOggettoSelezionatoHotSpot && ProgramHub.DisegnoCorrente.IsEditorSimboli;

			// Attributes are copied only from a single source, so exactly one selected object is
			// required.
			menuEditCopiaattributi.Enabled = (ProgramHub.DisegnoCorrente.NSelezionati == 1);
			menuEditIncolla.Enabled = ProgramHub.DisegnoCorrente.IsUltimoOggettoDisponibile;
		}

		private void menuEditAnnulla_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdAnnulla();
		}

		private void menuEditRipristina_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdRipristina();
		}

		private void menuEditTaglia_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTaglia();
		}

		private void menuEditCopia_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdCopia();
		}
		private void menuEditCopiaattributi_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdCopiaAttributi();
		}

		private void menuEditIncolla_Click(object sender, System.EventArgs e)
		{
			// Nessuna azione, è solo il root menu
		}

		private void menuEditIncollaspecialeOggettografico_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdIncollaSpecialeOggettoGrafico();
		}

		private void menuEditIncollaspecialeCondelta_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdIncollaSpecialeConDelta();
		}

		private void menuEditIncollaspecialeConattributi_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdIncollaSpecialeConAttributi();
		}

		private void menuEditCancella_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdCancella();
		}

		private void menuEditMarcacomeprincipale_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdMarcaComeHotSpotPrincipale();
		}

		private void menuEditSelezionalayer_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdSelezionaLayer();
		}

		private void menuEditSelezionatutto_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdSelezionaTutto();
		}

		#endregion

		#region Menù Inserisci
		/// <summary>
		/// The diagram submenu is rebuilt from the project's diagram names on every opening, so it
		/// always matches the current project. With no current drawing, the enabled states are left
		/// as they were.
		/// </summary>
		private void menuInserisci_DropDownOpening(object sender, EventArgs e)
		{
			menuInserisciDiagramma.DropDownItems.Clear();

			if (ProgramHub.ProgettoCorrente != null)
			{
				foreach (string item in ProgramHub.ProgettoCorrente.Diagrammi)
				{
					menuInserisciDiagramma.DropDownItems.Add(item, null, this.menuInserisciDiagramma_Click);
				}
			}
			if (ProgramHub.DisegnoCorrente != null)
			{
				// Diagrams and part lists cannot be inserted in the symbol editor; components can
				// be inserted in both modes.
				menuInserisciDiagramma.Enabled = menuInserisciPartlist.Enabled =
					!ProgramHub.DisegnoCorrente.IsEditorSimboli;
				menuInserisciComponente.Enabled = true;
			}
		}

		private void menuInserisciComponente_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdAssegnaProdotto();
		}

		/// <summary>
		/// The clicked item's caption is the diagram name; the diagram extension constant is
		/// appended to it before the name is passed on.
		/// </summary>
		private void menuInserisciDiagramma_Click(object sender, EventArgs e)
		{
			String sNome = ((ToolStripMenuItem)sender).Text;

			ProgramHub.CmdInserisciDiagramma(sNome + Constants.MDRAW_DIAGRAM_EXT);
		}

		private void menuInserisciPartlist_Click(object sender, EventArgs e)
		{
			// The wait cursor is shown while the part list is inserted and reset to default
			// afterwards.
			Cursor = Cursors.WaitCursor;
            ProgramHub.CmdInserisciPartList(null,1,Rectangle.Empty);
			Cursor = Cursors.Default;
		}
		#endregion

		#region Menù Visualizza

		/// <summary>
		/// Check marks are copied from the current drawing each time, so they follow whichever
		/// drawing is active.
		/// </summary>
		private void menuVisualizza_DropDownOpening(object sender, EventArgs e)
		{
			menuVisualizzaGriglia.Checked = ProgramHub.DisegnoCorrente.GrigliaVisibile;
			menuVisualizzaCartiglio.Checked = ProgramHub.DisegnoCorrente.CartiglioVisibile;
			menuVisualizzaSquadratura.Checked = ProgramHub.DisegnoCorrente.MarginiVisibili;

			// Title block and border options apply only outside the symbol editor.
			menuVisualizzaCartiglio.Enabled = menuVisualizzaSquadratura.Enabled = !ProgramHub.DisegnoCorrente.IsEditorSimboli;
		}

		/// <summary>
		/// The Fine, Media and Grossa items pass 0.5, 1 and 2 and then mark MDDG_Small, MDDG_Medium
		/// and MDDG_Big; SetDimensioneGriglia keeps exactly one size checked.
		/// </summary>
		private void menuVisualizzaDimensionegrigliaFine_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdVisualizzaGriglia(0.5);

			SetDimensioneGriglia(MDDimensioneGriglia.MDDG_Small);
		}

		private void menuVisualizzaDimensionegrigliaMedia_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdVisualizzaGriglia(1);

			SetDimensioneGriglia(MDDimensioneGriglia.MDDG_Medium);
		}

		private void menuVisualizzaDimensionegrigliaGrossa_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdVisualizzaGriglia(2);

			SetDimensioneGriglia(MDDimensioneGriglia.MDDG_Big);
		}

		private void menuVisualizzaDimensionegrigliaPersonalizza_Click(object sender, System.EventArgs e)
		{
			// The custom size comes from ProgramHub, and the Personalizza item is checked after
			// the call returns.
			ProgramHub.CmdVisualizzaGrigliaPersonalizzata();

			SetDimensioneGriglia(MDDimensioneGriglia.MDDG_User);
		}

		/// <summary>
		/// The menu check is flipped first and then written to the drawing, so the check mark and
		/// GrigliaVisibile always agree after a click.
		/// </summary>
		private void menuVisualizzaGriglia_Click(object sender, System.EventArgs e)
		{
			// Esegue il toggle
			menuVisualizzaGriglia.Checked = !menuVisualizzaGriglia.Checked;
			ProgramHub.DisegnoCorrente.GrigliaVisibile = menuVisualizzaGriglia.Checked;
		}

		private void menuVisualizzaSquadratura_Click(object sender, EventArgs e)
		{
			menuVisualizzaSquadratura.Checked = !menuVisualizzaSquadratura.Checked;
			ProgramHub.DisegnoCorrente.MarginiVisibili = menuVisualizzaSquadratura.Checked;
		}

		private void menuVisualizzaCartiglio_Click(object sender, EventArgs e)
		{
			menuVisualizzaCartiglio.Checked = !menuVisualizzaCartiglio.Checked;
			ProgramHub.DisegnoCorrente.CartiglioVisibile = menuVisualizzaCartiglio.Checked;
		}

		private void menuVisualizzaZoomin_Click(object sender, EventArgs e)
		{
			ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_In);
		}

		private void menuVisualizzaZoomout_Click(object sender, EventArgs e)
		{
			ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_Out);
		}

		private void menuVisualizzaZoomfinestra_Click(object sender, EventArgs e)
		{
			// The Zoom Finestra item maps to the MDZ_User zoom mode.
			ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_User);
		}

		private void menuVisualizzaZoomestensioni_Click(object sender, EventArgs e)
		{
			ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_All);
		}

		private void menuVisualizzaZoomsquadratura_Click(object sender, EventArgs e)
		{
			ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_Border);
		}

		private void menuVisualizzaZoom11_Click(object sender, EventArgs e)
		{
			ProgramHub.DisegnoCorrente.Zoom(MDZoom.MDZ_11);
		}

		#endregion

		#region Menù Azioni

		/// <summary>
		/// Enables actions from the selection count: one object allows z-order moves, more than one
		/// allows align and group, and at least one allows rotate and flip. It also rebuilds the
		/// layer list for the move-to-layer combo box.
		/// </summary>
		private void menuAzioni_DropDownOpening(object sender, System.EventArgs e)
		{
			int i = ProgramHub.DisegnoCorrente.GetNumeroOggettiSelezionati();
			// Selection type text: "SYM_NONE" for no selection, "SYM_MULTI" for several, and
			// otherwise the current object's id as text.
			string sType = "SYM_NONE";
			if (i == 1)
			{
				sType = ProgramHub.DisegnoCorrente.GetIdOggettoCorrente().ToString();
			}
			if (i > 1)
			{
				sType = "SYM_MULTI";
			}

			menuAzioniMuovi.Enabled = (i == 1);
			menuAzioniAllinea.Enabled = (i > 1);			
			menuAzioniRaggruppa.Enabled = (i > 1);
			// Separa is enabled only when the type text does not start with "SYM_". Example: two
			// objects give "SYM_MULTI", so it is disabled; one object whose id text starts with
			// "SYM_" also disables it.
			menuAzioniSepara.Enabled = !(sType.StartsWith("SYM_"));

			menuAzioniRiflettiorizzontale.Enabled = menuAzioniRiflettiverticale.Enabled = menuAzioniRuota.Enabled = (i >= 1);

			// Popola il menu dei layer
			menuAzioniSpostasulayer.Items.Clear();
			// Sorting stays off so the prompt remains at index 0 and the layers keep their
			// ListaLayers order, which the index passed to MuoviOggetti depends on.
			menuAzioniSpostasulayer.Sorted = false;
            menuAzioniSpostasulayer.Items.Add(ProgramHub.LanguageItem("MainMenu.Azioni.Muovi.SpostaLayer:testo"));
			foreach (object oKey in ProgramHub.DisegnoCorrente.ListaLayers.Keys)
			{
				Layer l=(Layer)ProgramHub.DisegnoCorrente.ListaLayers[oKey];
				// Layers with Id 99 are not offered, so a combo box index counts only the listed
				// layers.
				if (l.Id != 99)
				{
					menuAzioniSpostasulayer.Items.Add(l.Nome);
				}
			}

			// Setting index 0 raises SelectedIndexChanged, which returns at once for index 0, so
			// rebuilding the list never moves objects.
			menuAzioniSpostasulayer.SelectedIndex = 0;
			menuAzioniSpostasulayer.Enabled = !ProgramHub.DisegnoCorrente.IsEditorSimboli;
		}

		private void menuAzioniMuoviAvanti_Click(object sender, System.EventArgs e)
		{
			// The second argument is 0 for z-order moves; it carries a layer position only for
			// MDM_ChangeLayer.
			ProgramHub.DisegnoCorrente.MuoviOggetti(MDMove.MDM_1Up, 0);
		}

		private void menuAzioniMuoviIndietro_Click(object sender, System.EventArgs e)
		{
			ProgramHub.DisegnoCorrente.MuoviOggetti(MDMove.MDM_1Down, 0);
		}

		private void menuAzioniMuoviPrimopiano_Click(object sender, System.EventArgs e)
		{
			ProgramHub.DisegnoCorrente.MuoviOggetti(MDMove.MDM_TopMost, 0);
		}

		private void menuAzioniMuoviSfondo_Click(object sender, System.EventArgs e)
		{
			ProgramHub.DisegnoCorrente.MuoviOggetti(MDMove.MDM_Background, 0);
		}

		private void menuAzioniRaggruppa_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdRaggruppa();
		}

		private void menuAzioniSepara_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdSepara();
		}

		private void menuAzioniAllineaOrizzontaleAlto_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_HAlignTop);
		}

		private void menuAzioniAllineaOrizzontaleCentro_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_HAlignCenter);
		}

		private void menuAzioniAllineaOrizzontaleBasso_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_HAlignBottom);
		}

		private void menuAzioniAllineaVerticaleSinistra_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_VAlignLeft);
		}

		private void menuAzioniAllineaVerticaleCentro_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_VAlignCenter);
		}

		private void menuAzioniAllineaVerticaleDestra_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_VAlignRight);
		}

		private void menuAzioniRuota90Orario_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_Rotate90CW);
		}

		private void menuAzioniRuota90Antiorario_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_Rotate90CCW);
		}

		private void menuAzioniRuota180_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_Rotate180);
		}

		private void menuAzioniRiflettiOrizzontale_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_FlipHorizontal);
		}

		private void menuAzioniRiflettiVerticale_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdTrasforma(MDTransform.MDT_FlipVertical);
		}

		/// <summary>
		/// Choosing a layer moves the selection to it and closes the drop-downs. Example: picking
		/// the second layer listed gives SelectedIndex 2, and 2 is passed to MuoviOggetti.
		/// </summary>
		private void menuAzioniSpostasulayer_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			// Index 0 is the prompt entry, and it is also the value set when the list is rebuilt.
			if (menuAzioniSpostasulayer.SelectedIndex == 0)
			{
				return;
			}

			ProgramHub.DisegnoCorrente.MuoviOggetti(MDMove.MDM_ChangeLayer, menuAzioniSpostasulayer.SelectedIndex);
			menuAzioniMuovi.HideDropDown();
			menuAzioni.HideDropDown();
		}
		#endregion

		#region Menu Strumenti
		/// <summary>
		/// The circuit check is available only for a current drawing outside the symbol editor.
		/// </summary>
		private void menuStrumenti_DropDownOpening(object sender, EventArgs e)
		{
			menuStrumentiControlla.Enabled = (ProgramHub.DisegnoCorrente != null
                && !ProgramHub.DisegnoCorrente.IsEditorSimboli);
		}

		/// <summary>
		/// Runs the four checks in a fixed order between InterrompiUndo and RiprendiUndo, pairing
		/// the two calls around them.
		/// </summary>
		private void menuStrumentiControlla_Click(object sender, System.EventArgs e)
		{
			ProgramHub.DisegnoCorrente.InterrompiUndo();
			ProgramHub.DisegnoCorrente.VerificaCollegamenti();
			ProgramHub.DisegnoCorrente.VerificaSovrapposizioni();
			ProgramHub.DisegnoCorrente.VerificaOggettiFuoriDisegno();
			ProgramHub.DisegnoCorrente.VerificaConnessioniSovrapposte();
			ProgramHub.DisegnoCorrente.RiprendiUndo();
		}

		private void menuStrumentiPulisci_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdPulisciDisegno();
		}
		#endregion

		private void menuFilePreferenze_Click(object sender, EventArgs e)
		{
            // Opens the preferences dialog modally with both flags false and disposes it on close.
            using (FormPreferenze formPreferenze = new FormPreferenze(false, false))
            {
                formPreferenze.ShowDialog(this);
            }
		}

		#region Menù Proprietà
		/// <summary>
		/// Project properties need an open project; drawing properties need a current drawing
		/// outside the symbol editor.
		/// </summary>
		private void menuProprieta_DropDownOpening(object sender, EventArgs e)
		{
            menuProprietaProgetto.Enabled = (ProgramHub.ProgettoCorrente != null);
            menuProprietaDisegno.Enabled = (ProgramHub.DisegnoCorrente != null
                && !ProgramHub.DisegnoCorrente.IsEditorSimboli);
		}

		private void menuProprietaProgetto_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdProprietaProgetto();
		}

		private void menuProprietaDisegno_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdProprietaDisegno();
		}

		/// <summary>
		/// The top-level Aiuto item has no submenu, so clicking it runs the help command directly.
		/// </summary>
		private void menuAiuto_Click(object sender, EventArgs e)
		{
			ProgramHub.CmdAiuto();
		}

		private void menuProprietaOggetto_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdProprietaOggetto();
		}

		private void menuProprietaAssegnaprodotto_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdAssegnaProdotto();
		}
		private void menuProprietaRimuoviprodotto_Click(object sender, System.EventArgs e)
		{
			ProgramHub.CmdRimuoviProdotto();
		}
		#endregion
		/// <summary>
		/// Checks the item that matches the given size and clears the other three, so at most one
		/// size is marked.
		/// </summary>
		public void SetDimensioneGriglia(MDDimensioneGriglia _mddg)
		{
			menuVisualizzaDimensionegrigliaFine.Checked = (_mddg == MDDimensioneGriglia.MDDG_Small);
			menuVisualizzaDimensionegrigliaMedia.Checked = (_mddg == MDDimensioneGriglia.MDDG_Medium);
			menuVisualizzaDimensionegrigliaGrossa.Checked = (_mddg == MDDimensioneGriglia.MDDG_Big);
			menuVisualizzaDimensionegrigliaPersonalizza.Checked = (_mddg == MDDimensioneGriglia.MDDG_User);
		}

		/// <summary>
		/// Returns the first checked size in the order Fine, Media, Grossa, Personalizza; with none
		/// checked it returns MDDG_Big, which is also the size checked when the form is built.
		/// </summary>
		public MDDimensioneGriglia GetDimensioneGriglia()
		{
			if (menuVisualizzaDimensionegrigliaFine.Checked) return MDDimensioneGriglia.MDDG_Small;
			if (menuVisualizzaDimensionegrigliaMedia.Checked) return MDDimensioneGriglia.MDDG_Medium;
			if (menuVisualizzaDimensionegrigliaGrossa.Checked) return MDDimensioneGriglia.MDDG_Big;
			if (menuVisualizzaDimensionegrigliaPersonalizza.Checked) return MDDimensioneGriglia.MDDG_User;

			return MDDimensioneGriglia.MDDG_Big;
		}
	}
}
