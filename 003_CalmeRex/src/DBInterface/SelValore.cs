/*
 * Shows a dialog in which the user picks one value of the current parameter for the current
 * series. The values come from an Access database over ODBC, and the choice is written into the
 * shared Config. On load the form reads captions and sizes from ProgramHub and opens the
 * connection. FillCombo then loads the parameter's values into VALORE and hides any that KLM2
 * links to choices already stored in dato.SELEZIONE. The visible list and a hidden ID list are
 * filled in step, so a double-click or the confirm button maps the chosen row back to its value ID
 * and fills SELEZIONE; both buttons then close the connection and the form.
 */
using System;
using System.Data;
using System.Data.Odbc;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.IO;
using System.Text;
using CalmeRex;
using CalmeRex.Dialogs;
using CalmeRex.Classes;

namespace CalmeRex.DBInterface
	{
 	public class SelValore : System.Windows.Forms.Form
 		{
 		private System.Windows.Forms.Label Titolo;
 		private PictureBox Icona;
		private Label Riga;
		private ListBox List;
		private Label LBL01;
		private PictureBox Marchio;
		/// <summary>
		/// Hidden list that holds the value ID for each row of List at the same index; the two
		/// lists must be filled and cleared together.
		/// </summary>
		private ListBox ListID;
		private Button BTNconferma;
		private Button BTNannulla;

		/// <summary>
		/// Opened by OpenDB during load and closed by either button or by Dispose.
		/// </summary>
		public System.Data.Odbc.OdbcConnection conn = new  OdbcConnection();
		/// <summary>
		/// Appended to M1 in FillCombo to form the name of the description table that is queried.
		/// </summary>
		public String Lingua = "";
		public String Path = "";
		public String Database = "";

		/// <summary>
		/// Slot 0 is not a value: after FillCombo its ID holds the count of loaded rows, and slots
		/// 1 to that count hold the rows, so at most 63 rows fit.
		/// </summary>
		public Valori[] VALORE = new Valori[64];	
		public String title="";
		public String prompt1="";
		public String prompt2="";	
	
		public int IDP;				// ID del parametro visualizzo
		public int ordinale;		// ordinale del parametro
		public int ordinaleValore;	// lordinale del OPR
		
    	/// <summary>
    	/// Shared configuration: FillCombo reads GENERALE.IDparametro, SERIE and SELEZIONE from it,
    	/// and List_DoubleClick writes GENERALE.IDvalore and one SELEZIONE slot back.
    	/// </summary>
    	private Config dato;  
		public SelValore(Config _dato)
			{
			InitializeComponent();
			dato = _dato;
			}
    	
		/// <summary>
		/// Order matters here: GENERALE.Path and Database must be set before OpenDB, and Lingua and
		/// IDP must be set before FillCombo.
		/// </summary>
		void Form_Load(object sender, System.EventArgs e)
    		{
      		Text = ProgramHub.LanguageItem("DBInterface.SelValore.Caption:name");

			dato.GENERALE.Lingua = ProgramHub.LanguageItem("DBInterface.Generale.SiglaLingua:name");
			// Path ends with a backslash so OpenDB can append the database file name directly.
			dato.GENERALE.Path = Application.StartupPath + ("\\Database\\");
			dato.GENERALE.Database = ProgramHub.CommonDataItem("DBInterface.DataBase:name");
			dato.GENERALE.PathIco = ProgramHub.CommonDataItem("DBInterface.PathIco:name");

			BTNannulla.Text = ProgramHub.LanguageItem("DBInterface.SelValore.BTNannulla:name");
			BTNconferma.Text = ProgramHub.LanguageItem("DBInterface.SelValore.BTNconferma:name");
            Titolo.Text = dato.SERIE.DESCRIZIONE;
            LBL01.Text = dato.PARAMETRO[GetOrdine(dato.GENERALE.IDparametro)].DESCRIZIONE;         
			
			this.Top   = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Top:name"));
            this.Left  = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Left:name"));		
            this.Width = Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.Width:name"));	
            this.Height= Convert.ToInt32(ProgramHub.CommonDataItem("DBInterface.H2:name"));
			
			title=ProgramHub.LanguageItem("DBInterface.SelValore.Title:name");	
			prompt1=ProgramHub.LanguageItem("DBInterface.SelValore.Prompt1:name");
			prompt2=ProgramHub.LanguageItem("DBInterface.SelValore.Prompt2:name");
       							
			Lingua = dato.GENERALE.Lingua;
			IDP = dato.GENERALE.IDparametro;
			ordinale = GetOrdine(IDP);	
			
			OpenDB();
			FillCombo();
			
			// Runs the layout once so the controls fit the size just read from settings.
			Form_Resize(null,null); 			
 		}
 		
        void Form_Resize(object sender, System.EventArgs e)
				{
				Marchio.Bounds=new Rectangle(4,4,240,100);  
				Titolo.Bounds=new Rectangle(Marchio.Right+4,Marchio.Top,ClientSize.Width-(Marchio.Right+8),120);
				Icona.Bounds=new Rectangle(Marchio.Left,Marchio.Bottom+4,240,244);				
		
 				LBL01.Bounds=new Rectangle(Icona.Right+4,Icona.Top,Titolo.Width,24);   
				List.Bounds=new Rectangle(Icona.Right+4,LBL01.Bottom+4,Titolo.Width,220);
                Riga.Bounds=new Rectangle(Marchio.Left,Icona.Top+Icona.Height+2,ClientSize.Width-8,30);

				BTNconferma.Bounds=new Rectangle(Riga.Right-82,Riga.Top+2,80,26);
				BTNannulla.Bounds=new Rectangle(Riga.Right-164,Riga.Top+2,80,26);								
				}
				
		void FillCombo()
			{
			int x = 0;	
			int y = 0;
			int z = 0;
			int j = 0;	
			String sqlCmd = "";
			
			// With no valid parameter nothing is loaded, and the icon is left as it was.
			if (IDP < 1)
				return;

			OdbcCommand cmd = new OdbcCommand();
			
			sqlCmd = " SELECT ";
			sqlCmd = sqlCmd + " M1" + Lingua + ".CODICE, ";
			sqlCmd = sqlCmd + " M1" + Lingua + ".SUB_CODICE, ";
			sqlCmd = sqlCmd + " M1" + Lingua + ".DESCRIZIONE,";
       		sqlCmd = sqlCmd + " KLM.ID_VALORE ";			
			sqlCmd = sqlCmd + " FROM KLM INNER JOIN M1" + Lingua + " ON ";
			sqlCmd = sqlCmd +	" (KLM.ID_VALORE = M1" + Lingua + ".ID_VALORE) AND (KLM.ID_ATTR = M1" + Lingua + ".ID_ATTR)";
			sqlCmd = sqlCmd +		" WHERE (((KLM.ID_SERIE)=" + dato.SERIE.ID + ")";
			sqlCmd = sqlCmd +		" AND ((KLM.ID_ATTR)=" + IDP + ") ";
			sqlCmd = sqlCmd +		" );";

			cmd.CommandText = sqlCmd;
			cmd.Connection = conn;
			OdbcDataReader dr =  cmd.ExecuteReader();			
			
			// x counts rows from 1, because slot 0 is reserved for the count; each row starts
			// visible, and a null column leaves that field of the slot unchanged.
			while (dr.Read() == true)
				{
				x++;
				VALORE[x].VISIBILE = "S";

				if (!dr.IsDBNull(3)) VALORE[x].ID = dr.GetInt32(3);
				if (!dr.IsDBNull(0)) VALORE[x].CODICE = dr.GetString(0);
				if (!dr.IsDBNull(1)) VALORE[x].SUB_CODICE = dr.GetString(1);
				if (!dr.IsDBNull(2)) VALORE[x].DESCRIZIONE = dr.GetString(2);
				}
			dr.Close();
			VALORE[0].ID = x;

			// Selection slots 1 to 8 are checked; a slot with IDPARAMETRO above zero holds an
			// earlier choice whose links may exclude values here.
			for (int i=1; i<9;i++)
				{
				y = dato.SELEZIONE[i].IDPARAMETRO ;	
				z = dato.SELEZIONE[i].IDVALORE;

				if (y > 0)
					{
					// Finds values of this parameter that KLM2 links from value z of parameter y;
					// for example, a row (series, y, z, link value 7, IDP) hides the entry whose
					// ID is 7.
					sqlCmd = " SELECT KLM2.ID_VALORE_LINK FROM KLM2 WHERE ( ";
			   		sqlCmd = sqlCmd +	" ((KLM2.ID_SERIE)=" + dato.SERIE.ID + ") ";
			   		sqlCmd = sqlCmd +	" AND ((KLM2.ID_ATTR)=" + y + ") ";
				   	sqlCmd = sqlCmd +	" AND ((KLM2.ID_VALORE)=" + z + ") ";
				   	sqlCmd = sqlCmd + " AND ((KLM2.ID_ATTR_LINK)=" + IDP + ") ";
				   	sqlCmd = sqlCmd +	" );";
					
					cmd.CommandText = sqlCmd;
					cmd.Connection = conn;
					dr =  cmd.ExecuteReader();			
					while (dr.Read() == true)
						{
						j = dr.GetInt32(0);
							for (int h=1; h<=x;h++)
								{
								if (VALORE[h].ID == j)
									VALORE[h].VISIBILE = "N";
								}
						}									
					
					dr.Close();

					// Also hides values of this parameter that KLM2 links to the earlier choice in reverse.
					sqlCmd = " SELECT KLM2.ID_VALORE FROM KLM2  WHERE ( ";
			   		sqlCmd = sqlCmd +	" ((KLM2.ID_SERIE)=" + dato.SERIE.ID + ") ";
			   		sqlCmd = sqlCmd +	" AND ((KLM2.ID_ATTR)=" + IDP + ") ";
				   	sqlCmd = sqlCmd +	" AND ((KLM2.ID_VALORE_LINK)=" + z + ") ";
				   	sqlCmd = sqlCmd + " AND ((KLM2.ID_ATTR_LINK)=" + y + ") ";
				   	sqlCmd = sqlCmd +	" );";
					
					cmd.CommandText = sqlCmd;
					cmd.Connection = conn;
					dr =  cmd.ExecuteReader();			
					while (dr.Read() == true)
						{
						j = dr.GetInt32(0);
							for (int h=1; h<=x;h++)
								{
								if (VALORE[h].ID == j)
									VALORE[h].VISIBILE = "N";
								}
						}									
					}	
				dr.Close();

				// The list is rebuilt on every pass, so after the last pass it reflects every
				// hide; only rows marked S are added, each with its ID at the same index in
				// ListID.
				List.Items.Clear();
				ListID.Items.Clear();
				for (int h=1; h<=VALORE[0].ID;h++)
					{
					if (VALORE[h].VISIBILE == "S")
						{
						List.Items.Add(VALORE[h].CODICE + " - " + VALORE[h].DESCRIZIONE);
						ListID.Items.Add(VALORE[h].ID);
						}
					}
				}

			// The icon path is the startup folder plus PathIco plus the family icon; a missing
			// file leaves the picture empty.
			String fileName = Application.StartupPath + dato.GENERALE.PathIco + dato.FAMIGLIA.ICONA;
			if (File.Exists(fileName))
				Icona.Image = Image.FromFile(fileName);
			else
				Icona.Image = null;	
			}

		/// <summary>
		/// Also wired to the confirm button, so both actions take the same path.
		/// </summary>
		void List_DoubleClick(object sender, System.EventArgs e)
    		{
		    int z = -1;		
    		int k = -1;		

			// Reset first so that, with no row selected, the caller sees -1, and the form stays
			// open.
			dato.GENERALE.IDvalore =-1;
			z = System.Convert.ToInt16(List.SelectedIndex);
			if (z < 0) return;
			// Selecting the same index in ListID turns the visible row into its value ID.
			ListID.SelectedIndex = z;
			k = System.Convert.ToInt32(ListID.SelectedItem);
			dato.GENERALE.IDvalore = k;
			
			for (int i=1; i<= VALORE[0].ID;i++)
				{
				if (VALORE[i].ID == k) //	Cod, sub cod dscrizione in dato.SELEZIONE[ordinale]
					{		
					ordinaleValore = i;
					// The selection is stored at the parameter's ordinal, the same slot index that
					// FillCombo's link checks read for later parameters.
					dato.SELEZIONE[ordinale].IDVALORE = k;
					dato.SELEZIONE[ordinale].IDPARAMETRO = IDP;
					dato.SELEZIONE[ordinale].CODICE = VALORE[i].CODICE;
					dato.SELEZIONE[ordinale].SUB_CODICE = VALORE[i].SUB_CODICE;
					dato.SELEZIONE[ordinale].DESCRIZIONE = VALORE[i].DESCRIZIONE;
					dato.SELEZIONE[ordinale].INPUT = "";

					if (dato.PARAMETRO[ordinale].VARIABILE)
						{
						string sub_codice = dato.SELEZIONE[ordinale].SUB_CODICE;
						// SUB_CODICE is read as comma-separated min, max and step; "10,200,5"
						// gives 10, 200 and 5.
						int ValoreMin = GetValue(sub_codice,1);
						int ValoreMax = GetValue(sub_codice,2);
						int Passo = GetValue(sub_codice,3);
						
						string titleVAR = title + " " + dato.PARAMETRO[ordinale].DESCRIZIONE;
						string textVAR = prompt1 + " " + ValoreMin + "  " + ValoreMax + "  " + prompt2 + " " + dato.PARAMETRO[ordinale].DESCRIZIONE;
						// The number dialog opens at the list's offset added to the form's
						// position; INPUT stays empty unless it returns OK.
						InputValore acquisizione = new InputValore(titleVAR, textVAR,ValoreMin, ValoreMax, Passo, Left+List.Left, Top+List.Top);
						if (acquisizione.ShowDialog()== DialogResult.OK)
							dato.SELEZIONE[ordinale].INPUT = Convert.ToString(acquisizione.ValoreScelto);
						
						}	
					}
				}
			// Runs whether or not a matching entry was found.
			CloseDB();
			Close();
			}

		/// <summary>
		/// Builds an ODBC connection to the Access file at GENERALE.Path plus GENERALE.Database, so
		/// it must run after Form_Load has set both.
		/// </summary>
		void OpenDB()
			{
			OdbcConnectionStringBuilder builder = new  OdbcConnectionStringBuilder();
			builder.Clear();		
			builder.Driver = "Microsoft Access Driver (*.mdb)";		
			builder.Add("Dbq",dato.GENERALE.Path+dato.GENERALE.Database);
			builder.Add("Pwd","<DB_PASSWORD>");
			conn.ConnectionString = builder.ConnectionString;
			conn.Open();
			}				
						
		void CloseDB()
			{
			conn.Close();
			}	
			
		/// <summary>
		/// Returns the integer in the comma-separated field at position posizione, counting from 1.
		/// For "10,200,5" and position 2, the text becomes "10,200,5,", the commas at 2 and 6 give
		/// the fields "10" and "200", and 200 is returned.
		/// </summary>
		int GetValue(string dato, int posizione)
			{
			int ret=0,old=0,count=0,y=0;
			string buffer="";
			string test;
			
			// The trailing comma terminates the last field so the loop finds it.
			test=dato+",";
			do {
				y = test.IndexOf(",",old);
				if (y < 0) break;
				count++;
				
				buffer = test.Substring(old,y-old);
				old=y+1;
				// A field that is empty or not a number yields 0.
				try{
					ret=Convert.ToInt32(buffer);
					}
				catch {ret = 0;}	
							
				if (count == posizione) return ret;
				} while (y > -1);
			// Reached only when posizione exceeds the field count; the last field's value is
			// returned, so "10,200" at position 3 gives 200.
			return ret;
			}											
		
		/// <summary>
		/// Returns the first index from 1 to 10 whose PARAMETRO ID matches, or -1 if none does.
		/// </summary>
		int GetOrdine(int idpar)
			{
			int x = -1;
			for (int i=1; i<=10; i++)
			if (dato.PARAMETRO[i].ID == idpar)
				{
				x = i;
				break;
				}
			return x;
			}

		/// <summary>
		/// Leaves GENERALE.IDvalore and SELEZIONE unchanged by this form.
		/// </summary>
		void BTNannulla_Click(object sender, EventArgs e)
			{
			CloseDB();
			Close();		
			}

    	protected override void Dispose( bool disposing )
    		{
			if(disposing && components != null)
				{
				components.Dispose();
				}
			// Closes the connection when the form is disposed, which also covers the case where
			// neither button was used.
			if(disposing)
				{
				conn.Close();
				}
      		base.Dispose(disposing);
    		}    	

		#region Codice generato da Progettazione Windows Form
		private IContainer components;
		/// <summary>
		/// The positions set here are replaced by Form_Resize on load.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelValore));
			this.Titolo = new System.Windows.Forms.Label();
			this.Icona = new System.Windows.Forms.PictureBox();
			this.Riga = new System.Windows.Forms.Label();
			this.List = new System.Windows.Forms.ListBox();
			this.LBL01 = new System.Windows.Forms.Label();
			this.Marchio = new System.Windows.Forms.PictureBox();
			this.ListID = new System.Windows.Forms.ListBox();
			this.BTNconferma = new System.Windows.Forms.Button();
			this.BTNannulla = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.Icona)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.Marchio)).BeginInit();
			this.SuspendLayout();
			// 
			// Titolo
			// 
			this.Titolo.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
			this.Titolo.BackColor = System.Drawing.Color.White;
			this.Titolo.Cursor = System.Windows.Forms.Cursors.No;
			this.Titolo.Font = new System.Drawing.Font("Arial", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Titolo.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(125)))), ((int)(((byte)(125)))));
			this.Titolo.Location = new System.Drawing.Point(214, 42);
			this.Titolo.Name = "Titolo";
			this.Titolo.Size = new System.Drawing.Size(537, 81);
			this.Titolo.TabIndex = 1;
			this.Titolo.Text = "Cilindri serie ISO 6431 STD";
			this.Titolo.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Icona
			// 
			this.Icona.BackColor = System.Drawing.Color.Gray;
			this.Icona.Location = new System.Drawing.Point(8, 129);
			this.Icona.Name = "Icona";
			this.Icona.Size = new System.Drawing.Size(196, 184);
			this.Icona.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.Icona.TabIndex = 2;
			this.Icona.TabStop = false;
			// 
			// Riga
			// 
			this.Riga.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
			this.Riga.Location = new System.Drawing.Point(5, 344);
			this.Riga.Name = "Riga";
			this.Riga.Size = new System.Drawing.Size(746, 38);
			this.Riga.TabIndex = 15;
			// 
			// List
			// 
			this.List.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.List.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
			this.List.FormattingEnabled = true;
			this.List.ItemHeight = 20;
			this.List.Location = new System.Drawing.Point(236, 153);
			this.List.Name = "List";
			this.List.Size = new System.Drawing.Size(515, 144);
			this.List.TabIndex = 16;
			this.List.DoubleClick += new System.EventHandler(this.List_DoubleClick);
			// 
			// LBL01
			// 
			this.LBL01.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.LBL01.ForeColor = System.Drawing.Color.Black;
			this.LBL01.Location = new System.Drawing.Point(233, 129);
			this.LBL01.Name = "LBL01";
			this.LBL01.Size = new System.Drawing.Size(485, 21);
			this.LBL01.TabIndex = 17;
			this.LBL01.Text = "Titolo";
			// 
			// Marchio
			// 
			this.Marchio.BackColor = System.Drawing.Color.White;
			this.Marchio.Image = ((System.Drawing.Image)(resources.GetObject("Marchio.Image")));
			this.Marchio.Location = new System.Drawing.Point(12, 42);
			this.Marchio.Name = "Marchio";
			this.Marchio.Size = new System.Drawing.Size(196, 81);
			this.Marchio.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.Marchio.TabIndex = 18;
			this.Marchio.TabStop = false;
			// 
			// ListID
			// 
			this.ListID.FormattingEnabled = true;
			this.ListID.Location = new System.Drawing.Point(834, 42);
			this.ListID.Name = "ListID";
			this.ListID.Size = new System.Drawing.Size(74, 160);
			this.ListID.TabIndex = 19;
			this.ListID.Visible = false;
			// 
			// BTNconferma
			// 
			this.BTNconferma.Location = new System.Drawing.Point(656, 355);
			this.BTNconferma.Name = "BTNconferma";
			this.BTNconferma.Size = new System.Drawing.Size(85, 27);
			this.BTNconferma.TabIndex = 20;
			this.BTNconferma.Text = "Conferma";
			this.BTNconferma.UseVisualStyleBackColor = true;
			this.BTNconferma.Click += new System.EventHandler(this.List_DoubleClick);
			// 
			// BTNannulla
			// 
			this.BTNannulla.Location = new System.Drawing.Point(549, 355);
			this.BTNannulla.Name = "BTNannulla";
			this.BTNannulla.Size = new System.Drawing.Size(85, 27);
			this.BTNannulla.TabIndex = 21;
			this.BTNannulla.Text = "Annulla";
			this.BTNannulla.UseVisualStyleBackColor = true;
			this.BTNannulla.Click += new System.EventHandler(this.BTNannulla_Click);
			// 
			// SelValore
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.ClientSize = new System.Drawing.Size(1028, 579);
			this.Controls.Add(this.BTNannulla);
			this.Controls.Add(this.BTNconferma);
			this.Controls.Add(this.ListID);
			this.Controls.Add(this.Marchio);
			this.Controls.Add(this.LBL01);
			this.Controls.Add(this.List);
			this.Controls.Add(this.Riga);
			this.Controls.Add(this.Icona);
			this.Controls.Add(this.Titolo);
			this.Name = "SelValore";
			this.Text = "SelValore";
			this.Load += new System.EventHandler(this.Form_Load);
			this.Resize += new System.EventHandler(this.Form_Resize);
			((System.ComponentModel.ISupportInitialize)(this.Icona)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.Marchio)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
    	}
}
namespace CalmeRex.DBInterface
{
    /// <summary>
    /// Holds one document entry as a number, a type, a title and a file name.
    /// </summary>
    public struct Documenti
	{
	public int NUM;
	public string TIPO;
	public string TITOLO;
	public string FILE;
	}
}	
