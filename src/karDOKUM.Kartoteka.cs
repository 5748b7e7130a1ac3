/*
 * Shows a register of stock documents and lets the user browse, preview and edit them.
 * KartotekaOdswiez fills gridKar from a query built from komSELECT, a WHERE for the current
 * register plus the user's filter, and komORDER. It then reselects the earlier row and, when the
 * side panel is open, loads that document through DokumentWczytaj. SlownikOdswiez fills the
 * contractor and product dictionary grids from SQL templates kept in each grid's Tag, so later
 * refreshes reuse them. The position grid computes each row's value from quantity and price and
 * totals it into txtrazem. Button handlers switch the split panels between preview, edit and
 * new-document layouts, and the filter choice persists through FunReg.
 */
namespace Ixvanix 
{
	using System;
	using System.Data;
	using System.Drawing;
	using System.Windows.Forms;
	using System.Data.OleDb;
	
	public partial class karDOKUM : Form
	{
		/// <summary>
		/// Builds and runs the query for one dictionary grid, chosen by slownik ("kontrahenci" or
		/// "produkty"; any other value does nothing). "wszystkie" lists every row, hidden ones
		/// included, along with dok_id and the hide flag. "odswiez" reuses the template stored in
		/// the grid's Tag, and falls to the default branch when Tag is still null. Any other opcja,
		/// such as "start", lists distinct unhidden rows. Returns at once when dok is null.
		/// </summary>
		private void SlownikOdswiez(string slownik, string opcja, string dok) 
		{
			// opcja = start/odswiez/wszystkie

			if (dok == null) return;

			// filtr stays empty unless the filter text box has content, so the @filtr placeholder
			// is then replaced by nothing.
			string sqlkom = "", filtr = "";
			DataTable slodane = new DataTable();
	
			if (slownik == "kontrahenci")
			{
				if (opcja == "wszystkie") 
				{
					// The @fildok and @filtr placeholders stay in the template saved to Tag and
					// are substituted on every call, so a later "odswiez" applies the current
					// symbol and filter text.
					sqlkom = "SELECT kon_ukryj, dok_id, kon_nazwa, kon_nip, kon_kodpocz, kon_miasto, kon_adres, kon_kontakt, kon_kraj FROM mag_dokumenty WHERE @fildok @filtr ";
					sqlkom = sqlkom + "ORDER BY kon_nazwa, kon_nip, kon_kodpocz, kon_miasto, kon_adres, kon_kraj, kon_ukryj ";
					gridKon.Tag = sqlkom;
				}
				else if (opcja == "odswiez" & gridKon.Tag != null) 
					sqlkom = gridKon.Tag.ToString();
				else 
				{
					// kon_ukryj IS null drops hidden contractors, and GROUP BY merges the
					// identical contractor data repeated across many documents into one line.
					sqlkom = "SELECT kon_nazwa, kon_nip, kon_adres, kon_kontakt, kon_kraj FROM mag_dokumenty WHERE @fildok And kon_ukryj IS null ";
					sqlkom = sqlkom + "@filtr GROUP BY kon_nazwa, kon_nip, kon_adres, kon_kontakt, kon_kraj ";
					sqlkom = sqlkom + "ORDER BY kon_nazwa, kon_nip, kon_adres, kon_kontakt, kon_kraj ";
					gridKon.Tag = sqlkom;
				}

				// filtr dok - zmienna dok zawiera biezacy symbol dokumentu
				string fildok = "1=1";
				// Only the first two characters decide the filter, e.g. "PZ1" becomes "PZ". PZ and
				// WZ share one contractor list, as do PW and RW, so a PZ document also offers
				// parties used on WZ documents.
				if (dok.Length > 2) dok = dok.Substring(0, 2);
				if (dok == "PZ" | dok == "WZ") fildok = "( symbol = 'PZ' OR symbol = 'WZ' ) ";
				else if (dok == "PW" | dok == "RW") fildok = "( symbol = 'PW' OR symbol = 'RW' ) ";
				else if (dok == "ZW") fildok = "symbol = 'ZW'";
				else fildok = "symbol = '" + dok.Replace("'", "''") + "'";
				sqlkom = sqlkom.Replace("@fildok", fildok);
		
				if (txtfiltrkon.Text.Length > 0) 
				{
					// The selected item's Value names the column to search, and the typed text is
					// wrapped in %, so "kow" becomes LIKE '%kow%' and matches anywhere in that
					// column.
					CmbItmStr item = (CmbItmStr) cmbfiltrkon.SelectedItem;
					filtr = " And " + item.Value.ToString() + " LIKE '%" + txtfiltrkon.Text.Replace("'", "''") + "%' ";
				}
				sqlkom = sqlkom.Replace("@filtr", filtr);
		
				// slodane is a new table on each call, so the grid is rebound to fresh data rather
				// than updated in place.
				OleDbDataAdapter sladapter = new OleDbDataAdapter(sqlkom, ParBaza.BazaConStr);
				sladapter.Fill(slodane);
				gridKon.DataSource = slodane;
				gridKon.AutoResizeRows(DataGridViewAutoSizeRowsMode.AllCells);
				gridKon.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells);

				// Captions, read-only flags and the filter combo are set only for "start".
				// kon_kraj is hidden and also passed to ComboFiltrPopulate.
				if (opcja == "start")
				{
					gridKon.Columns["kon_nip"].HeaderCell.Value = "NIP";
					gridKon.Columns["kon_nazwa"].HeaderCell.Value = "Nazwa";
					gridKon.Columns["kon_adres"].HeaderCell.Value = "Adres";
					gridKon.Columns["kon_kontakt"].HeaderCell.Value = "Kontakt";
					gridKon.Columns["kon_kraj"].Visible = false;
					gridKon.Columns["kon_nip"].ReadOnly = true;
					gridKon.Columns["kon_nazwa"].ReadOnly = true;
					gridKon.Columns["kon_kontakt"].ReadOnly = true;
					gridKon.Columns["kon_adres"].ReadOnly = true;
					gridKon.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
					FunSys.ComboFiltrPopulate(cmbfiltrkon, gridKon, "kon_kraj", "");
					FunSys.ComboBoxWidth(cmbfiltrkon);
					cmbfiltrkon.SelectedIndex = 0;
				}

				// Runs on every call and overrides the captions by the kind of the current
				// document in ParDok.symbol, not dok. The same kon_ columns hold a supplier, a
				// recipient, a storage place or a department depending on that kind.
				if (ParDok.symbol.Substring(0, 2) == "PZ")
				{
					gridKon.Columns["kon_nazwa"].HeaderCell.Value = "Dostawca (nazwa kontrahenta)";
					gridKon.Columns["kon_adres"].HeaderCell.Value = "Adres (kod, miejscowość, ulica, nr domu, lokalu)";
					gridKon.Columns["kon_nip"].HeaderCell.Value = "NIP";
					gridKon.Columns["kon_kontakt"].HeaderCell.Value = "Kontakt";
				}
				else if (ParDok.symbol.Substring(0, 2) == "WZ") // dokumenty rozchodu zewnętrznego
				{
					gridKon.Columns["kon_nazwa"].HeaderCell.Value = "Odbiorca (nazwa kontrahenta)";
					gridKon.Columns["kon_adres"].HeaderCell.Value = "Adres (kod, miejscowość, ulica, nr domu, lokalu)";
					gridKon.Columns["kon_nip"].HeaderCell.Value = "NIP";
					gridKon.Columns["kon_kontakt"].HeaderCell.Value = "Kontakt";
				}
				else if (ParDok.symbol.Substring(0, 2) == "PW" | ParDok.symbol.Substring(0, 2) == "RW") 
				{
					gridKon.Columns["kon_nazwa"].HeaderCell.Value = "Skąd (nazwa magazynu)";
					gridKon.Columns["kon_nip"].HeaderCell.Value = "Symb.magazynu";
					gridKon.Columns["kon_adres"].HeaderCell.Value = "Dokąd (wydział, dział, oddział)";
					gridKon.Columns["kon_kontakt"].HeaderCell.Value = "Symb.wydziału";
				}
				else if (ParDok.symbol.Substring(0, 2) == "ZW") // dokumenty zwrotu wewnętrznego
				{
					gridKon.Columns["kon_nazwa"].HeaderCell.Value = "Dokąd (wydział, dział, oddział)";
					gridKon.Columns["kon_nip"].HeaderCell.Value = "Symb.wydziału";
					gridKon.Columns["kon_adres"].HeaderCell.Value = "Skąd (nazwa magazynu)";
					gridKon.Columns["kon_kontakt"].HeaderCell.Value = "Symb.magazynu";
				}
				else if (ParDok.symbol.Substring(0, 2) == "MM")
				{
					gridKon.Columns["kon_nazwa"].HeaderCell.Value = "Skąd (nazwa magazynu)";
					gridKon.Columns["kon_adres"].HeaderCell.Value = "Dokąd (nazwa magazynu)";
					gridKon.Columns["kon_kontakt"].HeaderCell.Value = "Symbol magazynu";
					gridKon.Columns["kon_nip"].HeaderCell.Value = "Symbol magazynu";
				}
				else if (ParDok.symbol.Substring(0, 2) == "PL") // dokumenty likwidcji środków trwałych
				{
					gridKon.Columns["kon_nazwa"].HeaderCell.Value = "Nazwa wydziału, oddziału, działu";
					gridKon.Columns["kon_nip"].HeaderCell.Value = "Symb.wydzału";
					gridKon.Columns["kon_adres"].HeaderCell.Value = "Członkowie komisji likwidacyjnej";
					gridKon.Columns["kon_kontakt"].HeaderCell.Value = "Przew.komisji";
				}

	
				// dok_id and kon_ukryj appear only in the "wszystkie" query; these checks keep the
				// blocks from touching columns the grouped query does not return.
				if (gridKon.Columns.IndexOf(gridKon.Columns["dok_id"]) >= 0)
					gridKon.Columns["dok_id"].Visible = false;

				// The hide flag is moved to the first display position and left editable, so the
				// user can tick contractors to hide.
				if (gridKon.Columns.IndexOf(gridKon.Columns["kon_ukryj"]) >= 0)
				{
					gridKon.Columns["kon_ukryj"].HeaderCell.Value = "Ukryj";
					gridKon.Columns["kon_ukryj"].Width = 40;
					gridKon.Columns["kon_ukryj"].DisplayIndex = 0;
					gridKon.Columns["kon_ukryj"].ReadOnly = false;
				}
		
			} // koniec gridKon
			

