using System.Collections;
using System.Windows.Forms;
using Galvovo.Utils.Exceptions;

namespace Galvovo.Cataloghi{
    /// <summary>
    /// BLL per la gestione delle famiglie merceologiche.
    /// Una famiglia merceologica è un insieme di articoli
    /// </summary>
    public class AlberoFamiglie {
        /// <summary>
        /// Keyed by CodInd; SortedList orders keys, so CreateTree visits parents before children
        /// when a parent's code sorts lower. Duplicate codes make Add throw.
        /// </summary>
        private readonly SortedList _sl;

        //lunghezza della cifra iniziale
        private int _baselen=-1;

        //lunghezza del codice di indirizzamento di una generica famiglia
        private int _famlen=-1;

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="bl">lunghezza in cifre del blocco iniziale degli articoli</param>
        public AlberoFamiglie(int bl) {
            _sl = new SortedList();
            _baselen = bl;
        }

        /// <summary>
        /// Aggiunge una nuova famiglia alla collezione
        /// </summary>
        /// <param name="f">Oggetto Famiglia</param>
        public void Add(Famiglia f) {
            //__if first time
            if(_baselen == -1) {
                // Only reached when the constructor was given -1; the first family then fixes the
                // base length for all later ones.
                _baselen = f.BaseLength;
            }
            if(_famlen == -1) {
                // The first family added fixes the code length used to pad the root tag; later
                // codes are not checked against it.
                _famlen = f.CodInd.Length;
            }

            // Families with a different base length cannot share one tree, since Radice and Padre
            // split codes at that length.
            if(f.BaseLength != _baselen) {
                throw new GalvovoException(ExceptionLevel.Critica,ExceptionReaction.Continue,
                      new GalvovoException(),"Errore di compatibilità con la famiglia "+f.CodInd);
            }
            _sl.Add(f.CodInd,f);
        }

        /// <summary>
        /// Crea un oggetto TreeNode con la gerarchia delle famiglie merceologiche
        /// </summary>
        /// <returns>TreeNode radice contenente le famiglie della collezione</returns>
        public TreeNode CreateTree() {
            //__string zeroed for find algorithm
            string temp = "";

            //__make tree
            TreeNode tn = new TreeNode("ROOT");
            // Root tag is all zeros of the family code length, so top-level families whose Padre
            // is all zeros attach here.
            tn.Tag = temp.PadRight(_famlen < 0 ? 0 : _famlen,'0');           //Tag = padded indirizzo
                                                      //__add nodes
            for(int i=0;i<_sl.Count;i++) {
                // Iterates in sorted key order; a family whose parent node is not yet in the tree
                // makes FindFather return null and the Add below throws.
                Famiglia f = (Famiglia)_sl.GetByIndex(i);
                string CIfather = f.Padre;

                //__create node;
                TreeNode tnn = new TreeNode(f.Descrizione);
                tnn.Tag=f.CodInd;
                //__find his father node
                TreeNode tnf = FindFather(CIfather,tn);
                //__add the node
                tnf.Nodes.Add(tnn);
            }
            return tn;
        }
        /// <summary>
        /// Ricerca nell'albero la radice di una famiglia
        /// </summary>
        /// <param name="ci">codice padre</param>
        /// <param name="node">node da cui ricercare</param>
        /// <returns>node col padre</returns>
        private TreeNode FindFather(string ci, TreeNode node) {
            //__self
            if(node.Tag.ToString() == ci) return node;
            //__child
            foreach(TreeNode n in node.Nodes) {
                // Depth-first search; returns the first node whose tag matches, or null when none
                // does.
                TreeNode tn = FindFather(ci,n);
                if(tn !=null) return tn;
            }
            return null;
        }

        /// <summary>
        /// Restituisce la famiglia con il codice specifico
        /// </summary>
        /// <param name="ci">codice della famiglia</param>
        /// <returns>oggetto Famiglia, null se non trovata</returns>
        public Famiglia GetFamiglia(string ci) {
            // SortedList indexer returns null for a missing key; a null key throws.
            return (Famiglia)_sl[ci];
        }

        /// <summary>
        /// Restituisce la lunghezza dell'indirizzamento massimo
        /// </summary>
        public int LunghezzaCodInd {
            // Stays -1 until the first family is added.
            get { return _famlen; }
        }

    }
}
