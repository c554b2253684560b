using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Galvovo.Cataloghi;
using Galvovo.Utils;
using Galvovo.Utils.Database;
using Galvovo.Utils.Exceptions;
using Galvovo.Utils.File;
using Galvovo.Utils.Xml;
using SelvaTec.CustomControls;
using Xunit;

namespace CalmeRex.Tests
{
	public class LibraryTests
	{
		static string TempDir()
		{
			// Each call makes a new folder with a unique name, so tests never see each other's
			// files. The folders are not removed afterwards.
			string dir = Path.Combine(Path.GetTempPath(), "calmerex-" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void XmlEngine_sets_by_dotted_path_saves_and_reads_back()
		{
			// Dots separate nested elements, and the name after the colon is an attribute. A
			// number is set, but it is read back as text.
			var xe = new SelvaTec.XmlEngine.XmlEngine();
			xe.NewDocument("Preferences");
			xe.Set("Disegno.Griglia:value", 10);
			xe.Set("Disegno.Griglia:unit", "mm");
			string file = Path.Combine(TempDir(), "p.xml");
			xe.SaveDocument(file);

			var read = new SelvaTec.XmlEngine.XmlEngine();
			read.LoadDocument(file);
			Assert.Equal("10", read.Get("Disegno.Griglia:value"));
			Assert.Equal("mm", read.Get("Disegno.Griglia:unit"));
			// A missing node or attribute gives the path back.
			Assert.Equal("Disegno.Zoom:value", read.Get("Disegno.Zoom:value"));
			// A missing attribute on an existing node also gives the path back.
			Assert.Equal("Disegno.Griglia:colour", read.Get("Disegno.Griglia:colour"));
		}

		[Fact]
		public void PictureComboBox_reserves_the_icon_width_for_picture_items_only()
		{
			var images = new ImageList { ImageSize = new Size(40, 16) };
			var plain = new PictureComboBox { ImageList = images };
			plain.Items.Add("Layer delle quote e delle annotazioni");
			plain.CalcolaDropDownWidth();

			var pictured = new PictureComboBox { ImageList = images };
			pictured.Items.Add(new PictureComboItem("Layer delle quote e delle annotazioni", 0, false, Color.Red));
			pictured.CalcolaDropDownWidth();

			Assert.Equal("Layer delle quote e delle annotazioni", pictured.Items[0].ToString());
			// The icon is 40 pixels wide. The extra pixel of slack allows for rounding in the text
			// measure: a plain width of 250 needs at least 289.
			Assert.True(pictured.DropDownWidth >= plain.DropDownWidth + 40 - 1);
		}

		[Fact]
		public void VerticalLabel_draws_its_text_upright_along_the_height()
		{
			var label = new VerticalLabel { Size = new Size(30, 120), BackColor = Color.White, ForeColor = Color.Black, Font = new Font(FontFamily.GenericSansSerif, 12) };
			label.Text = "Progetto";
			label.TextAlign = ContentAlignment.BottomLeft;
			var bmp = new Bitmap(30, 120);
			// OnPaint is protected on Control, so reflection calls the label's override directly
			// onto the bitmap, with no window or message loop.
			using (var g = Graphics.FromImage(bmp))
				typeof(Control).GetMethod("OnPaint", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
					.Invoke(label, new object[] { new PaintEventArgs(g, new Rectangle(0, 0, 30, 120)) });

			// This finds the box round every dark pixel (brightness under 0.5). If nothing dark is
			// drawn, bottom stays -1 and both checks fail.
			int top = int.MaxValue, bottom = -1, left = int.MaxValue, right = -1;
			for (int x = 0; x < 30; x++)
				for (int y = 0; y < 120; y++)
					if (bmp.GetPixel(x, y).GetBrightness() < 0.5f)
					{ top = Math.Min(top, y); bottom = Math.Max(bottom, y); left = Math.Min(left, x); right = Math.Max(right, x); }

			Assert.Equal("Progetto", label.Text);
			Assert.True(bottom - top > right - left, "the text runs along the height");
			// Of 120 rows, the text must reach below row 90, the lowest quarter.
			Assert.True(bottom > 90, "bottom alignment starts the text at the bottom edge");
		}

		class ProbeListView : BoxedListView
		{
			/// <summary>
			/// OnDrawItem is protected. This subclass exposes it so one item can be drawn onto a
			/// bitmap.
			/// </summary>
			public void Draw(DrawListViewItemEventArgs e) { OnDrawItem(e); }
		}

		[Fact]
		public void BoxedListView_draws_a_box_round_each_entry()
		{
			var list = new ProbeListView();
			var item = list.Items.Add("Simbolo");
			var bmp = new Bitmap(100, 30);
			using (var g = Graphics.FromImage(bmp))
			{
				g.Clear(Color.White);
				list.Draw(new DrawListViewItemEventArgs(g, item, new Rectangle(5, 5, 80, 20), 0, 0));
			}
			Assert.True(list.OwnerDraw);
			// The rectangle spans x 5 to 85 (5 + 80), so its left and right edges are sampled at
			// mid-height, y 15.
			Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(5, 15).ToArgb());
			Assert.Equal(Color.Black.ToArgb(), bmp.GetPixel(85, 15).ToArgb());
			// A point outside the rectangle keeps the white from Clear.
			Assert.Equal(Color.White.ToArgb(), bmp.GetPixel(2, 2).ToArgb());
		}

		[Fact]
		public void AlberoFamiglie_builds_the_family_tree_under_each_parent()
		{
			// Each family's third argument must equal the tree's base length, 2. With it, 010100
			// hangs under 010000, and both families hang under the root 000000.
			var albero = new AlberoFamiglie(2);
			albero.Add(new Famiglia(1, "010000", 2, "Valvole"));
			albero.Add(new Famiglia(2, "010100", 2, "Valvole a sfera"));
			albero.Add(new Famiglia(3, "020000", 2, "Cilindri"));
			var fam = albero.GetFamiglia("010100");
			fam.Articoli = new System.Collections.ArrayList();
			fam.AddItem(new Articolo(7, "VS-10", "Valvola 1/2", "pz", 10m, 6m));

			TreeNode root = albero.CreateTree();
			Assert.Equal("000000", root.Tag);
			// Only the two top-level families are direct children of the root.
			Assert.Equal(2, root.Nodes.Count);
			Assert.Equal("Valvole", root.Nodes[0].Text);
			Assert.Equal("Valvole a sfera", root.Nodes[0].Nodes[0].Text);
			Assert.Equal("010000", fam.Padre);
			Assert.Equal("VS-10", ((Articolo)fam.Articoli[0]).CodiceArticolo);
			Assert.Equal(6, albero.LunghezzaCodInd);
		}

		[Fact]
		public void AlberoFamiglie_refuses_a_family_of_another_base_length()
		{
			var albero = new AlberoFamiglie(2);
			var ex = Assert.Throws<GalvovoException>(() => albero.Add(new Famiglia(1, "0010000", 3, "Altro")));
			Assert.Contains("0010000", ex.CustomMessage);
			// A refused family is not stored at all.
			Assert.Null(albero.GetFamiglia("0010000"));
		}

		[Fact]
		public void FileText_writes_lines_and_reads_them_back()
		{
			string dir = TempDir();
			var ft = new FileText("log.txt", dir);
			ft.StartWrite(false);
			ft.Write("prima");
			ft.Write(2);
			ft.StopWrite();
			// After StopWrite, nothing more reaches the file, as the reads below show.
			ft.Write("persa");

			var rd = new FileText("log.txt", dir);
			// Reading before StartRead gives an empty string; reading past the last line gives
			// null.
			Assert.Equal(string.Empty, rd.Read());
			rd.StartRead();
			Assert.Equal("prima", rd.Read());
			Assert.Equal("2", rd.Read());
			Assert.Null(rd.Read());
			rd.StopRead();
		}

		[Fact]
		public void FileExcel_reads_the_cells_of_the_workbook()
		{
			// The workbook is read from a Data folder beside the test assembly, so it must be
			// copied to the build output.
			string dir = Path.Combine(Path.GetDirectoryName(typeof(LibraryTests).Assembly.Location), "Data");
			var fx = new FileExcel("Listino.xlsx", dir);
			// With Cols = 2, each Read moves across two columns and then to the next row. A
			// numeric cell comes back as a double.
			fx.Cols = 2;
			fx.StartRead();
			Assert.Equal("Codice", fx.Read());
			Assert.Equal("Prezzo", fx.Read());
			Assert.Equal("ART01", fx.Read());
			Assert.Equal(12.5, fx.Read());
			// A cell outside the filled range gives null.
			Assert.Null(fx.Read(5, 1));
			fx.StopRead();
			// The Jet provider is not on this machine: the open fails and nothing is caught.
			Assert.ThrowsAny<Exception>(() => fx.ReadAsSql("Listino"));
		}

		[Fact]
		public void XmlTree_gets_values_and_attributes_and_saves_changes()
		{
			string dir = TempDir();
			string file = Path.Combine(dir, "t.xml");
			// The file holds a backslash followed by n. Get turns that into a real newline.
			File.WriteAllText(file, "<root><Menu><File id=\"1\">File\\nApri</File><Exit>Esci</Exit></Menu></root>");
			var tree = new XmlTree(file);
			Assert.Equal("File\nApri", tree.Get("Menu.File:value"));
			Assert.Equal("1", tree.Get("Menu.File:id"));
			// As with XmlEngine, a missing node gives the path back.
			Assert.Equal("Menu.Help:value", tree.Get("Menu.Help:value"));

			tree.Set("Menu.Exit", "Quit");
			string saved = Path.Combine(dir, "s.xml");
			tree.SaveXml(saved, "root");
			Assert.Equal("Quit", new XmlTree(saved).Get("Menu.Exit:value"));
		}

		[Fact]
		public void StringUtils_converts_dates_to_and_from_text()
		{
			var dt = new DateTime(2007, 3, 5, 8, 4, 9);
			Assert.Equal("20070305", StringUtils.DateTimeToYYYYMMGG(dt));
			Assert.Equal("080409", StringUtils.DateTimeToHHMMSS(dt));
			// The text comes back as day/month/year.
			Assert.Equal("05/03/2007", StringUtils.DateFromYYYYMMGG("20070305"));
			Assert.Equal(dt.Date, StringUtils.DateTimeFromYYYYMMGG("20070305"));
			// A seven-character text gives DateTime.MinValue instead of throwing.
			Assert.Equal(DateTime.MinValue, StringUtils.DateTimeFromYYYYMMGG("2007035"));
		}

		[Fact]
		public void ExceptionControl_logs_by_level_and_returns_the_reaction()
		{
			string dir = TempDir();
			var ec = new ExceptionControl("app.log", dir);
			ec.MinExceptionLevel = ExceptionLevel.Debug;
			// React returns the exception's own reaction, whether or not the exception is logged.
			// The Info entry stays out of the log.
			Assert.Equal(ExceptionReaction.Continue, ec.React(new GalvovoException(ExceptionLevel.Fatale, ExceptionReaction.Continue, new IOException(), "visto")));
			Assert.Equal(ExceptionReaction.Return, ec.React(new GalvovoException(ExceptionLevel.Info, ExceptionReaction.Return, new IOException(), "nascosto")));
			// An exception that is not a GalvovoException is logged under SYSTEM and gives Quit.
			Assert.Equal(ExceptionReaction.Quit, ec.React(new InvalidOperationException("sistema")));

			string log = File.ReadAllText(Path.Combine(dir, "app.log"));
			// The line names the inner exception's type, not GalvovoException.
			Assert.Contains("<Fatale> System.IO.IOException: visto", log);
			Assert.DoesNotContain("nascosto", log);
			Assert.Contains("<SYSTEM> System.InvalidOperationException: sistema", log);
		}

		[Fact]
		public void SqlAccess_wraps_a_failed_open_as_a_critical_exception()
		{
			// The data source file does not exist, so the open must fail.
			var sql = new SqlAccess("Provider=Microsoft.Jet.OLEDB.4.0;Data Source=missing.mdb");
			var ex = Assert.Throws<GalvovoException>(() => sql.OpenConnection());
			Assert.Equal(ExceptionLevel.Critica, ex.Level);
			Assert.Equal(ExceptionReaction.Return, ex.Reaction);
			Assert.NotNull(ex.BaseException);
		}

		[Fact]
		public void SqlMysql_runs_queries_and_selects_with_parameters()
		{
			// This needs a reachable server. The environment variable replaces the default
			// connection string.
			string cs = Environment.GetEnvironmentVariable("CALMEREX_MYSQL") ?? "Server=127.0.0.1;Database=calmerex_test;Uid=calmerex;Pwd=calmerex;";
			var sql = new SqlMysql(cs);
			sql.OpenConnection();
			try
			{
				Assert.True(sql.IsConnectionAlive());
				// A temporary table lasts only for this connection, so closing it leaves nothing
				// behind.
				sql.ExecuteQuery("CREATE TEMPORARY TABLE articoli (codice VARCHAR(20), prezzo DECIMAL(10,2))", sql.NoData, new object[0]);
				Assert.Equal(1, sql.ExecuteQuery("INSERT INTO articoli VALUES (?cod, ?prezzo)", new[] { "?cod", "?prezzo" }, new object[] { "VS-10", 12.5m }));
				sql.ExecuteQuery("INSERT INTO articoli VALUES (?cod, ?prezzo)", new[] { "?cod", "?prezzo" }, new object[] { "CL-20", 99m });
				Assert.Equal(-1, sql.ExecuteQuery("DELETE FROM articoli", new[] { "?a" }, new object[0]));

				// Only VS-10 (12.5) is under 50; CL-20 (99) is filtered out.
				DataSet ds = sql.ExecuteSelect("SELECT codice, prezzo FROM articoli WHERE prezzo < ?max", "articoli", new[] { "?max" }, new object[] { 50m });
				DataTable t = ds.Tables["articoli"];
				Assert.Equal(1, t.Rows.Count);
				Assert.Equal("VS-10", t.Rows[0]["codice"]);
				// A DECIMAL column comes back as decimal, so it compares equal to 12.5m.
				Assert.Equal(12.5m, t.Rows[0]["prezzo"]);
			}
			finally { sql.CloseConnection(); }
		}
	}
}