			// Same pattern for products, but without a document-symbol filter, so dok is not used
			// here.
			if (slownik == "produkty")
			{
				if (opcja == "wszystkie") 
				{
					sqlkom = "SELECT ukryj, dok_id, lp, nazwa, jm, cena, stvat FROM mag_dokumenty_pozycje WHERE 1 = 1 @filtr ORDER BY nazwa, jm, stvat  ";
					gridPro.Tag = sqlkom;
				}
				else if (opcja == "odswiez" & gridPro.Tag != null) 
					sqlkom = gridPro.Tag.ToString();
				else 
				{
					// Unhidden positions are grouped by name, unit and VAT rate and show the
					// highest price used. For example, two "szt" positions with equal name and
					// rate, priced 1.20 and 1.50, appear once at 1.50.
					sqlkom = "SELECT nazwa, jm, max(cena) as cena, stvat FROM mag_dokumenty_pozycje WHERE ukryj IS null @filtr GROUP BY nazwa, jm, stvat ORDER BY nazwa, jm, stvat ";
					gridPro.Tag = sqlkom;
				}


				if (txtfiltrpro.Text.Length > 0) 
				{
					CmbItmStr item = (CmbItmStr) cmbfiltrpro.SelectedItem;
					filtr = " And " + item.Value.ToString() + " LIKE '%" + txtfiltrpro.Text.Replace("'", "''") + "%' ";
				}
				sqlkom = sqlkom.Replace("@filtr", filtr);	
		
				OleDbDataAdapter sladapter = new OleDbDataAdapter(sqlkom, ParBaza.BazaConStr);
				sladapter.Fill(slodane);
				gridPro.DataSource = slodane;

				// On "start", prices show two decimals aligned right, and the name column takes up
				// the remaining width.
				if (opcja == "start")
				{
					gridPro.Columns["nazwa"].HeaderCell.Value = "Nazwa";
					gridPro.Columns["nazwa"].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
					gridPro.Columns["jm"].HeaderCell.Value = "Jm.";
					gridPro.Columns["cena"].HeaderCell.Value = "Cena";
					gridPro.Columns["stvat"].HeaderCell.Value = "St.VAT";
					gridPro.Columns["cena"].DefaultCellStyle.Format = "N2";
					gridPro.Columns["cena"].Width = 100;
					gridPro.Columns["cena"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
					gridPro.Columns["stvat"].Width = 60;
					gridPro.Columns["nazwa"].ReadOnly = true;
					gridPro.Columns["jm"].ReadOnly = true;
					gridPro.Columns["cena"].ReadOnly = true;
					gridPro.Columns["stvat"].ReadOnly = true;
					gridPro.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
					FunSys.ComboFiltrPopulate(cmbfiltrpro, gridPro, "cena", "");
					FunSys.ComboBoxWidth(cmbfiltrpro);
					cmbfiltrpro.SelectedIndex = 0;
				}
	
				// lp is hidden together with dok_id, because both come only from the "wszystkie"
				// query.
				if (gridPro.Columns.IndexOf(gridPro.Columns["dok_id"]) >= 0) 
				{
					gridPro.Columns["dok_id"].Visible = false;
					gridPro.Columns["lp"].Visible = false;
				}

				if (gridPro.Columns.IndexOf(gridPro.Columns["ukryj"]) >= 0) 
				{
					gridPro.Columns["ukryj"].HeaderCell.Value = "Ukryj";
					gridPro.Columns["ukryj"].Width = 40;
					gridPro.Columns["ukryj"].DisplayIndex = 0;
					gridPro.Columns["ukryj"].ReadOnly = false;
				}

			} // koniec gridPro
			
		} // koniec SlownikOdswiez

