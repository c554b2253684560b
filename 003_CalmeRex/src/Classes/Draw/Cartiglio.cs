using System;
using System.Drawing.Text;
using System.Drawing.Printing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace CalmeRex.Classes.Draw
{
    public class Cartiglio
    {
		//autore del disegno
        private string sAutore;
        public string Autore
        {
            get
            {
                return sAutore;
            }
            set
            {
                sAutore = value;
            }
        }
		
		//data del disegno
        private DateTime dtData;
        public DateTime Data
        {
            get
            {
                return dtData;
            }
            set
            {
                dtData = value;
            }
        }

		//path dell'immagine nel cartiglio
        private string sPathImmagine;
        public string PathImmagine
        {
            get
            {
                return sPathImmagine;
            }
            set
            {
                sPathImmagine = value;
            }
        }

		//tiene conto se visualizzare il campo progetto nel cartiglio
        private bool bMostraProgetto;
        public bool MostraProgetto
        {
            get
            {
                return bMostraProgetto;
            }
            set
            {
                bMostraProgetto = value;
            }
        }

		//tiene conto se visualizzare il campo cliente nel cartiglio
        private bool bMostraCliente;
        public bool MostraCliente
        {
            get
            {
                return bMostraCliente;
            }
            set
            {
                bMostraCliente = value;
            }
        }

		//tiene conto se visualizzare il campo descrizione nel cartiglio
		private bool bMostraDescrizione;
        public bool MostraDescrizione
        {
            get
            {
                return bMostraDescrizione;
            }
            set
            {
                bMostraDescrizione = value;
            }
        }
		
		//la descrizione da visualizzare nel cartiglio
        private string sDescrizioneDisegno;
        public string DescrizioneDisegno
        {
            get
            {
                return sDescrizioneDisegno;
            }
            set
            {
                sDescrizioneDisegno = value;
            }
        }

		//gli autori delle ultime 5 modifiche
        private string[] sAutoriModifiche;
        public string[] ListaAutoriModifiche
        {
            get
            {
                return sAutoriModifiche;
            }
        }

		//le date delle ultime 5 modifiche
        private DateTime[] dtDateModifiche;
        public DateTime[] ListaDateModifiche
        {
            get
            {
                return dtDateModifiche;
            }
        }

		//costruttore
        public Cartiglio()
        {
			//inizializza i campi
            sAutore = ProgramHub.ProgettoCorrente.Autore;
            dtData = DateTime.Now;
            sPathImmagine = Preferenze.PathLogoAzienda;
            // All three fields start out shown.
            bMostraCliente = bMostraDescrizione = bMostraProgetto = true;
            sDescrizioneDisegno = "";
            // Always exactly 5 slots; both serializers loop over a fixed 5.
            sAutoriModifiche = new String[5];
            dtDateModifiche = new DateTime[5];
        }

		public string ToDataString()
        {
            //Serializza tutti i campi in una stringa
            string Dati;
            // Fields are joined with ';'; the texts go through Codifica, so a ';' typed in the
            // author, path or description does not shift the later fields when it is read back.
            // The OADate is written with the current culture.
            Dati = Codifica(sAutore) + ";" + dtData.ToOADate() + ";" + Codifica(sPathImmagine) + ";" + MostraProgetto.ToString() + ";" + MostraCliente.ToString() + ";" + MostraDescrizione.ToString() + ";" + Codifica(DescrizioneDisegno) + ";";
            for (int i = 0; i < 5; i++)
            {
                // Each change is stored as OADate>author. An unused slot has DateTime.MinValue,
                // whose OADate is 0, and a null author, which writes as nothing.
                Dati += dtDateModifiche[i].ToOADate()  + ">" + Codifica(sAutoriModifiche[i]) + ";";
            }
            // Drops the trailing separator, so the line always has 12 fields: 7 header fields and
            // 5 change entries.
            return Dati.Substring(0, Dati.Length-1);
        }

		//imposta i parametri partendo dalla sttinga di serializzazione
		public void FromDataString(string _sDataString)
        {
            string[] Dati;
			// Expects the 12 fields written by ToDataString; with fewer, the indexing throws.
			Dati = _sDataString.Split(';');
            sAutore = Decodifica(Dati[0]);

            // Parsed with the current culture, so the line must be read under the same decimal
            // separator it was written with.
            dtData = DateTime.FromOADate(Convert.ToDouble(Dati[1]));

            sPathImmagine = Decodifica(Dati[2]);

            MostraProgetto = Convert.ToBoolean(Dati[3]);

            MostraCliente = Convert.ToBoolean(Dati[4]);

            MostraDescrizione =Convert.ToBoolean(Dati[5]);

            DescrizioneDisegno = Decodifica(Dati[6]);

            for (int i = 0; i < 5; i++)
            {
                string[] Modifiche;
                Modifiche = Dati[i+7].Split('>');
                  // A date of 0 marks the first unused slot, so reading stops there; the later
                  // slots keep whatever they held before.
                  if(Modifiche[0]=="0")
                {
                    break;
                }
                dtDateModifiche[i] =  DateTime.FromOADate(Convert.ToDouble(Modifiche[0]));  

                    sAutoriModifiche[i] = Decodifica(Modifiche[1]);
            }

        }

		// ';' parts the fields, '>' a change's date from its author and '§' the drawing's own
		// fields, so inside a text they are written as %3B, %3E and %A7, and '%' as %25.
		private static string Codifica(string s)
		{
			return (s ?? "").Replace("%", "%25").Replace(";", "%3B").Replace(">", "%3E").Replace("§", "%A7");
		}

		private static string Decodifica(string s)
		{
			return s.Replace("%A7", "§").Replace("%3E", ">").Replace("%3B", ";").Replace("%25", "%");
		}

    }
}
