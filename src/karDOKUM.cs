/*
 * Shows stock documents from the mag_dokumenty table in a list grid, with an editor panel and tabs
 * holding the contractor and product dictionaries. Load sizes the document panel, collapses both
 * split panels and hides the list's text filter controls. Shown checks the licence, fills the
 * register combo and opens the database, retrying while the user asks to. Once connected it
 * refreshes both dictionaries and calls KartotekaStart, and may copy an "sdf" database once per
 * day. KartotekaStart fills the shared DataTable, binds it through the BindingSource to gridKar,
 * labels its columns and loads the unit and VAT choices for the item grid.
 */
namespace Ixvanix {
	public partial class karDOKUM : System.Windows.Forms.Form {
		/// <summary>
		/// Added between komSELECT and komORDER when the list query is built, so its leading and
		/// trailing spaces keep the SQL words apart. The value 1 matches the id of the "Dokumenty"
		/// entry that Shown adds to cmbrejestr.
		/// </summary>
		public string komWHERE = " WHERE rej_id = 1 ";

		/// <summary>
		/// Holds the rows of the list query. It reaches gridKar only through binding, and each Fill
		/// in KartotekaStart adds its rows to it.
		/// </summary>
		private System.Data.DataTable tablica = new System.Data.DataTable();
		private System.Windows.Forms.BindingSource binding = new System.Windows.Forms.BindingSource();

		/// <summary>
		/// Left false unless the connection loop in Shown succeeds. While it is false, Shown skips
		/// loading the dictionaries and the list.
		/// </summary>
		private bool jest_baza;
		/// <summary>
		/// Raised in Load and held during KartotekaStart's setup, then lowered at the end of that
		/// method.
		/// </summary>
		private bool blok_odswiez;

		/// <summary>
		/// Keeps the exact SQL text the adapter ran, which is the concatenation of the three query
		/// parts.
		/// </summary>
		private string komenda_kartoteki = "";

		/// <summary>
		/// The 500 is only a starting value, because Load replaces it. For example, with
		/// panDokument.Left 8, txtdata.Left 100 and txtdata.Width 120, the result is 3*8 + 100 +
		/// 120 = 344.
		/// </summary>
		private int szer_dok = 500;
		private int szer_panel = 472;

		/// <summary>
		/// Its symbol member is set to "PZ" in Shown before the contractor dictionary is refreshed
		/// with that symbol.
		/// </summary>
		private ParametryKartoteki ParDok;
		private int tmp_ostrow;
		private int tmp_ostcol;

