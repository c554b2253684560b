using System;
using System.Linq;
using System.IO;
using System.Net;
using System.Reflection;
using System.Windows.Forms;
using CalmeRex.Classes;
using CalmeRex.Classes.Draw;
using CalmeRex.DBInterface;
using CalmeRex.Forms;
using Xunit;

namespace CalmeRex.Tests
{
	/// <summary>
	/// The proxy check, the 3D model, the CAD model and the datasheet of a product in a drawing,
	/// through the web service's stand-in (stubs/webapi) and a recording opener.
	/// </summary>
	[Collection("program")]
	public class WebTests
	{
		private readonly ProgramFixture program;

		public WebTests(ProgramFixture program) { this.program = program; }

		[Fact]
		public void At_start_a_needed_proxy_is_asked_for_and_kept_in_the_preferences()
		{
			IWebProxy sistema = WebRequest.DefaultWebProxy;
			try
			{
				// The system routes the service through a proxy.
				WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:3128");
				Ui.Answer(DialogResult.Yes);
				Ui.Then(f =>
				{
					TextBox[] campi = Ui.All(f).OfType<TextBox>().ToArray();
					campi[2].Text = "UFFICIO";
					campi[3].Text = "mario";
					campi[4].Text = "segreta";
					((Button)f.AcceptButton).PerformClick();
				});
				typeof(MainForm).GetMethod("CheckConnection", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(program.Form, null);
				Assert.True(Ui.Done, string.Join("|", Ui.Seen));
				string preferenze = File.ReadAllText(Path.Combine(program.UserData, "Data.Preferences.xml"));
				foreach (string valore in new[] { "127.0.0.1", "3128", "UFFICIO", "mario", "segreta" })
					Assert.Contains(valore, preferenze);

				WebProxy proxy = ProgramHub.ReadProxySettings(false);
				Assert.Equal("127.0.0.1:3128", proxy.Address.Authority);
				Assert.Equal("UFFICIO", ((NetworkCredential)proxy.Credentials).Domain);

				// The requests now go through that proxy, which nobody answers here.
				Ui.Answer(DialogResult.OK);
				Assert.Equal("", ProgramHub.sGetLink3D(new Articoli { Codice = "VD-32", id_fam = "2" }));
				Assert.Contains(ProgramHub.LanguageItem("ErrorMessage.ProblemiConnessione:testo"), Ui.Seen.Last());
			}
			finally
			{
				WebRequest.DefaultWebProxy = sistema;
				Preferenze.UseProxy = false;
				Preferenze.SalvaImpostazioniProxy();
			}
		}

		[Fact]
		public void View_3D_opens_the_preview_of_the_part_the_web_service_names()
		{
			Disegno d = CatalogueTests.ConProdotto("Vista3D");
			string link = program.Aperto(() => CatalogueTests.MenuContestuale(d, "contextVisualizza3D_Click"));
			Assert.StartsWith("https://webapi.partcommunity.com/cgi-bin/cgi2pview.exe?cgiaction=preview", link);
			Assert.EndsWith("&part=ACME_VD32", link);

			// The part list's row menu opens the same preview.
			string daDistinta = null;
			Ui.Then(f =>
			{
				Ui.Get<DataGridView>(f, "Grid1").Rows[0].Selected = true;
				daDistinta = program.Aperto(() => f.GetType().GetMethod("contextVisualizza3D_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(f, new object[] { null, EventArgs.Empty }));
				CatalogueTests.MenuDistinta(f, "uscitaToolStripMenuItem");
			});
			ProgramHub.CmdInserisciPartList(null, 1, System.Drawing.Rectangle.Empty);
			Assert.True(Ui.Done);
			Assert.Equal(link, daDistinta);
		}

		[Fact]
		public void A_part_the_web_service_does_not_know_gives_its_message_and_no_link()
		{
			Articoli articolo = new Articoli { Codice = "LP-24", id_fam = "4" };
			Ui.Answer(DialogResult.OK);
			Assert.Equal("", ProgramHub.sGetLink3D(articolo));
			Assert.True(Ui.Done);
			Assert.Contains(ProgramHub.LanguageItem("MessageBox.Img3dNonDisponibile:testo"), Ui.Seen.Last());
		}

		/// <summary>Right-click the product's symbol > Modello 3D > the item: the CAD-format dialog.</summary>
		private static FormFormatoCad FormatoCad(Disegno d, string voce)
		{
			CatalogueTests.MenuContestuale(d, voce);
			return Application.OpenForms.OfType<FormFormatoCad>().Single();
		}

		/// <summary>
		/// Under Mono the wait dialog, modal on its worker thread, disables the format dialog, which
		/// then ignores its own Close after OK: the user closes it with Annulla once the wait is over.
		/// </summary>
		private static void Chiudi(FormFormatoCad f)
		{
			for (int i = 0; i < 150 && Application.OpenForms.OfType<ProgressForm>().Any(); i++) { Application.DoEvents(); System.Threading.Thread.Sleep(100); }
			if (!f.IsDisposed)
				Ui.Get<Button>(f, "btnAnnulla").PerformClick();
			Assert.True(f.IsDisposed);
		}

		[Fact]
		public void A_cad_model_is_asked_by_e_mail_in_a_format_of_the_fetched_list()
		{
			Disegno d = CatalogueTests.ConProdotto("Email3D");
			string elenco = Path.Combine(program.UserData, "Data.cadqualifier.xml");
			File.Delete(elenco);
			FormFormatoCad f = FormatoCad(d, "contextRiceviEmail3D_Click");
			// The list comes from the service and is kept for the user.
			Assert.Contains("STEP-AP214", File.ReadAllText(elenco));
			ListBox neutri = Ui.Get<ListBox>(f, "listBoxNeutro");
			Assert.Equal(new[] { "STEPAP214" }, neutri.Items.Cast<string>());
			neutri.SelectedItem = "STEPAP214";
			Ui.Get<TextBox>(f, "txtEmail").Text = "tester@example.com";
			Ui.Answer(DialogResult.OK);
			Ui.Get<Button>(f, "btnOK").PerformClick();
			Assert.True(Ui.Done, string.Join("|", Ui.Seen));
			Assert.Contains(ProgramHub.LanguageItem("MessageBox.HttpResponse:ok"), Ui.Seen.Last());
			Assert.Equal("tester@example.com", Preferenze.Email);
			Assert.Equal("STEPAP214 (3D)", Preferenze.FormatoCad);
			Chiudi(f);
		}

		[Fact]
		public void A_cad_model_download_waits_for_its_order_and_opens_the_zip()
		{
			Disegno d = CatalogueTests.ConProdotto("Download3D");
			FormFormatoCad f = FormatoCad(d, "contextDownload3D_Click");
			Ui.Get<ListBox>(f, "listBoxNativo").SelectedItem = "SolidWorks2022";
			string link = program.Aperto(() => Ui.Get<Button>(f, "btnOK").PerformClick());
			Assert.Matches("^https://webapi.partcommunity.com/partserver/preview/[0-9]+/ACME_VD32.zip$", link);
			Chiudi(f);
			byte[] zip = new WebClient().DownloadData(link);
			Assert.Equal("PK", System.Text.Encoding.ASCII.GetString(zip, 0, 2));
		}

		[Fact]
		public void The_datasheet_opens_the_catalogue_page()
		{
			Disegno d = CatalogueTests.ConProdotto("DataSheet");
			Assert.Equal("http://media.fabrikam.example/catalogue-eng/index.html", program.Aperto(() => CatalogueTests.MenuContestuale(d, "contextDataSheet_Click")));
		}
	}
}
