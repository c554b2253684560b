using System;
using System.Collections;

namespace Galvovo.Cataloghi{
    /// <summary>
    /// Classe che incapsula i concetti generici di una famiglia.
    /// </summary>
    public class Famiglia : IComparable{
        /// <summary>
        /// Codice di indirizzamento della famiglia
        /// </summary>
        private string _codind;

        /// <summary>
        /// lunghezza della base degli articoli
        /// </summary>
        private int _baselen;


        /// <summary>
        /// Descrizione della famiglia
        /// </summary>
        private string _desc;

        /// <summary>
        /// ArrayList di articoli appartenenti alla famiglia
        /// </summary>
        private System.Collections.ArrayList _al;

        /// <summary>
        /// Defaults to -1 but the constructor always overwrites it.
        /// </summary>
        private int _id=-1;
        /// <summary>
        /// id famiglia
        /// </summary>
        public int Id{
            get{return _id;}
        }

        /// <summary>
        /// Codice di indirizzamento della famiglia
        /// </summary>
        public string CodInd {
            get {
                return _codind;
            }
        }

        /// <summary>
        /// Lunghezza della base degli articoli
        /// </summary>
        public int BaseLength {
            get {
                return _baselen;
            }
        }

        /// <summary>
        /// Restituisce la radice della famiglia. In questo modo una famiglia può avere
        /// una radice di livello superiore a 2
        /// </summary>
        public string Radice {

            // Splits the code after the base block and keeps two-digit pairs until the first "00".
            get {
                //__strip to beginning of the real base
                string look4 = _codind.Substring(_baselen);

                string temp="";
                // Example with base length 2: code "01050300" gives look4 "050300", pairs
                // "05","03" then stop at "00", so Radice is "010503". An odd-length remainder
                // makes Substring(i,2) throw.
                for(int i=0; (i<look4.Length) && (look4.Substring(i,2)!="00");i+=2) {
                    temp += look4.Substring(i,2);
                }
                return _codind.Substring(0,_baselen)+temp;
            }
        }

        /// <summary>
        /// Restituisce il codice di indirizzamento in cui si è figli di questa famiglia
        /// </summary>
        public string Padre {
            get {
                // Drops the last pair and zero-pads to the full code length: "010503" becomes
                // "01050000". A Radice shorter than 2 characters makes Substring throw.
                string temp = Radice.Substring(0,Radice.Length-2);

                //__pad to full
                while(temp.Length<_codind.Length)
                    temp+="0";

                return temp;
            }
        }

        /// <summary>
        /// Descrizione della famiglia
        /// </summary>
        public string Descrizione {
            get {
                return _desc;
            }
        }

        /// <summary>
        /// Collezione di articoli della famiglia
        /// </summary>
        public System.Collections.ArrayList Articoli {
            get {
                return _al;
            }
            set {
                _al=value;
            }
        }


        /// <summary>
        /// Costruttore della famiglia
        /// </summary>
        public Famiglia(int id, string ci, int bl, string d) {
            _id = id;
            _codind = ci;
            _baselen=bl;
            _desc = d;
        }

        /// <summary>
        /// Reimplementa la CompareTo dell'interfaccia IComparable
        /// </summary>
        /// <param name="obj">oggetto di tipo famiglia</param>
        public int CompareTo(object obj) {
            //__verifica che si tratti di tipo Famiglia
            if(obj.GetType()!=typeof(Famiglia)) {
                // Exact type check, so subclasses of Famiglia are rejected too; a null obj throws
                // NullReferenceException.
                throw new ArgumentException("L'oggetto non è una Famiglia");
            }
            //__restituisce la compare to del codice di indirizzamento
            return this.CodInd.CompareTo(((Famiglia)obj).CodInd);
        }

        /// <summary>
        /// Aggiunge un articolo alla famiglia
        /// </summary>
        /// <param name="a">Oggetto Articolo</param>
        public void AddItem(Articolo a) {
            // _al is never created by the constructor; it is created here on the first add if
            // Articoli was not assigned.
            if(_al==null)
                _al=new ArrayList();
            _al.Add(a);
        }
    }
}