		/// <summary>
		/// Restores the filter column and operator that karDOKUM_FormClosing saves under keys
		/// prefixed with the form title. An unknown or missing column name falls back to index 0.
		/// The operator is applied only when the stored text is exactly one character.
		/// </summary>
		private void PoczatkoweOdczyt()
		{
			// poczatkowa konfiguracja dodatkowych kontrolek na kartotece (filtrowanie, sortowanie)

			string filtr = FunReg.ProgKeyRead(this.Text + " kolumna filtr", "");
			int ind = cmbfiltr.FindStringExact(filtr);
			if (ind < 0) ind = 0;
			cmbfiltr.SelectedIndex = ind;
			filtr = FunReg.ProgKeyRead(this.Text + " operator filtr", "");
			if (filtr.Length == 1) cmbznak.Text = filtr;
		}
		
		/// <summary>
		/// Reloads the register list and keeps the user's place. With par_id 0, the first cell of
		/// the selected row, cast to long, supplies the id to reselect. A positive par_id makes
		/// that document current. Returns false when blok_odswiez blocks the refresh or the query
		/// throws.
		/// </summary>
		public bool KartotekaOdswiez(long par_id)
		{
			if (blok_odswiez) return false;
			Cursor.Current = Cursors.WaitCursor;
			int pozycja = 0;

			// Najpierw ustaw id podświetlonego wiersza znajdź pozycję starego wiersza nowym odczycie
			if (gridKar.CurrentRow != null & par_id == 0 && gridKar.SelectedRows.Count > 0)
				par_id = (long) gridKar.SelectedRows[0].Cells[0].Value;
	
			// filtrowanie - tylko dokumenty o bierącym symbolu
			komWHERE = "WHERE rej_id = " + ParDok.rej_id.ToString() + " ";

			// The register condition always applies; the user's filter is appended to it with And.
			string filtrpocz = komWHERE;
	
			// odczyt komendy WHERE (filtr)
			if (cmbfiltr.SelectedIndex >= 0 && cmbfiltr.SelectedItem != null && cmbfiltr.SelectedIndex  > 0) 
			{
				CmbItmStr item = (CmbItmStr) cmbfiltr.SelectedItem;
				// Items whose name starts with '#' carry a ready condition in Value and ignore
				// txtfiltr. The other items need typed text.
				if (item.Name.Substring(0, 1) == "#") 
				{
					// daty formatowane są w GridfillCombo#FormatKartoteReg
					filtrpocz = filtrpocz + " And " + item.Value + " ";
				}
				else if (txtfiltr.Text.Length > 0) 
				{
					// '*' acts as a wildcard and becomes %, and the pattern always matches as a
					// prefix. The "~" operator also allows a match anywhere: "ab*c" gives LIKE
					// 'ab%c%', while with "~" it gives LIKE '%ab%c%'. A "__" in the column name
					// turns into "." for a qualified name.
					string wartosci = txtfiltr.Text.Replace("*", "%").Replace("'", "''");
					if (cmbznak.Text == "~" && wartosci.Substring(0, 1) != "%") wartosci = "%" + wartosci;
					filtrpocz = filtrpocz + " And " + item.Value.ToString().Replace("__",".") + " LIKE '" + wartosci + "%' ";
				}
			}

			// The horizontal scroll offset is saved before tablica is cleared and refilled, and
			// put back afterwards, so the view does not jump back to the left edge.
			int tmpscroll = gridKar.HorizontalScrollingOffset;
			tablica.Clear();
			string sqlkom = komSELECT + filtrpocz + komORDER;
	
			try 
			{
				OleDbDataAdapter adapter = new OleDbDataAdapter(sqlkom, ParBaza.BazaConStr);
				adapter.Fill(tablica);

				// komenda_kartoteki keeps the SQL text that was just executed.
				komenda_kartoteki = adapter.SelectCommand.CommandText;

				// ustawienie wskazanego dokumentu jako bierącego
				if (par_id > 0)
				{
					gridKar.ClearSelection();
					pozycja = binding.Find("dok_id", par_id);
					binding.Position = pozycja;
				}

				// When par_id was 0, pozycja stays 0, so the first row becomes current. The
				// document is loaded into the side panel only when that panel is open and does not
				// hold a new document (Tag "nowy").
				if (gridKar.SelectedRows.Count > 0)
				{
					gridKar.SelectedRows[0].Selected = false;
					if (pozycja >= 0 & pozycja < gridKar.Rows.Count)
					{
						gridKar.Rows[pozycja].Selected = true;
						gridKar.CurrentCell = gridKar[gridKar.FirstDisplayedScrollingColumnIndex, pozycja];
						if (!splitKar.Panel2Collapsed && tblDok.Tag.ToString() != "nowy") 
						{
							par_id = (long) gridKar.SelectedRows[0].Cells["dok_id"].Value;
							DokumentWczytaj(par_id, false, false, "");	
						}
					}
				}
				else if (gridKar.RowCount > 0) 
				{
					gridKar.Rows[0].Selected = true;
					if (!splitKar.Panel2Collapsed & par_id > 0 && tblDok.Tag.ToString() != "nowy") 
					{
						par_id = (long) gridKar.SelectedRows[0].Cells["dok_id"].Value;
						DokumentWczytaj(par_id, false, false, "");	
					}
				}
				else if (!splitKar.Panel2Collapsed)
					butKarNowy_Click(null, EventArgs.Empty);

				if (gridKar.RowCount > 0 & filtrpocz == "" && !ParProg.WygladKartotekaUstaw) 
				{
					if (gridKar.RowCount > 0 & gridKar.RowCount > 20)
						gridKar.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCellsExceptHeader);
					else
						gridKar.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells);
				}
				// The totals in gridSuma are computed from the same SQL text, so they match the
				// filtered list.
				FunProg.KartotekaSumujOdswiez(splitKar.Panel1, gridSuma, gridKar, polaSUMA, adapter.SelectCommand.CommandText);
				gridKar.HorizontalScrollingOffset = tmpscroll;

			}	// try
			catch (Exception e) 
			{
				// The error is reported together with the SQL text. Returning false skips
				// KartotekaUstawDostep and the cursor reset.
				FunSys.ErrorHandler(e, "Błąd połączenia lub wykonania komendy SQL", sqlkom); 
				return false;
			}