		private long kopia_dokid;
		private string kopia_symbol;
		private string kopia_nazwa;
		private System.Drawing.Rectangle dragBoxFromMouseDown;
		private int rowIndexFromMouseDown;
		private int rowIndexToMouseDown;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.MenuStrip mnuGorne;
		private System.Windows.Forms.ToolStripMenuItem mnuBaza;
		private System.Windows.Forms.ToolStripMenuItem mnuBazaOtworz;
		private System.Windows.Forms.ToolStripSeparator mnuBazaSep1;
		private System.Windows.Forms.ToolStripMenuItem mnuBazaDrukuj;
		private System.Windows.Forms.ToolStripSeparator mnuBazaSep2;
		private System.Windows.Forms.ToolStripMenuItem mnuBazaZamknij;
		private System.Windows.Forms.ToolStripMenuItem mnuEdycja;
		private System.Windows.Forms.ToolStripMenuItem undoToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem redoToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
		private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
		private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem mnuNarzedzia;
		private System.Windows.Forms.ToolStripMenuItem mnuNarzParProg;
		private System.Windows.Forms.ToolStripSeparator mnuNarzSep1;
		private System.Windows.Forms.ToolStripMenuItem mnuNarzedziaAktualizacje;
		private System.Windows.Forms.ToolStripMenuItem mnuPomoc;
		private System.Windows.Forms.ToolStripMenuItem menuPomocSpis;
		private System.Windows.Forms.ToolStripSeparator menuPomocSep1;
		private System.Windows.Forms.ToolStripMenuItem menuPomocPodrecznik;
		private System.Windows.Forms.ToolStripSeparator menuPomocSep2;
		private System.Windows.Forms.ToolStripMenuItem menuPomocPytanie;
		private System.Windows.Forms.ToolStripSeparator menuPomocSep4;
		private System.Windows.Forms.ToolStripMenuItem menuPomocProgram;
		private System.Windows.Forms.ToolStrip toolMenu;
		private System.Windows.Forms.ToolStripLabel labfiltr;
		private System.Windows.Forms.ToolStripComboBox cmbfiltr;
		private System.Windows.Forms.ToolStripDropDownButton cmbznak;
		private System.Windows.Forms.ToolStripMenuItem cmbznakrowna;
		private System.Windows.Forms.ToolStripMenuItem cmbznakpodobna;
		private System.Windows.Forms.ToolStripTextBox txtfiltr;
		private System.Windows.Forms.ToolStripButton butfiltruj;
		private System.Windows.Forms.ToolStripButton butKarZamknij;
		private System.Windows.Forms.ToolStripButton butKarDrukuj;
		private System.Windows.Forms.ToolStripButton butKarUsun;
		private System.Windows.Forms.ToolStripButton butKarEdycja;
		private System.Windows.Forms.ToolStripButton butKarNowy;
		private System.Windows.Forms.SplitContainer splitKar;
		private System.Windows.Forms.DataGridView gridKar;
		private System.Windows.Forms.SplitContainer splitDok;
		private System.Windows.Forms.TabControl tblDok;
		private System.Windows.Forms.TabPage tabDok;
		private System.Windows.Forms.TabControl tblSlo;
		private System.Windows.Forms.TabPage tabKon;
		private System.Windows.Forms.TabPage tabPro;
		private System.Windows.Forms.ToolStripButton butKarPodglad;
		private System.Windows.Forms.ToolStripMenuItem mnuBazaWlas;
		private System.Windows.Forms.StatusStrip statMenu;
		private System.Windows.Forms.ToolStripStatusLabel statText;
		private System.Windows.Forms.Panel panDokument;
		private System.Windows.Forms.DateTimePicker txtdata;
		private System.Windows.Forms.Label labdata;
		private System.Windows.Forms.TextBox txtnumer;
		private System.Windows.Forms.Label labnumer;
		private System.Windows.Forms.ComboBox cmbdokument;
		private System.Windows.Forms.Label labdokument;
		private System.Windows.Forms.TextBox txtpodstawa;
		private System.Windows.Forms.TextBox txtprzeznaczenie;
		private System.Windows.Forms.Label labprzeznaczenie;
		private System.Windows.Forms.Label labpodstawa;
		private System.Windows.Forms.TabControl tblPozycje;
		private System.Windows.Forms.TabPage tabPozycje;
		private System.Windows.Forms.TextBox txtkon_nazwa;
		private System.Windows.Forms.Label labkon_nazwa;
		private System.Windows.Forms.Label labkon_nip;
		private System.Windows.Forms.TextBox txtkon_nip;
		private System.Windows.Forms.TextBox txtkon_adres;
		private System.Windows.Forms.Label labkon_adres;
		private System.Windows.Forms.Panel panWystawil;
		private System.Windows.Forms.TextBox txtwystawil;
		private System.Windows.Forms.Label labwystawil;
		private System.Windows.Forms.TextBox txtrazem;
		private System.Windows.Forms.Label labbrutto;
		private System.Windows.Forms.Label labceny;
		private System.Windows.Forms.DataGridView gridPozycje;
		private System.Windows.Forms.TabPage tabUwagi;
		private System.Windows.Forms.TabPage tabNotatki;
		private System.Windows.Forms.TextBox txtnotatki;
		private System.Windows.Forms.Label labNotatki;
		private System.Windows.Forms.Panel panPrzyciski;
		private System.Windows.Forms.Button butZapisz;
		private System.Windows.Forms.Button butAnuluj;
		private System.Windows.Forms.DataGridView gridKon;
		private System.Windows.Forms.ToolStrip toolKon;
		private System.Windows.Forms.ToolStripLabel toolStripLabel1;
		private System.Windows.Forms.ToolStripComboBox cmbfiltrkon;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
		private System.Windows.Forms.ToolStripTextBox txtfiltrkon;
		private System.Windows.Forms.ToolStripButton butfiltrkon;
		private System.Windows.Forms.DataGridView gridPro;
		private System.Windows.Forms.ToolStrip toolPro;
		private System.Windows.Forms.ToolStripLabel toolStripLabel2;
		private System.Windows.Forms.ToolStripComboBox cmbfiltrpro;
		private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
		private System.Windows.Forms.ToolStripTextBox txtfiltrpro;
		private System.Windows.Forms.ToolStripButton butfiltrpro;
		private System.Windows.Forms.ToolStripSeparator mnuBazaSep3;
		private System.Windows.Forms.ContextMenuStrip mnuKartoteka;
		private System.Windows.Forms.ToolStripMenuItem mnuKarNowy;
		private System.Windows.Forms.ToolStripMenuItem mnuKarEdycja;
		private System.Windows.Forms.ToolStripMenuItem mnuKarUsun;
		private System.Windows.Forms.ToolStripSeparator mnuKarSep3;
		private System.Windows.Forms.ToolStripMenuItem mnuKarSuma;
		private System.Windows.Forms.ToolStripSeparator mnuKarSep5;
		private System.Windows.Forms.ToolStripMenuItem mnuKarDrukuj;
		private System.Windows.Forms.ToolStripSeparator mnuKarSep4;
		private System.Windows.Forms.ToolStripMenuItem mnuKarKopiuj;
		private System.Windows.Forms.ToolStripSeparator mnuKarSep2;
		private System.Windows.Forms.ToolStripMenuItem mnuKarOdswierz;
		private System.Windows.Forms.ToolStripSeparator mnuKarSep6;
		private System.Windows.Forms.ToolStripMenuItem mnuKarWyglad;
		private System.Windows.Forms.ToolStripMenuItem mnuKarWklej;
		private System.Windows.Forms.TextBox txtuwagi;
		private System.Windows.Forms.ToolStripMenuItem mnuKarPodglad;
		private System.Windows.Forms.ContextMenuStrip menuPozycje;
		private System.Windows.Forms.ToolStripMenuItem mnuPozUsun;
		private System.Windows.Forms.ToolStripMenuItem mnuPozWstaw;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem8;
		private System.Windows.Forms.ToolStripMenuItem mnuPozWyzej;
		private System.Windows.Forms.ToolStripMenuItem mnuPozNizej;
		private System.Windows.Forms.ToolStripLabel labRejestr;
		private System.Windows.Forms.ToolStripComboBox cmbrejestr;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem mnuKarWystaw;
		private System.Windows.Forms.ContextMenuStrip mnuSlownik;
		private System.Windows.Forms.ToolStripMenuItem mnuSloUkryj;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem mnuSloWszystkie;
		private System.Windows.Forms.ToolStripMenuItem mnuSloFiltrowane;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripMenuItem mnuSloOdswiez;
		private System.Windows.Forms.ToolStripMenuItem mnuBazaNowa;
		private System.Windows.Forms.ToolStripMenuItem mnuNarzParBaza;
		private System.Windows.Forms.ToolStripMenuItem menuPomocLicencja;
		private System.Windows.Forms.ComboBox cmbceny;
		private System.Windows.Forms.ToolStripSeparator mnuKarSep1;
		private System.Windows.Forms.TextBox txttransport;
		private System.Windows.Forms.Label labtransport;
		private System.Windows.Forms.TextBox txtzatwierdzil;
		private System.Windows.Forms.Label labzatwierdzil;
		private System.Windows.Forms.Label labkon_kontakt;
		private System.Windows.Forms.TextBox txtkon_kontakt;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPozLp;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPozNazwa;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPozIlosc;
		private System.Windows.Forms.DataGridViewComboBoxColumn colPozJm;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPozCena;
		private System.Windows.Forms.DataGridViewTextBoxColumn colPozWartosc;
		private System.Windows.Forms.DataGridViewComboBoxColumn colPozStVAT;
		private System.Windows.Forms.DataGridViewCheckBoxColumn colPozUkryj;
		private System.Windows.Forms.Button button1;

