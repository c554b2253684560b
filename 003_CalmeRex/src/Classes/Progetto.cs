/*
 * Represents a project: its descriptive fields, the file names of its drawings and diagrams, and
 * an XmlEngine document saved as Nome.mdproj in the project folder. Apri fills the fields and name
 * lists from a project file and starts the auto-save timer. Salva writes them back and can also
 * save every open drawing, and the remove methods drop a name, delete its file and rewrite the
 * project. Each timer tick saves whichever project ProgramHub marks as current. Chiudi tears the
 * instance down, leaving its XML document and directory null.
 */
using System;
using System.IO;
using System.Collections;
using CalmeRex.Classes.Draw;
using System.Windows.Forms;
using System.Collections.Generic;
using SelvaTec.XmlEngine;

namespace CalmeRex.Classes
{
    public class Progetto
    {
        private string sNome;
        private string sAutore;
        private string sDescrizione;
        private string sCliente;
        private int iRevisione;
        private string sNote;

        /// <summary>
        /// The lists hold plain file names relative to the project folder, which Salva numbers from
        /// 1 and the remove methods join to the folder path.
        /// </summary>
        private ArrayList alDisegni; 		
        private ArrayList alDiagrammi;	
        private DirectoryInfo di;	
        private XmlEngine xengine;
        private bool projectLoading;

        public string Nome { get { return sNome; } set { sNome = value; } }
        public string Autore { get { return sAutore; } set { sAutore = value; } }
        /// <summary>
        /// The setter calls ToString on the value, so assigning null throws NullReferenceException.
        /// </summary>
        public string Descrizione { get { return sDescrizione; } set { sDescrizione = value.ToString(); } }
        public string Cliente { get { return sCliente; } set { sCliente = value; } }
        public int Revisione { get { return iRevisione; } set { iRevisione = value; } }
        public string Note { get { return sNote; } set { sNote = value; } }
        public bool IsLoading { get { return this.projectLoading; } }

        public ArrayList Disegni { get { return alDisegni; } set { alDisegni = value; } }
        public ArrayList Diagrammi { get { return alDiagrammi; } set { alDiagrammi = value; } }
        public DirectoryInfo Directory { get { return di; } }
        public XmlEngine XmlEngine { get { return xengine; } }

        // salvataggio automatico
        System.Windows.Forms.Timer oTimerAutoSavePrj = new System.Windows.Forms.Timer();

        /// <summary>
        /// Leaves the directory unset and the engine without a document until Apri supplies both;
        /// the tick handler is wired, but the timer does not start until SetTimer runs.
        /// </summary>
        public Progetto()
        {
            this.alDisegni = new ArrayList();
            this.alDiagrammi = new ArrayList();
            this.xengine = new XmlEngine();

            oTimerAutoSavePrj.Tick += new EventHandler(OnTimerEvent);
        }

        public Progetto(string _nome, string _autore, DirectoryInfo _directoryInfo)
        {
            this.sNome = _nome;
            this.sAutore = _autore;
            this.alDisegni = new ArrayList();
            this.alDiagrammi = new ArrayList();
            this.di = _directoryInfo;
            this.xengine = new XmlEngine();

            // A new project document starts with the root "project" and Revisione 0.
            xengine.NewDocument("project");
            xengine.Set("Nome:value", this.Nome);
            xengine.Set("Autore:value", this.Autore);
            xengine.Set("Revisione:value", 0);

            oTimerAutoSavePrj.Tick += new EventHandler(OnTimerEvent);
        }

        public void Apri(string _nomeFile)
        {
            FileInfo fi = new FileInfo(_nomeFile);
            this.di = fi.Directory;

            xengine.LoadDocument(fi.FullName);

            this.Nome = xengine.Get("Nome:value");
            this.Autore = xengine.Get("Autore:value");
            // Counts and revision are parsed as Int16, so stored values above 32767 throw
            // OverflowException.
            this.Revisione = Convert.ToInt16(xengine.Get("Revisione:value"));
            this.Descrizione = xengine.Get("Descrizione:value");
            this.Cliente = xengine.Get("Cliente:value");
            this.Note = xengine.Get("Note:value");

            int iNumDisegni = Convert.ToInt16(xengine.Get("Disegni.NumeroDisegni:value"));
            int iNumDiagr = Convert.ToInt16(xengine.Get("Diagrammi.NumeroDiagrammi:value"));

            // Indices are 1-based: NumeroDisegni 2 reads Disegno_1 and Disegno_2. Names are
            // appended to the existing list, which is not cleared first.
            for (int i = 1; i <= iNumDisegni; i++)
            {
                this.Disegni.Add(xengine.Get("Disegni.Disegno_" + i + ":nome"));
            }

            for (int i = 1; i <= iNumDiagr; i++)
            {
                this.Diagrammi.Add(xengine.Get("Diagrammi.Diagramma_" + i + ":nome"));
            }

            // Only the document is incremented: a file with Revisione 3 leaves the property at 3
            // and the document at 4, which the next visible Salva writes out.
            this.xengine.Set("Revisione:value", Convert.ToInt32(xengine.Get("Revisione:value")) + 1);

            // imposta il timer di autosalvataggio
            SetTimer(Preferenze.AutoSaveTime);

            fi = null;
        }