			KartotekaUstawDostep();
			Cursor.Current = Cursors.Default;
			return true;
		} // koniec odczytu kartoteki

		public void KartotekaOdswiezWidok()
		{
			statMenu.Visible = ParProg.WidokStatusLinia;
		}
		
		/// <summary>
		/// Edit and delete are enabled only with a selected row. Preview is only ever switched on
		/// here; gridKar_RowEnter also updates it.
		/// </summary>
		private void KartotekaUstawDostep()
		{
			// blokowanie przycisków przy braku rekordu
			if (gridKar.SelectedRows.Count > 0) 
			{
				butKarUsun.Enabled = true;
				butKarEdycja.Enabled = true;
				butKarPodglad.Enabled = true;
			}
			else
			{
				butKarEdycja.Enabled = false;
				butKarUsun.Enabled = false;
			}
		}
		private void mnuBazaOtworz_Click(object sender, EventArgs e)
		{
			OtworzUtworzBaze(false);
		}
	
		private void mnuBazaNowa_Click(object sender, EventArgs e)
		{
			OtworzUtworzBaze(true);
		}

		private void mnuBazaParametry_Click(object sender, EventArgs e)
		{
			using (dlgParBaza okno = new dlgParBaza("", null))
			{
				Cursor.Current = Cursors.WaitCursor;
				okno.ShowDialog(this);
			}
		}

		/// <summary>
		/// par_opcja chooses opening (false) or creating (true) a database through dlgBazaOtworz.
		/// On OK, a grid that already has columns only rereads parameters and reports and lifts
		/// blok_odswiez; otherwise KartotekaStart is called, and a false result stops here. The
		/// list and both dictionaries are then refreshed with "odswiez", reusing their stored
		/// queries.
		/// </summary>
		private void OtworzUtworzBaze(bool par_opcja)
		{
			// par_opcja: false=otwórz istniejącą baze; true=utwórz nową bazę
			
			dlgBazaOtworz okno = new dlgBazaOtworz(par_opcja);
			okno.ShowDialog(this);
			bool ok = true;
			if (okno.DialogResult != DialogResult.OK) ok = false;
			
			Cursor.Current = Cursors.WaitCursor;
			okno.Close();
			okno.Dispose();
	
			if (ok)
			{
				// DoEvents lets the closed dialog disappear from the screen before the reload
				// starts.
				Application.DoEvents();
				if (gridKar.Columns.Count > 0)
				{
					ParBaza.OdczytParam();
					ParBaza.OdczytRaport();
					blok_odswiez = false;
				}
				else
					if (!KartotekaStart()) return;
				KartotekaOdswiez(0);
				SlownikOdswiez("kontrahenci", "odswiez", ParDok.symbol);
				SlownikOdswiez("produkty", "odswiez", "");
			}
			Cursor.Current = Cursors.Default;
		}

		/// <summary>
		/// A stored size is used only when it is at least 720×480, and a stored position only when
		/// either coordinate is positive. Otherwise "maksymalny" maximizes the window, and any
		/// other setting leaves the window state unchanged.
		/// </summary>
		private void UstawRozmiarOkna()
		{
			// ustawia rozmiar okna głównego wg parametrów programu
			if (ParProg.OknoStartSzer >= 720 & ParProg.OknoStartWys >= 480)
			{
				this.WindowState = FormWindowState.Normal;
				this.Size = new Size(ParProg.OknoStartSzer, ParProg.OknoStartWys);
				if (ParProg.OknoStartX > 0 | ParProg.OknoStartY > 0) 
					this.Location = new Point(ParProg.OknoStartX, ParProg.OknoStartY);
			}
			else if (ParProg.OknoProgramu == "maksymalny")
				this.WindowState = FormWindowState.Maximized;
		}

		/// <summary>
		/// Both panel tables are repainted after either splitter moves, so their layouts follow the
		/// new widths.
		/// </summary>
		private void splitDok_SplitterMoved(object sender, SplitterEventArgs e)
		{
			tblDok.Refresh();
			tblSlo.Refresh();
		}

		private void splitKar_SplitterMoved(object sender, SplitterEventArgs e)
		{
			tblDok.Refresh();
			tblSlo.Refresh();
		}

		private void mnuKarNowy_Click(object sender, EventArgs e)
		{
			butKarNowy_Click(sender, e);
		}

		/// <summary>
		/// Clears the document panel and opens it in edit layout with Tag "nowy". That tag stops
		/// KartotekaOdswiez from loading the selected list row over the new document.
		/// </summary>
		private void butKarNowy_Click(object sender, EventArgs e)
		{
			DokumentClear();
			tblDok.Tag = "nowy";
			tabDok.Text = "Nowy dokument";
			txtdata.Value = DateTime.Now;
			splitDok.Panel2Collapsed = false;
			// The list narrows to a quarter of szer_dok and the document pane takes szer_dok;
			// butKarEdycja_Click uses the same sequence of steps.
			splitKar.SplitterDistance = szer_dok / 4;
			splitKar.Panel2Collapsed = false;
			splitDok.SplitterDistance = szer_dok;
			splitDok.Refresh();
			DokUstawEdycja(true);
			DokUstawPoczatkowe();
			butKarZamknij.Visible = true;
			cmbdokument.Focus();
		}

		private void butKarZamknij_Click(object sender, EventArgs e)
		{
			splitKar.Panel2Collapsed = true;
			splitDok.Panel2Collapsed = true;
			butKarZamknij.Visible = false;
		}

		/// <summary>
		/// Delete is enabled only for exactly one selected row. The side panel follows the list
		/// only when its Tag is "podglad", so moving through the list does not replace a document
		/// being edited or created.
		/// </summary>
		private void gridKar_RowEnter(object sender, DataGridViewCellEventArgs e)
		{
			butKarPodglad.Enabled = (gridKar.SelectedRows.Count > 0);
			butKarEdycja.Enabled = (gridKar.SelectedRows.Count > 0);
			butKarDrukuj.Enabled = (gridKar.SelectedRows.Count > 0);
			butKarUsun.Enabled = (gridKar.SelectedRows.Count == 1);

			if (gridKar.SelectedRows.Count > 0)
			{
				ParDok.nazwa = gridKar.SelectedRows[0].Cells["nazwa"].Value.ToString();
				ParDok.numer = gridKar.SelectedRows[0].Cells["numer"].Value.ToString();

				if (!splitKar.Panel2Collapsed && tblDok.Tag != null && tblDok.Tag.ToString() == "podglad")
				{
					long dok_id = (long) gridKar.SelectedRows[0].Cells["dok_id"].Value;
					DokumentWczytaj(dok_id, false, false, "");
				}
			}
		}

		private void gridKar_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			// Clicks on headers give negative indices and are ignored.
			if (e.ColumnIndex >= 0 & e.RowIndex >= 0) 
				butKarPodglad_Click(sender, EventArgs.Empty);
		}

		private void mnuKarPodglad_Click(object sender, EventArgs e)
		{
			butKarPodglad_Click(sender, EventArgs.Empty);
		}

		private void butKarPodglad_Click(object sender, EventArgs e)
		{
			splitDok.Panel2Collapsed = true;
			// In preview layout the list takes all the width except szer_dok and the splitter: a
			// width of 1200, szer_dok of 400 and a splitter of 4 give 796.
			splitKar.SplitterDistance = splitKar.Width - szer_dok - splitKar.SplitterWidth;
			splitKar.Panel2Collapsed = false;
			butKarZamknij.Visible = true;
			if (gridKar.SelectedRows.Count > 0)
			{
				long dok_id = (long) gridKar.SelectedRows[0].Cells["dok_id"].Value;
				DokumentWczytaj(dok_id, false, false, "");
			}
		}

		private void mnuKarEdycja_Click(object sender, EventArgs e)
		{
			butKarEdycja_Click(sender, e);
		}

		/// <summary>
		/// Same layout as a new document, but the selected document is loaded with true as the
		/// second argument of DokumentWczytaj, where preview passes false.
		/// </summary>
		private void butKarEdycja_Click(object sender, EventArgs e)
		{
			splitDok.Panel2Collapsed = false;
			splitKar.SplitterDistance = szer_dok / 4;
			splitKar.Panel2Collapsed = false;
			splitDok.SplitterDistance = szer_dok;
			splitDok.Refresh();
			butKarZamknij.Visible = true;
			if (gridKar.SelectedRows.Count > 0)
			{
				long dok_id = (long) gridKar.SelectedRows[0].Cells["dok_id"].Value;
				DokumentWczytaj(dok_id, true, false, "");
			}
		}

		private void mnuNarzedziaParProg_Click(object sender, EventArgs e)
		{
			using (dlgParProg okno = new dlgParProg(""))
			{	
				Cursor.Current = Cursors.WaitCursor;
				okno.ShowDialog(this);
			}
		}

		private void mnuNarzedziaParBazy_Click(object sender, EventArgs e)
		{
			using (dlgParBaza okno = new dlgParBaza("", null))
			{
				Cursor.Current = Cursors.WaitCursor;
				okno.ShowDialog(this);
			}
		}

		/// <summary>
		/// The filter column is saved as its display text, which PoczatkoweOdczyt looks up again
		/// with FindStringExact.
		/// </summary>
		private void karDOKUM_FormClosing(object sender, FormClosingEventArgs e)
		{
			if (cmbfiltr.SelectedItem != null) 
				FunReg.ProgKeySave(this.Text + " kolumna filtr", cmbfiltr.Text);
			FunReg.ProgKeySave(this.Text + " operator filtr", cmbznak.Text);
		}

		/// <summary>
		/// Column 3's combo becomes editable so the user can type new values, which CellValidating
		/// then accepts. Numeric cells, whose format starts with "N", get the key filter. Removing
		/// the handler before adding it keeps a single subscription when the editing control is
		/// shown again.
		/// </summary>
		private void gridPozycje_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
		{
			ComboBox combo = e.Control as ComboBox;
			if (combo != null)
			{
				if (gridPozycje.CurrentCell.ColumnIndex == 3) combo.DropDownStyle = ComboBoxStyle.DropDown;
			}
			else if (gridPozycje.Columns[gridPozycje.CurrentCell.ColumnIndex].DefaultCellStyle.Format.IndexOf("N") == 0)
			{
				e.Control.KeyPress -= new KeyPressEventHandler(Pozycje_KeyPress);
				e.Control.KeyPress += new KeyPressEventHandler(Pozycje_KeyPress); 
			}
		}

		/// <summary>
		/// In N-formatted columns, '.' is turned into ',' so both keys enter the decimal comma.
		/// Other non-digit, non-control keys are blocked, and so is a second comma.
		/// </summary>
		private void Pozycje_KeyPress(object sender, KeyPressEventArgs e)
		{
			if (gridPozycje.Columns[gridPozycje.CurrentCell.ColumnIndex].DefaultCellStyle.Format.IndexOf("N") == 0)
			{
				// dozwolone wpisywanie tylko liczb i separatora miejsca dziesiętnego
				if (e.KeyChar == '.') e.KeyChar = ',';
				if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && e.KeyChar != ',') e.Handled = true;
				if (e.KeyChar == ',' && (sender as TextBox).Text.IndexOf(',') > -1) e.Handled = true;
			}
		}

		/// <summary>
		/// Typed text is added to the combo's Items, because a combo cell rejects values missing
		/// from its list. The text is then kept in tmp_combocellvalue for CellValidated.
		/// </summary>
		private void gridPozycje_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			// ta procedura tylko dla comboboxów - wprowadzanie nowych wartości i dalej weryfikacja poprawności w DokArtykulWalidacja()
			if (gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewComboBoxCell))
			{
				if (gridPozycje.CurrentCell.IsInEditMode)
				{
					DataGridViewComboBoxCell cell = (DataGridViewComboBoxCell) gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex];
					if (! cell.Items.Contains(e.FormattedValue)) cell.Items.Add(e.FormattedValue);
					cell.Value = e.FormattedValue;	// trzeba przypisać jeszcze raz, bo poprzednio przypisał combo starą wartość
					tmp_combocellvalue = e.FormattedValue.ToString();
				}
			}
		}

		/// <summary>
		/// Reapplies the kept combo value. N2 cells are rounded to two places away from zero, so
		/// 9.100000001 becomes 9.10 and 2.345 becomes 2.35. Auto row sizing is then switched off
		/// while keeping the current height, so the row does not jump.
		/// </summary>
		private void gridPozycje_CellValidated(object sender, DataGridViewCellEventArgs e)
		{
			if (gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].GetType() == typeof(DataGridViewComboBoxCell))
			{
				gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = tmp_combocellvalue;
			}
			else if (gridPozycje.Columns[e.ColumnIndex].DefaultCellStyle.Format == "N2"
					 && gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
			{	
				// czasem zostawało 9.100000001 - poprawienie z GridView
				decimal wartosc = 0;
				if (decimal.TryParse(gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString(), out wartosc))
				{
					wartosc = Math.Round(wartosc, 2, MidpointRounding.AwayFromZero);
					gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].Value = wartosc;
				}
			}
			int h = gridPozycje.Rows[e.RowIndex].Height;
			gridPozycje.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
			gridPozycje.Rows[e.RowIndex].Height = h;
		}

		private void gridPozycje_CellLeave(object sender, DataGridViewCellEventArgs e)
		{
			// The last cell left is remembered, and leaving column 1 turns auto row sizing back on
			// so the row can grow to fit its text.
			tmp_ostrow = e.RowIndex;
			tmp_ostcol = e.ColumnIndex;
			if (e.ColumnIndex == 1) gridPozycje.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCellsExceptHeaders;
		}

		/// <summary>
		/// The entered cell's value is kept, so CellValidated has a value to reapply even when the
		/// combo was not edited.
		/// </summary>
		private void gridPozycje_CellEnter(object sender, DataGridViewCellEventArgs e)
		{
			if (gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].Value != null)
				tmp_combocellvalue = gridPozycje.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString();
		}

		private void  gridPozycje_CellValueChanged(object sender, DataGridViewCellEventArgs e)
		{
			// Mono never raises CurrentCellDirtyStateChanged; a committed value comes here.
			ObliczWiersz(e.RowIndex, e.ColumnIndex);
			DokSumujPozycje();
		}

		private void DokPrzeliczWiersze()
		{
			// Passing the quantity column's index makes ObliczWiersz recompute every row,
			// whichever cell is current.
			for (int n=0; n<gridPozycje.Rows.Count; n++)
				ObliczWiersz(n, gridPozycje.Columns["colPozIlosc"].Index);
			DokSumujPozycje();
		}

		private void gridPozycje_CurrentCellDirtyStateChanged(object sender, EventArgs e)
		{
			// Fires while typing, so values and the total follow each edit. ObliczWiersz first
			// commits the pending edit.
			ObliczWiersz(gridPozycje.CurrentCell.RowIndex, gridPozycje.CurrentCell.ColumnIndex);
			DokSumujPozycje();
		}

		/// <summary>
		/// Acts only for the Ilość and Cena columns. The pending edit is committed so
		/// FormattedValue holds the typed text. The value is cleared first, so a row with an
		/// unparsable quantity or price shows nothing rather than an old result. Example: 3 × 2,505
		/// = 7,515, which gives 7,52. Parsing uses the current culture.
		/// </summary>
		private void ObliczWiersz(int nr_wiersz, int nr_kolumny) 
		{
			// komórki Ilość, Cena; automatyczne obliczanie wartości w wierszu
			if (nr_wiersz < 0 | nr_kolumny < 0) return;
			
			if (gridPozycje.Columns[nr_kolumny].Name == "colPozIlosc" | gridPozycje.Columns[nr_kolumny].Name == "colPozCena")
			{
				decimal ilosc = 0;
				decimal cena = 0;
				decimal wartosc = 0;
				if (gridPozycje.IsCurrentCellDirty) gridPozycje.CommitEdit(DataGridViewDataErrorContexts.Commit);

				gridPozycje.Rows[nr_wiersz].Cells["colPozWartosc"].Value = null;
				object obIlosc = gridPozycje.Rows[nr_wiersz].Cells["colPozIlosc"].FormattedValue;
				if (obIlosc != null && decimal.TryParse(obIlosc.ToString(), out ilosc))
				{
					object obCena = gridPozycje.Rows[nr_wiersz].Cells["colPozCena"].FormattedValue;
					if (obCena != null && decimal.TryParse(obCena.ToString(), out cena))
					{
						wartosc = Math.Round(ilosc * cena, 2, MidpointRounding.AwayFromZero);
						gridPozycje.Rows[nr_wiersz].Cells["colPozWartosc"].Value = wartosc;
					}
				}
			}
		}

		private void DokSumujPozycje()
		{
			
			// Skipped while blok_odswiez is set. The "Brak" price mode shows no total at all.
			if (blok_odswiez) return;
			if (cmbceny.Text == "Brak") 
			{
				txtrazem.Clear();
				return;
			}
			decimal liczba = 0;
			foreach (DataGridViewRow wiersz in gridPozycje.Rows)
			{
				// Rows with an empty or unparsable value add nothing to the total.
				if (wiersz.Cells["colPozWartosc"].Value != null && decimal.TryParse(wiersz.Cells["colPozWartosc"].Value.ToString(), out decimal wartosc)) liczba += wartosc;
			}
			if (txtrazem.Text != liczba.ToString()) txtrazem.Text = liczba.ToString("N2");
		}

		private void gridPozycje_RowLeave(object sender, DataGridViewCellEventArgs e)
		{
		}

		/// <summary>
		/// The controls are laid out for szer_panel. Half of any extra width widens txtwystawil,
		/// all of it moves txtrazem right, and txtzatwierdzil fills the gap between them. With 100
		/// extra pixels, txtwystawil is 206 wide and txtrazem starts at 479. A narrower panel
		/// changes nothing.
		/// </summary>
		private void panWystawil_Resize(object sender, EventArgs e)
		{
			// ze względu na szer_panel oblicza wartość przesunięcia kontrolek przy powiększeniu okna
			int poszerzenie = 0;
			if (panWystawil.Width > szer_panel) poszerzenie = panWystawil.Width - szer_panel;
			
			txtwystawil.Width = 156 + poszerzenie/2;
	
			txtrazem.Left = 379 + poszerzenie;
			labbrutto.Left = txtrazem.Left - 3;

			cmbceny.Left = txtrazem.Left - cmbceny.Width - 5;
			labceny.Left = cmbceny.Left - 3;

			txtzatwierdzil.Left = txtwystawil.Left + txtwystawil.Width + 5;
			labzatwierdzil.Left = txtzatwierdzil.Left - 3;
			txtzatwierdzil.Width = cmbceny.Left - txtzatwierdzil.Left - 5;
		}

		/// <summary>
		/// The date and NIP fields shift right by the extra width, and cmbdokument scales by the
		/// width ratio: a panel 1.2 times szer_panel gives 225 × 1.2 = 270. The fields between them
		/// stretch to fill the gaps.
		/// </summary>
		private void panDokument_Resize(object sender, EventArgs e)
		{
			// ze względu na szer_panel oblicza wartość przesunięcia kontrolek przy powiększeniu okna
			int poszerzenie = 0;
			float skala = 1;
			if (panDokument.Width > szer_panel) 
			{
				poszerzenie = panDokument.Width - szer_panel;
				skala = (float)panDokument.Width / (float)szer_panel;
			}
	
			txtdata.Left = 374 + poszerzenie;
			txtkon_nip.Left = txtdata.Left;
			txtkon_nazwa.Width = txtkon_nip.Left - 5;

			cmbdokument.Width = (int)(225 * skala);
			txtnumer.Left = cmbdokument.Width + 5;
			txtnumer.Width = txtdata.Left - txtnumer.Left - 5;
			txtpodstawa.Width = cmbdokument.Width;
			txtprzeznaczenie.Left = txtnumer.Left;
			txtprzeznaczenie.Width = txtnumer.Width + txtdata.Width + 5;
			txttransport.Width = txtdata.Left + txtdata.Width - txttransport.Left;

			txtkon_adres.Width = txtkon_nazwa.Width;
			txtkon_kontakt.Left = txtkon_nip.Left;
			txtkon_kontakt.Width = txtkon_nip.Width;
	
			labdata.Left = txtdata.Left - 3;
			labprzeznaczenie.Left = txtprzeznaczenie.Left - 3;
			labkon_nip.Left = labdata.Left;
			labnumer.Left = txtnumer.Left - 3;
			labkon_adres.Left = txtkon_adres.Left - 3;
		}
	}
}