		/// <summary>
		/// Created in its field initializer rather than by the designer, so it exists before
		/// InitializeComponent runs in the constructor.
		/// </summary>
		private System.Windows.Forms.DataGridView gridSuma = new System.Windows.Forms.DataGridView();
		private System.Windows.Forms.MonthCalendar kal = new System.Windows.Forms.MonthCalendar();

		private string tmp_combocellvalue = "";

		/// <summary>
		/// Field initializers have already run by this point, so tablica, binding, gridSuma and kal
		/// exist before the designer controls are built.
		/// </summary>
		public karDOKUM() {
			InitializeComponent();
		}

		/// <summary>
		/// Runs before the form is shown and does no database work, which is left to Shown.
		/// </summary>
		private void karDOKUM_Load(object sender, System.EventArgs e) {
			// Width needed to show the document panel up to the right edge of the date picker,
			// with three times the panel's left margin added.
			szer_dok = (3 * panDokument.Left) + txtdata.Left + txtdata.Width;
			// Both second panels start collapsed, so only the document list is visible at first.
			splitDok.Panel2Collapsed = true;
			splitKar.Panel2Collapsed = true;
			blok_odswiez = true;
			// User settings are read before UstawRozmiarOkna, which comes next.
			ParProg.OdczytUser();
			UstawRozmiarOkna();
			ExtensionMethods.DoubleBuffered(gridKar, true);
			butKarZamknij.Visible = false;
			txtfiltr.Visible = false;	// niepotrzebne w doku
			cmbznak.Visible = false;	// niepotrzebne w doku
			butfiltruj.Visible = false;	// niepotrzebne w doku
		}