        /// <summary>
        /// Restarts the auto-save countdown; 10 minutes gives an Interval of 600000 ms. Any value
        /// of 0 or less, or SalvaAuto off, leaves the timer stopped. The product fits in an int
        /// only up to 35791 minutes.
        /// </summary>
        public void SetTimer(int iMin)
        {
            oTimerAutoSavePrj.Stop();

            if ((iMin > 0) && (Preferenze.SalvaAuto))
            {
                oTimerAutoSavePrj.Interval = iMin * 60 * 1000;
                oTimerAutoSavePrj.Start();
            }
        }

        private void OnTimerEvent(Object source,
                      System.EventArgs e)
        {
            // The timer is stopped during the save, so a long save cannot overlap the next tick,
            // and the next interval counts from the end of the save.
            oTimerAutoSavePrj.Stop();

            if (ProgramHub.DisegnoCorrente != null)
                ProgramHub.DisegnoCorrente.Cursor = Cursors.WaitCursor;
            if (ProgramHub.ProgettoCorrente != null)
                ProgramHub.ProgettoCorrente.Salva(Preferenze.SalvaBackground, true);

            if (ProgramHub.DisegnoCorrente != null)
                ProgramHub.DisegnoCorrente.Cursor = Cursors.Default;

            oTimerAutoSavePrj.Start();
        }

        //Chiude tutti i disegni aperti, con relativo salvataggio
        public void Chiudi()
        {
            foreach (Disegno _disegno in ProgramHub.DisegniAperti.Values)
            {
                _disegno.Chiudi();
            }

            this.Disegni.Clear();
            this.Diagrammi.Clear();

            this.oTimerAutoSavePrj.Enabled = false;

            di = null;
            // After this, Set throws NullReferenceException and Salva fails inside its try,
            // showing the error in a message box.
            this.xengine = null;
        }

        /// <summary>
        /// Salva il progetto
        /// </summary>
        public void Salva(bool _salvaNascosto, bool _salvaDisegni)
        {
            try
            {
                if (_salvaNascosto)
                {
                    this.xengine.NewDocument("project");
                    xengine.Set("Nome:value", this.Nome);
                    xengine.Set("Autore:value", this.Autore);
                    xengine.Set("Revisione:value", this.Revisione);
                }
                xengine.Set("Descrizione:value", this.Descrizione);
                xengine.Set("Cliente:value", this.Cliente);
                xengine.Set("Note:value", this.Note);

                int i = 0;
                foreach (string sNomeDisegno in this.Disegni)
                {
                    i++;
                    // Numbered from 1, matching the reading loop in Apri.
                    xengine.Set("Disegni.Disegno_" + i + ":nome", sNomeDisegno);
                }

                i = 0;
                foreach (string sNomeDiagramma in this.Diagrammi)
                {
                    i++;
                    xengine.Set("Diagrammi.Diagramma_" + i + ":nome", sNomeDiagramma);
                }

                //salvataggio disegni

                if (_salvaDisegni)
                {
                    foreach (Disegno _disegno in ProgramHub.DisegniAperti.Values)
                    {
                        // Symbol editors and drawings without a MetaDraw panel are skipped.
                        if ((!_disegno.IsEditorSimboli)&&(_disegno.PannelloMetaDraw != null))
                            _disegno.Salva(false);
                    }
                }

                // These counts bound the loops in Apri, so higher-numbered entries left in an
                // updated document after a list shrinks are ignored on reload.
                xengine.Set("Disegni.NumeroDisegni:value", this.Disegni.Count);
                xengine.Set("Diagrammi.NumeroDiagrammi:value", this.Diagrammi.Count);

                // The path is built as directory + "\" + Nome + ".mdproj", so a null directory
                // throws here and is reported by the catch below.
                xengine.SaveDocument(this.di.FullName + @"\" + this.Nome + ".mdproj");

                if (!_salvaNascosto)
                    ProgramHub.Alert("MessageBox.salvataggioProgetto:testo", MDMessagebox.MDM_Info);

            }
            catch (Exception ex)
            {
                // Any failure is shown to the user with the project name as the title and is not
                // rethrown.
                MessageBox.Show(ex.Message, this.Nome, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Rimuove dall'indice la stringa corrispondente al disegno
        /// </summary>
        /// <param name="_nomeDisegno"></param>
        public void RimuoviDisegno(string _nomeDisegno)
        {
            this.Disegni.Remove(_nomeDisegno);
            // The file is deleted from the project folder only if it exists; the hidden save
            // afterward rewrites the document without the removed name.
            FileInfo fi = new FileInfo(this.Directory.FullName + @"\" + _nomeDisegno);
            if (fi.Exists)
                fi.Delete();
            this.Salva(true, false);
        }

        /// <summary>
        /// Rimuove dall'indice la stringa corrispondente al diagramma
        /// </summary>
        /// <param name="nomeDiagramma"></param>
        public void RimuoviDiagramma(string nomeDiagramma)
        {
            this.Diagrammi.Remove(nomeDiagramma);
            FileInfo fi = new FileInfo(this.Directory.FullName + @"\" + nomeDiagramma);
            if (fi.Exists)
                fi.Delete();
            this.Salva(true, false);
        }

        /// <summary>
        /// Writes straight into the project document; the value reaches disk on a visible Salva,
        /// while a hidden Salva rebuilds the document and drops it.
        /// </summary>
        public void Set(string _path, object _value)
        {
            this.xengine.Set(_path, _value);
        }
    }
}
