/*
 * Shows two symbol libraries, one under the executable folder and one under the application-data
 * folder, as a folder tree above a thumbnail list, and lets the user pick a symbol to insert into
 * the current drawing or manage folders and files. Loading walks each directory recursively and
 * gives every tree node a tag made of a root marker plus the folder names joined by backslashes.
 * It stores the *.mdsmb files of each folder in a hashtable under that tag. Selecting a node
 * renders each of that tag's files as a thumbnail, and clicking a thumbnail rebuilds its disk path
 * from the tag and the item's image key. Copy, paste and delete act on disk through
 * sGetPathFromNode, then rebuild the tree from scratch, while SymbolListView draws each item as a
 * thumbnail with a framed, truncated name.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Text;
using System.Windows.Forms;

using SelvaTec.XmlEngine;
using CalmeRex.Classes;
using CalmeRex.Classes.Utils;
using CalmeRex.Forms;
using CalmeRex.Classes.Symbol;

using CalmeRex.CustomDB;

namespace CalmeRex.Controls
{
	/// <summary>
	/// user control for user symbol handling
	/// </summary>
	public class CtrlSimboli : UserControl
	{
		/// <summary>
		/// Maps each base-library tag, such as ROOT_SYM_MWORK\Pipes, to an ArrayList of FileInfo
		/// objects for the *.mdsmb files directly in that folder.
		/// </summary>
		Hashtable		datiSimboli;
		/// <summary>
		/// Same mapping for the user library, keyed by tags starting with ROOT_SYM_USER;
		/// AfterSelect looks a tag up in both tables.
		/// </summary>
		Hashtable		datiSimboliUtente;
		
		/// <summary>
		/// Node remembered by Copy and read by Paste; folder removal clears it so a deleted folder
		/// can't be pasted.
		/// </summary>
		TreeNode tnCopyNode; //variabili utilizzate nelle funzioni di copia incolla collezioni simboli	
		/// <summary>
		/// Root nodes of the two libraries; tnSelezionaNodo starts its tag walk from one of them.
		/// </summary>
		TreeNode tnRootESK;
		TreeNode tnRootUser;
		
		
		#region Variabili membro

		/// <summary>
		/// See <see cref="AlberoFamiglie"/> property for details about this control.
		/// </summary>
		private System.Windows.Forms.TreeView tvFamiglieSimboli;

		private System.ComponentModel.IContainer components;
		private ImageList ilThumbs;
		private ContextMenuStrip cmContext;
		private ToolStripMenuItem modificaToolStripMenuItem;
		private ContextMenuStrip cmMenuSimboliDir;
		private ToolStripMenuItem RemoveDirSymbolToolStripMenuItem;
        private ToolStripMenuItem CopyDirSymbolToolStripMenuItem;
        private ToolStripMenuItem PasteDirSymbolToolStripMenuItem;
		private ContextMenuStrip cmMenuSimboliSel;
        private ToolStripMenuItem DefineSymbolToolStripMenuItem;
		private ToolStripMenuItem RemoveSymbolToolStripMenuItem;

		/// <summary>
		/// Each item's text is the file name without its six-character extension, and its ImageKey
		/// is the full file name, which the click and menu handlers append to the node tag to
		/// rebuild the path.
		/// </summary>
		private SymbolListView lvSimboli;

		/// <summary>
		/// Returns the widget that displays user symbol file hierarchy
		/// </summary>
        public TreeView    AlberoFamiglie
		{
			get { return tvFamiglieSimboli;}
		}
		#endregion


		#region Costruttore e Distruttore
		/// <summary>
		/// Costructor
		/// </summary>
		public CtrlSimboli()
		{
			// InitializeComponent must run first, since LoadLanguage and LoadTreeFromDir use the
			// menu items and tree it creates.
			InitializeComponent();
			LoadLanguage();
			LoadTreeFromDir();
		}
		
		private void LoadLanguage()
		{
			this.DefineSymbolToolStripMenuItem.Text = ProgramHub.LanguageItem("SymbolMenuItem.Define:testo");
			this.RemoveSymbolToolStripMenuItem.Text = ProgramHub.LanguageItem("SymbolMenuItem.Remove:testo");
			this.CopyDirSymbolToolStripMenuItem.Text = ProgramHub.LanguageItem("SymbolMenuItem.Copy:testo");
			this.RemoveDirSymbolToolStripMenuItem.Text = ProgramHub.LanguageItem("SymbolMenuItem.Remove:testo");
			this.PasteDirSymbolToolStripMenuItem.Text = ProgramHub.LanguageItem("SymbolMenuItem.Paste:testo");
		}
		
		#endregion
		
		#region Funzioni private 
		/// <summary>
		/// Rebuilds both hashtables and the whole tree. The base library must load first: its root
		/// call clears every tree node, so loading the user library first would wipe it.
		/// </summary>
		private void LoadTreeFromDir()
		{
			datiSimboli = new Hashtable();
			datiSimboliUtente= new Hashtable();

			this.LeggiSimboli_base(null,null);
			this.LeggiSimboli_utente(null,null);
		}
			
		
		/// <summary>
		/// Populates the hash containing base symbols and the Tree Structure 
		/// </summary>
		public void LeggiSimboli_base( DirectoryInfo _directory, TreeNode _nodo )
		{
			// Captures the tag of a selected base node before the tree is cleared, so that node
			// can be found again by path after the rebuild; a user-library selection is ignored
			// here.
			object oPreservaSelezione=null;
			TreeNode tnFiglio=null;
			if ((tvFamiglieSimboli.SelectedNode != null)&& tvFamiglieSimboli.SelectedNode.Tag.ToString().StartsWith("ROOT_SYM_MWORK"))
			{
				oPreservaSelezione = tvFamiglieSimboli.SelectedNode.Tag;
			}
			
			// A null node marks the root call, which resets the tree and the base table; recursive
			// calls pass the child node and its directory instead.
			if ( _nodo == null )
			{
				// Primo nodo KEY
				tvFamiglieSimboli.Nodes.Clear();
				datiSimboli.Clear();
				
				_nodo = new TreeNode( ProgramHub.DirSimboliESKLabel );
				_nodo.Tag = "ROOT_SYM_MWORK";
				
				tvFamiglieSimboli.Nodes.Add( _nodo );
				tnRootESK=tvFamiglieSimboli.Nodes[tvFamiglieSimboli.Nodes.IndexOf(_nodo)];
				datiSimboli.Add( _nodo.Tag, new ArrayList() );
			}
			
			if ( _directory == null )
			{
				_directory = new DirectoryInfo(ProgramHub.PathEseguibile+"\\"+ProgramHub.DirSimboliESK);
			}

			DirectoryInfo[] subdir = _directory.GetDirectories( );
			
			// reads subdir
			for ( int i=0; i<subdir.Length; i++)
			{
				// Folders named Diagram are left out of both the tree and the table.
				if (subdir[i].Name != "Diagram") 
				{
					tnFiglio = new TreeNode( subdir[i].Name );
					// Appending folder names makes each tag the node's path relative to the
					// library root, e.g. ROOT_SYM_MWORK\Valves\Ball for the folder Valves\Ball.
					tnFiglio.Tag = _nodo.Tag+@"\"+subdir[i].Name;
					_nodo.Nodes.Add( tnFiglio );
					
					// Every folder gets an entry, even an empty one, so AfterSelect finds a list
					// for any node.
					datiSimboli.Add( tnFiglio.Tag, new ArrayList() );
					
					LeggiSimboli_base( subdir[i], tnFiglio);
				}
			}
			
			//read files
			FileInfo[] subfile = _directory.GetFiles("*.mdsmb");
			// Only files directly in this folder go into this node's list; files in subfolders are
			// added by the recursive calls above.
			for ( int i=0; i<subfile.Length; i++)
			{
				((ArrayList) datiSimboli[_nodo.Tag]).Add(subfile[i]);
			}
			tnFiglio = null;
			// Runs at every recursion level; with no captured tag, tnSelezionaNodo returns null
			// and the selection is left alone.
			tnFiglio=this.tnSelezionaNodo(oPreservaSelezione);
			if( tnFiglio!=null){this.tvFamiglieSimboli.SelectedNode = tnFiglio;}
		}
		
		
		
		/// <summary>
		/// Populates the hash containg user symbols and the Tree Structure 
		/// </summary>
		public void LeggiSimboli_utente( DirectoryInfo _directory, TreeNode _nodo )
		{
			object oPreservaSelezione=null;
			TreeNode tnFiglio=null;
			// Unlike the base loader, this root call does not clear the tree; it appends the user
			// root after the base root, so it depends on LeggiSimboli_base having cleared the tree
			// just before.
			if ((tvFamiglieSimboli.SelectedNode != null)&& tvFamiglieSimboli.SelectedNode.Tag.ToString().StartsWith("ROOT_SYM_USER"))
			{
				oPreservaSelezione = tvFamiglieSimboli.SelectedNode.Tag;
			}
			
			if ( _nodo == null )
			{
				datiSimboliUtente.Clear();
				
				_nodo = new TreeNode( ProgramHub.DirSimboliUtenteLabel );
				_nodo.Tag = "ROOT_SYM_USER";
				
				tvFamiglieSimboli.Nodes.Add( _nodo );
				tnRootUser=tvFamiglieSimboli.Nodes[tvFamiglieSimboli.Nodes.IndexOf(_nodo)];
				
				
				datiSimboliUtente.Add( _nodo.Tag, new ArrayList() );
			}
			
			if ( _directory == null )
			{
				_directory = new DirectoryInfo(ProgramHub.PathApplicationData+"\\"+ProgramHub.DirSimboliUtente);
			}

			DirectoryInfo[] subdir = _directory.GetDirectories( );
			
			// legge sottocartelle
			for ( int i=0; i<subdir.Length; i++)
			{
				if (subdir[i].Name != "Diagram") 
				{
					tnFiglio = new TreeNode( subdir[i].Name );
					tnFiglio.Tag = _nodo.Tag+@"\"+subdir[i].Name;
					_nodo.Nodes.Add( tnFiglio );
					
					datiSimboliUtente.Add( tnFiglio.Tag, new ArrayList() );
					
					LeggiSimboli_utente( subdir[i], tnFiglio);
				}
			}
			
			//legge file
			FileInfo[] subfile = _directory.GetFiles("*.mdsmb");
			for ( int i=0; i<subfile.Length; i++)
			{
				((ArrayList) datiSimboliUtente[_nodo.Tag]).Add(subfile[i]);
			}
			tnFiglio = null;
			tnFiglio=this.tnSelezionaNodo(oPreservaSelezione);
			if( tnFiglio!=null){this.tvFamiglieSimboli.SelectedNode = tnFiglio;}
		}
		#endregion
		
		/// <summary>
		/// Finds a node from a tag by walking down one name at a time from the matching root.
		/// Example: ROOT_SYM_MWORK\Valves\Ball starts at tnRootESK, skips the marker, then descends
		/// to Valves and Ball. A name with no matching child leaves the walk at the deepest match
		/// so far. The user marker is not skipped and simply matches no child. The method returns
		/// null only when the tag is null.
		/// </summary>
		TreeNode tnSelezionaNodo(object oTag)
		{
			TreeNode selection=null;
			if(oTag!=null)
			{
				if (oTag.ToString().StartsWith("ROOT_SYM_USER"))
				{
					selection = tnRootUser;
				}
				else
				{
					selection = tnRootESK;
				}
				foreach(string s in oTag.ToString().Split('\\'))
				{
					if (s == "ROOT_SYM_MWORK")
					{
						continue;
					}
					foreach(TreeNode tnFiglio in selection.Nodes)
					{
						if (tnFiglio.Text == s)
						{
							selection = tnFiglio;
							break;
						}
					}
				}	
			}
			return selection;	
		}
		
#region eventi tvFamiglieSimboli
		#region	tvFamiglieSimboli_AfterSelect
			private void tvFamiglieSimboli_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
			{
				// Thumbnails and items are rebuilt on every selection, so no image from the
				// previous folder survives.
				lvSimboli.Clear();
				ilThumbs.Images.Clear();

				XmlEngine xDoc = new XmlEngine();
			
				ArrayList aSymbols		=(ArrayList)datiSimboli[tvFamiglieSimboli.SelectedNode.Tag];
				// Tags carry their library's root marker, so at most one lookup finds a list; if
				// neither does, the empty list leaves the view empty.
				ArrayList aSymbolsUsr	=(ArrayList)datiSimboliUtente[tvFamiglieSimboli.SelectedNode.Tag];
				
				ArrayList aSymbolsEO=new ArrayList();
				if (aSymbols!=null)
				{
					aSymbolsEO=aSymbols;
				}
				if (aSymbolsUsr !=null)
				{
					aSymbolsEO= aSymbolsUsr;
				}
				
				try
				{
					lvSimboli.SuspendLayout();
				
					// The array is sized to the file count and filled in one pass, so AddRange
					// inserts everything while layout is suspended.
					ListViewItem[] ivi = new ListViewItem[aSymbolsEO.Count];
					int i = 0;
					foreach (System.IO.FileInfo fileInfo in aSymbolsEO) 
					{
							xDoc.LoadDocument(fileInfo.FullName);
							// creates thumbnail symbol
							Bitmap bmp = new Bitmap(ilThumbs.ImageSize.Width, ilThumbs.ImageSize.Height);
							Classes.Symbol.Simbolo s = new Classes.Symbol.Simbolo(xDoc);
							using (Graphics g=Graphics.FromImage(bmp))
							{
								s.DrawToGraphics(g, bmp.Size, Point.Empty);
							}
							// The file name becomes the image key, which OnDrawItem uses to find
							// the thumbnail.
							ilThumbs.Images.Add( fileInfo.Name,bmp );
						
							// Cuts the last six characters, the length of .mdsmb: Pump.mdsmb shows
							// as Pump.
							ListViewItem item = new ListViewItem( fileInfo.Name.Substring(0,fileInfo.Name.Length-6),fileInfo.Name );
							item.ToolTipText=fileInfo.Name.Substring(0,fileInfo.Name.Length-6);
							
							ivi[i++] = item;
					}
					this.lvSimboli.Items.AddRange(ivi);
				}
				finally
				{
					lvSimboli.ResumeLayout();
				}
			}
		#endregion
		#region tvFamiglieSimboli_MouseDown
			private void tvFamiglieSimboli_MouseDown(object sender, MouseEventArgs e)
			{
				if( e.Button == MouseButtons.Right )
				{
					TreeNode node = tvFamiglieSimboli.SelectedNode;
				}
			}
		#endregion
#endregion
		
#region eventi lvSimboli
		#region lvSimboli_MouseClick
		/// <summary>
		/// A left click arms symbol insertion; a right click on a single selected item opens the
		/// symbol menu and cancels any pending insertion.
		/// </summary>
		private void lvSimboli_MouseClick( object sender, MouseEventArgs e )
		{
			if (e.Button == MouseButtons.Left
				&& tvFamiglieSimboli.SelectedNode!=null)
			{
				XmlEngine xDoc = new XmlEngine();
				// Rebuilds the disk path: tag ROOT_SYM_USER\Valves plus Pump.mdsmb becomes the
				// user symbol folder under application data, followed by \Valves\Pump.mdsmb.
				string sPath=tvFamiglieSimboli.SelectedNode.Tag.ToString()+"\\"+lvSimboli.SelectedItems[0].ImageKey.ToString();
				sPath=sPath.Replace("ROOT_SYM_MWORK", ProgramHub.PathEseguibile+"\\"+ProgramHub.DirSimboliESK);
				sPath=sPath.Replace("ROOT_SYM_USER",  ProgramHub.PathApplicationData+"\\"+ProgramHub.DirSimboliUtente);
				
				xDoc.LoadDocument(sPath);
				// maxCoords holds width and height separated by a comma, so 120,80 gives a 120 by
				// 80 size; Convert.ToInt32 throws if either part is not an integer.
				string[] sCoords = xDoc.Get( "maxCoords:value" ).Split(',');
				Size sizeSym = new Size(Convert.ToInt32(sCoords[0]), Convert.ToInt32(sCoords[1]));

				ProgramHub.DisegnoCorrente.OggettoDaInserire		= xDoc;
				ProgramHub.DisegnoCorrente.NomeSimboloSelezionato= (string)lvSimboli.SelectedItems[0].ImageKey.ToString();
				ProgramHub.DisegnoCorrente.PathSimboloSelezionato= (string)tvFamiglieSimboli.SelectedNode.Tag.ToString();
				ProgramHub.DisegnoCorrente.DimensioniOggettoDaInserire = sizeSym;
					
				ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_InsertSymbol;
				return;
			}
			if (e.Button == MouseButtons.Right && lvSimboli.SelectedItems.Count==1) 
			{
				cmMenuSimboliSel.Show(Cursor.Position);
				// Clearing name, path and action means a right click also cancels a symbol armed
				// by an earlier left click.
				ProgramHub.DisegnoCorrente.NomeSimboloSelezionato = "";
				ProgramHub.DisegnoCorrente.PathSimboloSelezionato = "";
				ProgramHub.DisegnoCorrente.Azione = MDAzioneDisegno.MDAD_Null;
			}
		}
		#endregion
#endregion
#region eventi cmContext
		/// <summary>
		/// Resolves the path by swapping only the base root marker for its folder, then hands the
		/// loaded document to the drawing at position 0,0.
		/// </summary>
		private void modificaToolStripMenuItem_Click(object sender, EventArgs e)
		{
			XmlEngine xDoc = new XmlEngine();
			string sPath=tvFamiglieSimboli.SelectedNode.Tag.ToString()+"\\"+lvSimboli.SelectedItems[0].ImageKey.ToString();
			sPath=sPath.Replace("ROOT_SYM_MWORK", ProgramHub.PathEseguibile+"\\"+ProgramHub.DirSimboliESK);
			xDoc.LoadDocument(sPath);
			ProgramHub.DisegnoCorrente.AggiungiSimbolo(xDoc, 0, 0);
		}
		
#endregion

#region	eventi CtrlSimboli
		#region Resize
			private void CtrlSimboli_Resize(object sender, System.EventArgs e)
			{
				// The tree spans the full width at its designer height, and the list takes the
				// rest less a 4-pixel gap, e.g. 250 - 138 - 4 = 108.
				this.tvFamiglieSimboli.Width = this.Width ;
				this.lvSimboli.Width = this.Width ;
				this.lvSimboli.Height = this.Height - this.tvFamiglieSimboli.Height -4;
			}
		#endregion
		#region EnabledChanged
			private void CtrlSimboli_EnabledChanged(object sender, System.EventArgs e)
			{
				foreach (Control ctrl in Controls)
				{
					// Children are hidden as well as disabled, so a disabled control shows only
					// its background.
					ctrl.Enabled = ctrl.Visible = Enabled;
				}
			}
		#endregion
#endregion
		
#region EVENTI cmMenuSimboli		

		/// <summary>
		/// Sets the folder menu from the selected tag. Copy is on for any node; base nodes allow
		/// neither Remove nor Paste; the user root allows Paste only; user subfolders allow both.
		/// With no selection, the items keep their previous state.
		/// </summary>
		void cmMenuSimboliDir_Opening(object sender, System.EventArgs e)
        {
        	string sPrefix="";
			if (tvFamiglieSimboli.SelectedNode!=null)
			{
				sPrefix=tvFamiglieSimboli.SelectedNode.Tag.ToString();
			}
        	if (!sPrefix.Equals(""))
			{
          		this.CopyDirSymbolToolStripMenuItem.Enabled=true;
        		if (sPrefix.Contains("ROOT_SYM_MWORK"))
        		{
					this.RemoveDirSymbolToolStripMenuItem.Enabled=false;
					this.PasteDirSymbolToolStripMenuItem.Enabled=false;				
				}
        		else if (sPrefix.Equals("ROOT_SYM_USER"))
        		{
					this.PasteDirSymbolToolStripMenuItem.Enabled=true;
					this.RemoveDirSymbolToolStripMenuItem.Enabled=false;						
				}
				else 
				{
					
					this.RemoveDirSymbolToolStripMenuItem.Enabled=true;
					this.PasteDirSymbolToolStripMenuItem.Enabled=true;
				}
			}
        }

		/// <summary>
		/// Deletes the selected node's folder recursively, or its file if the path is a file, then
		/// drops just that node from the tree. If sGetPathFromNode throws on an unknown tag or
		/// missing path, the message box shows the error and nothing is deleted.
		/// </summary>
		void RemoveDirSymbolToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
	        string sFullPath="";
			TreeNode tnSel=null;
			
			try
			{
				tnSel = this.tvFamiglieSimboli.SelectedNode;
				sFullPath=this.sGetPathFromNode(tnSel);
				
				if (File.Exists(sFullPath))
				{
					File.Delete(sFullPath);
				}
				if (Directory.Exists(sFullPath))
				{
					Directory.Delete(sFullPath,true);
				}
				this.tvFamiglieSimboli.Nodes.Remove(tnSel);
				// The copied node may be the removed one or lie inside it, so it is forgotten.
				this.tnCopyNode=null;
			}
			catch(Exception eRDS)
			{
				MessageBox.Show(eRDS.Message);
			}
		}

		void CopyDirSymbolToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
			TreeNode tnCopySource=null;
			
			tnCopySource=this.tvFamiglieSimboli.SelectedNode;
			// Only the node is stored; its path is resolved at paste time, so a folder deleted in
			// between makes Paste fail with a message.
			this.tnCopyNode=tnCopySource;
		}	

		/// <summary>
		/// Copies the remembered folder into the selected one. A null tnCopyNode has no tag prefix,
		/// so sGetPathFromNode throws and the message box reports it.
		/// </summary>
		void PasteDirSymbolToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
	        string sCurrentPath="";
			string sIncomingPath="";
			string sNewPath="";
			TreeNode tnCurr=null;
			
			try
			{
				tnCurr = tvFamiglieSimboli.SelectedNode;
				sIncomingPath=this.sGetPathFromNode(tnCopyNode);
				sCurrentPath=this.sGetPathFromNode(tnCurr);				
				
				DirectoryInfo diIncoming = new DirectoryInfo(sIncomingPath);

				sNewPath=Path.Combine(sCurrentPath, diIncoming.Name);
				// Appends _copy until the name is free: pasting Valves beside an existing Valves
				// and Valves_copy yields Valves_copy_copy.
				while (Directory.Exists(sNewPath))
				{
					sNewPath+="_copy";
				}
                FileUtil.CopyFolder(sIncomingPath,sNewPath);
				// A full reload picks up the new folder and its files, and the selection is then
				// cleared.
				LoadTreeFromDir();
				tvFamiglieSimboli.SelectedNode=null;
			}
			catch(Exception eCDS)
			{
				MessageBox.Show(eCDS.Message);
			}
		}

		/// <summary>
		/// Both items start disabled and are enabled only for a single selected item inside the
		/// user library, so base symbols can't be redefined or removed from this menu.
		/// </summary>
		void cmMenuSimboliSel_Opening(object sender, System.EventArgs e)
        {
			string sIdSym="";
			string sPath="";
			this.DefineSymbolToolStripMenuItem.Enabled=false;
			this.RemoveSymbolToolStripMenuItem.Enabled=false;		
			if (this.lvSimboli.SelectedItems.Count==1
				&& this.tvFamiglieSimboli.SelectedNode!=null)
			{
				sPath=this.tvFamiglieSimboli.SelectedNode.Tag.ToString();
				sIdSym=this.lvSimboli.SelectedItems[0].ImageKey.ToString();
			}
        	if (!sIdSym.Equals("") && !sPath.Equals("") && sPath.Contains("ROOT_SYM_USER") )
				{
					this.DefineSymbolToolStripMenuItem.Enabled=true;
					this.RemoveSymbolToolStripMenuItem.Enabled=true;
				}
        }
		
		void DefineSymbolToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
	        TreeNode tnNodoSel=null;
			FormDefinisciSimbolo fSimbolo=null;
			
			try
			{
				tnNodoSel = tvFamiglieSimboli.SelectedNode;
				// The return value is unused; the call throws if the tag has no known root or its
				// path doesn't exist, which stops the method before the form is built.
				this.sGetPathFromNode(tnNodoSel);
	
				fSimbolo = new FormDefinisciSimbolo(this.lvSimboli.SelectedItems[0].ImageKey.ToString(),this.tvFamiglieSimboli.SelectedNode.Tag.ToString());
				// The form reports a load failure through bLoadError; on failure it is disposed
				// instead of shown, otherwise it is shown modeless with this control as owner.
				if (!fSimbolo.bLoadError)
				{
					fSimbolo.Show(this);
				}
				else
				{
					fSimbolo.Dispose();
				}
			}
			catch(Exception eDS)
			{
				MessageBox.Show(eDS.Message);
			}
		}
		
		void RemoveSymbolToolStripMenuItem_Click(object sender, System.EventArgs e)
		{
	        string sSymbolName="";
	        string sFullPath="";
			
			object oPreservaSelezione=null;
			TreeNode tnNodoSel=null;			
			
			try
			{
				// The tag is kept because LoadTreeFromDir replaces every node, leaving the old
				// node detached.
				tnNodoSel = tvFamiglieSimboli.SelectedNode;
				//preservo la selezione del nodo
				oPreservaSelezione = tnNodoSel.Tag;
				
				sSymbolName=this.lvSimboli.SelectedItems[0].ImageKey.ToString();
					
				#region eliminazione simboli aggiuntivi
				// Extra records are removed before the file. For Pump.mdsmb in
				// ROOT_SYM_USER\Valves, the database gets Pump and DirSimboliUtente\Valves, a path
				// without the application-data prefix. If this call throws, the file stays on
				// disk.
				CustomDB.CustomDB db=new CustomDB.CustomDB();
				//rimuove record aggiuntivi
				db.iRemoveSymbol(sSymbolName.Substring(0,sSymbolName.Length-".mdsmb".Length), tnNodoSel.Tag.ToString().Replace("ROOT_SYM_USER", ProgramHub.DirSimboliUtente));
				#endregion
	

				//rimuove file principale				
				sFullPath=this.sGetPathFromNode(tnNodoSel)+"\\"+sSymbolName;				
				if (File.Exists(sFullPath))
				{
					File.Delete(sFullPath);
				}
				LoadTreeFromDir();
				// Selects the node with the same tag in the rebuilt tree, which also refills the
				// list through AfterSelect.
				tvFamiglieSimboli.SelectedNode=this.tnSelezionaNodo(oPreservaSelezione);
			}
			catch(Exception eRDS)
			{
				MessageBox.Show(eRDS.Message);
			}
		}
		
		/// <summary>
		/// Turns a tag into an absolute path by replacing its root marker with the library folder,
		/// so ROOT_SYM_MWORK\Electric becomes the executable folder, then the base symbol folder,
		/// then \Electric. A null node or unknown marker throws the GestioneSimboli text, and a
		/// path that is neither a file nor a directory throws the PathInesistente text.
		/// </summary>
		string sGetPathFromNode(TreeNode tnNode)
		{
			string result="";
			string s="";
			string baseDir="";
			string sPrefix="";

			if (tnNode!=null)
			{
				s=tnNode.Tag.ToString();
			}
			if (s.StartsWith("ROOT_SYM_USER"))
			{
				sPrefix="ROOT_SYM_USER";
				baseDir = ProgramHub.PathApplicationData+"\\"+ProgramHub.DirSimboliUtente;
			}
			else if (s.StartsWith("ROOT_SYM_MWORK"))
			{
				sPrefix="ROOT_SYM_MWORK";
				baseDir = ProgramHub.PathEseguibile+"\\"+ProgramHub.DirSimboliESK;
			}
			else
			{
				throw new Exception (ProgramHub.LanguageItem("GestioneSimboli:testo"));
			}
			
			result = s.Replace(sPrefix,baseDir);
			if (!File.Exists(result) && !Directory.Exists(result))
			{
				throw new Exception (ProgramHub.LanguageItem("PathInesistente :testo"));
			}
			return result;
		}
		#endregion

        #region Component Designer generated code
        /// <summary>
        /// Releases used resources
        /// </summary>
        /// <param name="disposing">True if managed resources must be freed</param>
        protected override void Dispose( bool disposing )
        {
            // Disposing the container also disposes the image list and context menus that were
            // created with it.
            if( disposing && components != null )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }
              
       #endregion
		
        
		
         #region InitializeComponent
         /// <summary>
         /// Creates the child controls: the 48-pixel ImageList size drives the thumbnail bitmaps,
         /// and the folder and symbol menus get their items and Opening handlers after layout
         /// resumes.
         /// </summary>
         private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ilThumbs = new System.Windows.Forms.ImageList(this.components);
			this.tvFamiglieSimboli = new System.Windows.Forms.TreeView();
			this.cmContext = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.modificaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RemoveDirSymbolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.CopyDirSymbolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.PasteDirSymbolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.DefineSymbolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.RemoveSymbolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.lvSimboli = new CalmeRex.Controls.SymbolListView();
			this.cmContext.SuspendLayout();
			this.cmMenuSimboliDir = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmMenuSimboliDir.SuspendLayout();
			this.cmMenuSimboliSel = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.cmMenuSimboliSel.SuspendLayout();
			this.SuspendLayout();
			// 
			// ilThumbs
			// 
			this.ilThumbs.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
			this.ilThumbs.ImageSize = new System.Drawing.Size(48, 48);
			this.ilThumbs.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// tvFamiglieSimboli
			// 
			this.tvFamiglieSimboli.Dock = System.Windows.Forms.DockStyle.Top;
			this.tvFamiglieSimboli.HideSelection = false;
			this.tvFamiglieSimboli.Indent = 19;
			this.tvFamiglieSimboli.Location = new System.Drawing.Point(0, 0);
			this.tvFamiglieSimboli.Name = "tvFamiglieSimboli";
			this.tvFamiglieSimboli.PathSeparator = ".";
			this.tvFamiglieSimboli.Size = new System.Drawing.Size(221, 138);
			this.tvFamiglieSimboli.TabIndex = 4;
			this.tvFamiglieSimboli.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvFamiglieSimboli_AfterSelect);
			this.tvFamiglieSimboli.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvFamiglieSimboli_MouseDown);
			// 
			// cmContext
			// 
			this.cmContext.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
									this.modificaToolStripMenuItem});
			this.cmContext.Name = "cmContext";
			this.cmContext.Size = new System.Drawing.Size(125, 26);
			// 
			// modificaToolStripMenuItem
			// 
			this.modificaToolStripMenuItem.Name = "modificaToolStripMenuItem";
			this.modificaToolStripMenuItem.Size = new System.Drawing.Size(124, 22);
			this.modificaToolStripMenuItem.Text = "Modifica";
			this.modificaToolStripMenuItem.Click += new System.EventHandler(this.modificaToolStripMenuItem_Click);
			// 
			// lvSimboli
			// 
			this.lvSimboli.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.lvSimboli.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
			this.lvSimboli.HideSelection = false;
			this.lvSimboli.LargeImageList = this.ilThumbs;
			this.lvSimboli.Location = new System.Drawing.Point(0, 144);
			this.lvSimboli.MultiSelect = false;
			this.lvSimboli.Name = "lvSimboli";
			this.lvSimboli.OwnerDraw = true;
			this.lvSimboli.ShowItemToolTips = true;
			this.lvSimboli.Size = new System.Drawing.Size(221, 106);
			this.lvSimboli.TabIndex = 5;
			this.lvSimboli.UseCompatibleStateImageBehavior = false;
			this.lvSimboli.MouseClick += new System.Windows.Forms.MouseEventHandler(this.lvSimboli_MouseClick);
			// 
			// CtrlSimboli
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.tvFamiglieSimboli);
			this.Controls.Add(this.lvSimboli);
			this.Name = "CtrlSimboli";
			this.Size = new System.Drawing.Size(221, 250);
			this.Resize += new System.EventHandler(this.CtrlSimboli_Resize);
			this.EnabledChanged += new System.EventHandler(this.CtrlSimboli_EnabledChanged);
			this.cmContext.ResumeLayout(false);
			this.cmMenuSimboliDir.ResumeLayout(false);
			this.cmMenuSimboliSel.ResumeLayout(false);
			this.ResumeLayout(false);
			//
			// cmMenuSimboliSel
			// 
			this.cmMenuSimboliSel.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.DefineSymbolToolStripMenuItem,this.RemoveSymbolToolStripMenuItem});
			this.cmMenuSimboliSel.Name = "cmMenuSimboliSel";
			this.cmMenuSimboliSel.Size = new System.Drawing.Size(233, 320);
			this.cmMenuSimboliSel.Opening += new System.ComponentModel.CancelEventHandler(this.cmMenuSimboliSel_Opening);
			// 
			// cmMenuSimboliDir
			// 
			this.cmMenuSimboliDir.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {this.RemoveDirSymbolToolStripMenuItem, this.CopyDirSymbolToolStripMenuItem, this.PasteDirSymbolToolStripMenuItem});
			this.cmMenuSimboliDir.Name = "cmMenuSimboliDir";
			this.cmMenuSimboliDir.Size = new System.Drawing.Size(233, 320);
			this.cmMenuSimboliDir.Opening += new System.ComponentModel.CancelEventHandler(this.cmMenuSimboliDir_Opening);
			// 
			// RemoveDirSymbolToolStripMenuItem
			// 
			this.RemoveDirSymbolToolStripMenuItem.Name = "RemoveDirSymbolToolStripMenuItem";
			this.RemoveDirSymbolToolStripMenuItem.Size = new System.Drawing.Size(233, 320);
			this.RemoveDirSymbolToolStripMenuItem.Text = "Elimina";
			this.RemoveDirSymbolToolStripMenuItem.Click += new System.EventHandler(this.RemoveDirSymbolToolStripMenuItem_Click);
			// 
			// CopyDirSymbolToolStripMenuItem
			// 
			this.CopyDirSymbolToolStripMenuItem.Name = "CopyDirSymbolToolStripMenuItem";
			this.CopyDirSymbolToolStripMenuItem.Size = new System.Drawing.Size(233, 320);
			this.CopyDirSymbolToolStripMenuItem.Text = "Copia";
			this.CopyDirSymbolToolStripMenuItem.Click += new System.EventHandler(this.CopyDirSymbolToolStripMenuItem_Click);
			// 
			// PasteDirSymbolToolStripMenuItem
			// 
			this.PasteDirSymbolToolStripMenuItem.Name = "PasteDirSymbolToolStripMenuItem";
			this.PasteDirSymbolToolStripMenuItem.Size = new System.Drawing.Size(233, 320);
			this.PasteDirSymbolToolStripMenuItem.Text = "Incolla";
			this.PasteDirSymbolToolStripMenuItem.Click += new System.EventHandler(this.PasteDirSymbolToolStripMenuItem_Click);
			// 
			// DefineSymbolToolStripMenuItem
			// 
			this.DefineSymbolToolStripMenuItem.Name = "DefineSymbolToolStripMenuItem";
			this.DefineSymbolToolStripMenuItem.Size = new System.Drawing.Size(233, 320);
			this.DefineSymbolToolStripMenuItem.Text = "Definisci";
			this.DefineSymbolToolStripMenuItem.Click += new System.EventHandler(this.DefineSymbolToolStripMenuItem_Click);
			// 
			// RemoveSymbolToolStripMenuItem
			// 
			this.RemoveSymbolToolStripMenuItem.Name = "RemoveSymbolToolStripMenuItem";
			this.RemoveSymbolToolStripMenuItem.Size = new System.Drawing.Size(233, 320);
			this.RemoveSymbolToolStripMenuItem.Text = "Elimina";
			this.RemoveSymbolToolStripMenuItem.Click += new System.EventHandler(this.RemoveSymbolToolStripMenuItem_Click);
		}
		#endregion

    }

    /// <summary>
	/// Designer Symbols List View
	/// </summary>
	public class SymbolListView : ListView
	{
		#region Costruttore
		/// <summary>
		/// Costructor
		/// </summary>
		public SymbolListView()
		{
			// Owner drawing routes every item through OnDrawItem, and large-icon view gives each
			// item a thumbnail-sized cell.
			OwnerDraw = true;
			View = View.LargeIcon;
		}
		#endregion

		/// <summary>
		/// Called when Item is drawn
		/// </summary>
		/// <param name="e">DrawListViewItemEventArgs</param>
		protected override void OnDrawItem (DrawListViewItemEventArgs e)
		{
			// The thumbnail is found by ImageKey, the file name set in AfterSelect; the name text
			// starts 2 pixels below the image.
			Image img	= e.Item.ImageList.Images[e.Item.ImageKey];
			int iX		= e.Bounds.Width - 4;
			int iY		= e.Bounds.Y + img.Height + 2;
			
			StringBuilder sb	= new StringBuilder();
			// One line's height, rounded up from the measured height of X, used for the frame and
			// the label box.
			int iFontHeight = (int)System.Math.Ceiling(e.Graphics.MeasureString("X", e.Item.Font).Height);
			
			int iDotsWidth = GraphicUtils.MeasureDisplayStringWidth(e.Graphics, "...", e.Item.Font);
			
			Pen pen = new Pen(Color.Gray);
			pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
			// The label width comes from GetTextSize, with the item width passed as both limits.
			Size sizeText=GetTextSize(e.Graphics, e.Item.Text,e.Item.Font, e.Bounds.Width, e.Bounds.Width);

			//Draw Symbol Thumbnail
			e.Graphics.DrawImage(img, e.Bounds.X + 2, e.Bounds.Y + 2);
			
			//Draw Selection rectangle
			e.Graphics.DrawRectangle(pen, e.Bounds.X, e.Bounds.Y, iX ,img.Height + iFontHeight / 2);
			
			//Draw Symbol name rectangle, filled and bordered
			//lascio un font per il rettangolo
			e.Graphics.FillRectangle(Brushes.LightYellow,
			                         e.Bounds.X+1, e.Bounds.Y + img.Height + 2,
			                         sizeText.Width, 
			                         iFontHeight );
			
			e.Graphics.DrawRectangle(Pens.Black,
			                         e.Bounds.X+1, e.Bounds.Y + img.Height + 2,
			                         sizeText.Width, 
			                         iFontHeight );

			//Draw Symbol name, stripping name if too long
			for (int i = 0; i < e.Item.Text.Length; i++)
			{
				// Adds characters until the next one would reach the item width, then draws what
				// fits with its last three characters replaced by an ellipsis: if 10 characters
				// fit, 7 are drawn plus the ellipsis. sb is then reset, so the plain draw below is
				// skipped.
				if (GraphicUtils.MeasureDisplayStringWidth(e.Graphics, sb.ToString() +e.Item.Text[i].ToString(), e.Item.Font) >= e.Bounds.Width)
				{
					e.Graphics.DrawString(sb.ToString().Substring(0, sb.ToString().Length-3) + "...", e.Item.Font,new SolidBrush(e.Item.ForeColor), e.Bounds.X, iY);
					sb = new StringBuilder();
					break;
				}
				else
				{
					sb.Append(e.Item.Text[i].ToString());
				}
			}
			// Reached only when the whole name fits.
			if (sb.Length > 0)
				e.Graphics.DrawString(sb.ToString(), e.Item.Font,new SolidBrush(e.Item.ForeColor), e.Bounds.X, iY);
		}
		
		/// <summary>
		/// Gets the minimum size whic still contains the whole text within maximum size
		/// </summary>
		/// <param name="_g">The actual <see cref="Graphics"/> used for display</param>
		/// <param name="_sText"></param>
		/// <param name="_fnt"></param>
		/// <param name="_iBoundsWidth"></param>
		/// <param name="_iMaxTextWidth"></param>
		private Size GetTextSize(Graphics _g, string _sText, Font _fnt, int _iBoundsWidth, int _iMaxTextWidth)
		{
			// Splits the text into width-limited lines and returns their width and total height. A
			// new line starts whenever adding a character reaches _iBoundsWidth; each line adds
			// one font height, plus one more for the last line. The width is set at a wrap only
			// when the measured width exceeds _iMaxTextWidth, and then to the text before that
			// character; the last such wrap wins. Without such a wrap, the width is that of the
			// final segment, so a short name gets its own width and one line height.
			string sTmp="";
			int iResultWidth=0;
			int iResultHeight=0;
			int iMeasuredWidth=0;
			
			int iFontHeight = (int)System.Math.Ceiling(_g.MeasureString("X", _fnt).Height);
			
			for (int i = 0; i < _sText.Length; i++)
			{
				iMeasuredWidth= GraphicUtils.MeasureDisplayStringWidth(_g, sTmp +_sText[i].ToString(), _fnt);
				if (iMeasuredWidth >= _iBoundsWidth)
				{
					if (iMeasuredWidth > _iMaxTextWidth)
					{
						iResultWidth=GraphicUtils.MeasureDisplayStringWidth(_g, sTmp, _fnt);
					}
					iResultHeight+=iFontHeight;
					
					sTmp="";
				}
				sTmp+=_sText[i].ToString();
			}
			if (iResultWidth==0)
			{
				iResultWidth=GraphicUtils.MeasureDisplayStringWidth(_g, sTmp, _fnt);
			}
			iResultHeight+=iFontHeight;
			return new Size(iResultWidth, iResultHeight);
		}
	}
}