		/// <summary>
		/// If the licence check fails, the form closes and returns before any database or UI setup.
		/// </summary>
		private void karDOKUM_Shown(object sender, System.EventArgs e) {
			if (!FunLic.Sprawdz(this)) {
				Close();
				return;
			}

			statMenu.Visible = ParProg.WidokStatusLinia;

			// "Dokumenty" (id 1) is always added. "Pro formy" (id 0) is added only when the
			// version is not "Standard". Index 0 then selects "Dokumenty".
			cmbrejestr.Items.Add(new CmbItmNum(1, "Dokumenty"));
			if (ParProg.ProgramWersja != "Standard") {
				cmbrejestr.Items.Add(new CmbItmNum(0, "Pro formy"));
			}
			cmbrejestr.SelectedIndex = 0;
			// Forces a repaint before the connection attempt, which may block the UI thread.
			this.Update();

			// The connection settings are copied to locals. The password is passed by ref, so
			// BazaStart can hand back a changed value in bazaHaslo.
			string bazaRodzaj = ParBaza.BazaRodzaj;
			string bazaLokal = ParBaza.BazaLokalizacja;
			string bazaPort = ParBaza.BazaPort;
			string bazaNazwa = ParBaza.BazaNazwa;
			string bazaLogin = ParBaza.BazaLogin;
			string bazaHaslo = ParBaza.BazaHaslo;

			// With no database type configured, the open-database handler runs instead of a direct
			// connection.
			if (ParBaza.BazaRodzaj.Length > 0) {
				bool petla = false;
				// The loop ends on success, on an error code of "haslo" (jest_baza keeps its
				// earlier value), or when the user answers No. Yes retries with the same settings.
				while (!petla) {
					string bl = "";
					if (FunBaza.BazaStart(this, bazaRodzaj, bazaLokal, bazaPort, bazaNazwa, bazaLogin, ref bazaHaslo, true, false, out bl)) {
						jest_baza = true;
						petla = true;
						break;
					} else {
						if (bl == "haslo") {
							break;
						}
						if (System.Windows.Forms.MessageBox.Show(this, bl + " Ponowić próbę połączenia z bazą danych?", "Błąd otwarcia bazy danych", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No) {
							jest_baza = false;
							petla = true;
						}
					}
				}

			} else {
				mnuBazaOtworz_Click(null, System.EventArgs.Empty);
			}

			if (jest_baza) {
				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

				// Contractors are refreshed with the "PZ" symbol, and products with an empty one.
				ParDok.symbol = "PZ";
				SlownikOdswiez("kontrahenci", "start", ParDok.symbol);
				SlownikOdswiez("produkty", "start", "");

				// If the list fails to load, the status line reports no access and the backup step
				// is skipped.
				if (KartotekaStart()) {
					// A stored date shorter than 10 characters is replaced so that the
					// Substring(0, 10) below has enough characters.
					if (ParBaza.KopiaOstatnia.Length < 10) {
						ParBaza.KopiaOstatnia = "2000-01-01";
					}
					// The non-short-circuit & evaluates both sides, but the result equals &&: a
					// backup is made only when enabled and the database type is "sdf".
					if (ParBaza.Kopia & ParBaza.BazaRodzaj == "sdf") {
						// Today's date is turned into text using the current culture and compared
						// with the stored text on the first 10 characters. A copy is made only
						// when they differ, so at most once per calendar day if the stored value
						// is updated after copying.
						if (System.Convert.ToString(System.DateTime.Today.Date).Substring(0, 10) != ParBaza.KopiaOstatnia.Substring(0, 10)) {
							statText.Text = "Kopiowanie bazy...";
							this.Update();
							string bl = "";
							if (FunBaza.BazaKopiuj(ParBaza.BazaLokalizacja, ParBaza.BazaNazwa, out bl)) {
								System.Threading.Thread.Sleep(500);
							} else {
								// A failed copy is reported but does not stop startup, and the
								// status line still shows the connection.
								System.Windows.Forms.MessageBox.Show(this, bl, "Błąd kopiowania bazy", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
							}
						}
					}
					statText.Text = "Wersja: " + ParProg.ProgramWersja + " " + System.Windows.Forms.Application.ProductVersion + ", połączono z bazą danych: " + ParBaza.BazaNazwa;
				} else {
					statText.Text = "Brak dostępu do bazy: " + ParBaza.BazaNazwa;
				}

				System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
			}
			// Runs whatever the connection outcome, including when no database was opened.
			FunUpdate.SprawdzAuto();
		}

		/// <summary>
		/// Returns true after the list, its filter combo and the item-grid choices are set up. Any
		/// exception is reported together with the list SQL, and the method returns false.
		/// </summary>
		private bool KartotekaStart() {
			ParBaza.OdczytParam();
			ParBaza.OdczytRaport();

			try {
				tablica.TableName = "mag_dokumenty";
				// The adapter is given a connection string rather than an open connection, so Fill
				// opens and closes the connection itself.
				System.Data.OleDb.OleDbDataAdapter adapter = new System.Data.OleDb.OleDbDataAdapter(komSELECT + komWHERE + komORDER, ParBaza.BazaConStr);
				adapter.Fill(tablica);
				komenda_kartoteki = adapter.SelectCommand.CommandText;
				binding.DataSource = tablica;
				gridKar.DataSource = binding;
				// With programmatic sort mode, clicking a header does not sort by itself, so
				// sorting happens only in code.
				for (int i = 0; i < gridKar.Columns.Count; i++) {
					gridKar.Columns[i].SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
				}
				// These lookups by name require the list query to return columns with exactly
				// these names. A missing one makes the indexer return null and throw, which lands
				// in the catch.
				gridKar.Columns["dok_id"].HeaderCell.Value = "Id";
				// szerokość poniżej MinimumWidth .NET podnosi do minimum, Mono rzuca wyjątek
				gridKar.Columns["dok_id"].Width = gridKar.Columns["dok_id"].MinimumWidth;
				gridKar.Columns["dok_id"].Visible = false;
				gridKar.Columns["symbol"].HeaderCell.Value = "Dokument";
				gridKar.Columns["nazwa"].HeaderCell.Value = "Nazwa dokumentu";
				gridKar.Columns["numer"].HeaderCell.Value = "Nr dokumentu";
				gridKar.Columns["numer"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
				gridKar.Columns["data"].HeaderCell.Value = "Data wystawienia";
				gridKar.Columns["data"].DefaultCellStyle.Format = "d";
				gridKar.Columns["podstawa"].HeaderCell.Value = "Podstawa wystawienia";
				gridKar.Columns["przeznaczenie"].HeaderCell.Value = "Przenaczenie";
				gridKar.Columns["kon_nip"].HeaderCell.Value = "NIP / Symbol magazynu";
				gridKar.Columns["kon_nazwa"].HeaderCell.Value = "Nazwa kontrahenta / Z magazynu";
				gridKar.Columns["kon_adres"].HeaderCell.Value = "Adres / do magazynu";
				gridKar.Columns["kon_kontakt"].HeaderCell.Value = "Kontakt / Symbol magazynu";
				gridKar.Columns["kon_kraj"].Visible = false;
				gridKar.Columns["transport"].HeaderCell.Value = "Transport / Konto, nr zlecenia";
				gridKar.Columns["razem"].HeaderCell.Value = "Razem";
				gridKar.Columns["razem"].DefaultCellStyle.Format = "N2";
				gridKar.Columns["razem"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
				gridKar.Columns["ceny"].HeaderCell.Value = "Ceny";
				gridKar.Columns["wystawil"].HeaderCell.Value = "Wystawił";
				gridKar.Columns["zatwierdzil"].HeaderCell.Value = "Zatwierdził";
				gridKar.Columns["uwagi"].HeaderCell.Value = "Uwagi";
				gridKar.Columns["notatki"].HeaderCell.Value = "Notatki";

				// Automatic sizing is used only when no saved layout was restored. Because
				// RowCount > 0 & RowCount > 20 reduces to more than 20 rows, larger lists size
				// from the visible cells only, ignoring headers, and shorter ones include headers.
				if (!FunSys.WygladGridOdczyt(this.Text, gridKar)) {
					if (gridKar.RowCount > 0 & gridKar.RowCount > 20) {
						gridKar.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
					} else {
						gridKar.AutoResizeColumns(System.Windows.Forms.DataGridViewAutoSizeColumnsMode.DisplayedCells);
					}
				}

				// "(brak)" is added first. The populate call then adds the grid's columns, leaving
				// out dok_id, kon_kraj and razem.
				cmbfiltr.Items.Add(new CmbItmStr("(brak)", "(brak)"));
				FunSys.ComboFiltrPopulate(cmbfiltr, gridKar, "dok_id,kon_kraj,razem", "");
				FunSys.ComboBoxWidth(cmbfiltr);

				PoczatkoweOdczyt();
				toolMenu.Update();

				blok_odswiez = true;
				tblDok.Tag = "nowy";
				blok_odswiez = false;
				// The list is refreshed at once only when the selected filter's text starts with
				// "#".
				if (cmbfiltr.SelectedIndex >= 0 && cmbfiltr.SelectedItem != null && cmbfiltr.Text.Substring(0, 1) == "#") {
					KartotekaOdswiez(0);
				}
				// The current cell is set only when rows exist. On an empty list there is no row
				// 0, so the assignment is skipped.
				if (gridKar.Rows.Count > 0) {
					gridKar.CurrentCell = gridKar.Rows[0].Cells[2];
				}
				// Item rows cannot be re-sorted by clicking a header, so they stay in their
				// entered order.
				foreach (System.Windows.Forms.DataGridViewColumn col in gridPozycje.Columns) {
					col.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
				}
				DokumentParOdswiez();

				// odczyt słownika JM
				var colJM = (System.Windows.Forms.DataGridViewComboBoxColumn)gridPozycje.Columns["colPozJm"];
				// Units already used in saved item rows become the choices of the unit column.
				string komenda = "SELECT DISTINCT jm FROM mag_dokumenty_pozycje ORDER BY jm";
				System.Data.OleDb.OleDbDataReader rd = FunBaza.ExecuteReader(komenda);
				if (rd != null) {
					while (rd.Read()) {
						string jm = rd["jm"].ToString().Trim();
						// Values that are blank after trimming are skipped, but the untrimmed text
						// is added. For example, " kg" is kept with its space.
						if (jm.Length > 0) {
							colJM.Items.Add(rd["jm"].ToString());
						}
					}
					// A null reader skips the whole block and leaves the unit column with its
					// designer items.
					rd.Close();
				}
				// Clears the flag again before reporting success.
				blok_odswiez = false;
				return true;

			} catch (System.Exception e) {
				FunSys.ErrorHandler(e, "Błąd dostępu do danych", komSELECT + komWHERE + komORDER);
				return false;
			}
		}

		/// <summary>
		/// Fills the VAT column's choices, then hands on to DokUstawRejestr.
		/// </summary>
		public void DokumentParOdswiez() {
			var colVAT = (System.Windows.Forms.DataGridViewComboBoxColumn)gridPozycje.Columns["colPozStVAT"];
			// Configured rates are a comma-separated list, and each entry is trimmed.
			if (ParBaza.VATStawki.Length > 0) {
				// Items are cleared before refilling in both branches, so repeated calls do not
				// duplicate entries. An input such as "23,,8" yields an empty-string entry between
				// "23" and "8".
				colVAT.Items.Clear();
				// This local array hides the tablica field inside this method.
				string[] tablica = ParBaza.VATStawki.Split(',');
				for (int i = 0; i < tablica.Length; i++) {
					colVAT.Items.Add(tablica[i].Trim());
				}
			} else {
				// Without configured rates the list falls back to 23, 8, 0 and "zw", in that
				// order.
				colVAT.Items.Clear();
				colVAT.Items.Add("23");
				colVAT.Items.Add("8");
				colVAT.Items.Add("0");
				colVAT.Items.Add("zw");
			}
			DokUstawRejestr();
		}

	}
}
