/*
 * Lets the user pick a report template, its parameters and printer page settings, then sends the
 * calling window's report to a preview, a printer or a PDF file. Each output builds a fresh
 * PrintDocument from the current control values. Its BeginPrint, or the PDF loop directly, calls
 * Start, and every page goes through DrukujStrone, which reruns the report queries and hands
 * drawing to FunRapPrg.Drukuj. Across pages the state is the page counter and rap, whose filter
 * lets an original be followed by a full copy.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using PdfSharp.Drawing;
using PdfSharp.Fonts;
using PdfSharp.Pdf;

namespace Ixvanix
{
    /// <summary>
    /// Wydruk: szablon (FunRapPrg.Szablony), jego parametry (FunRapPrg.Parametry), drukarka i strona;
    /// podgląd, wydruk na drukarkę albo do pliku PDF.
    /// </summary>
    public class dlgDrukuj : Form
    {
        private System.ComponentModel.IContainer components;

        private Label labSzablony;
        private ListView lstSzablony;
        private ColumnHeader colRodzaj;
        private ColumnHeader colOpis;
        private ColumnHeader colOrientacja;

        private Label labParametry;
        private DataGridView gridParametry;
        private DataGridViewTextBoxColumn colParNazwa;
        private DataGridViewTextBoxColumn colParOpis;
        private DataGridViewTextBoxColumn colParWartosc;
        private DataGridViewTextBoxColumn colParRodzaj;
        private DataGridViewTextBoxColumn colParDane;

        private GroupBox grpDrukarka;
        private Label labDrukarka;
        private ComboBox cmbDrukarka;
        private Label labPapier;
        private ComboBox cmbPapier;
        private Label labOrientacja;
        private ComboBox cmbOrientacja;
        private Label labPodajnik;
        private ComboBox cmbPodajnik;
        private Label labMarginesy;
        private TextBox txtMarginesy;
        private CheckBox cbDzielWiersz;

        private Button butPodglad;
        private Button butDrukuj;
        private Button butPdf;
        private Button butZamknij;

        /// <summary>
        /// Window that opened the dialog; Load places the dialog 100 pixels right of and below its
        /// corner, so it must not be null.
        /// </summary>
        Form okno;
        ParametryRaportu ParRap;    // od okna, które drukuje
        ParametryRaportu rap;       // do bieżącego wydruku: filtr "1/2", "2/2" przy oryginale z kopią
        /// <summary>
        /// Page number within the current pass. Start resets it, and DrukujStrone sets it back to 0
        /// when the copy pass begins.
        /// </summary>
        int strona;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labSzablony = new System.Windows.Forms.Label();
            this.lstSzablony = new System.Windows.Forms.ListView();
            this.colRodzaj = new System.Windows.Forms.ColumnHeader();
            this.colOpis = new System.Windows.Forms.ColumnHeader();
            this.colOrientacja = new System.Windows.Forms.ColumnHeader();
            this.labParametry = new System.Windows.Forms.Label();
            this.gridParametry = new System.Windows.Forms.DataGridView();
            this.colParNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParOpis = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParWartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParRodzaj = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colParDane = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.grpDrukarka = new System.Windows.Forms.GroupBox();
            this.labDrukarka = new System.Windows.Forms.Label();
            this.cmbDrukarka = new System.Windows.Forms.ComboBox();
            this.labPapier = new System.Windows.Forms.Label();
            this.cmbPapier = new System.Windows.Forms.ComboBox();
            this.labOrientacja = new System.Windows.Forms.Label();
            this.cmbOrientacja = new System.Windows.Forms.ComboBox();
            this.labPodajnik = new System.Windows.Forms.Label();
            this.cmbPodajnik = new System.Windows.Forms.ComboBox();
            this.labMarginesy = new System.Windows.Forms.Label();
            this.txtMarginesy = new System.Windows.Forms.TextBox();
            this.cbDzielWiersz = new System.Windows.Forms.CheckBox();
            this.butPodglad = new System.Windows.Forms.Button();
            this.butDrukuj = new System.Windows.Forms.Button();
            this.butPdf = new System.Windows.Forms.Button();
            this.butZamknij = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.gridParametry)).BeginInit();
            this.grpDrukarka.SuspendLayout();
            this.SuspendLayout();
            // 
            // labSzablony
            // 
            this.labSzablony.AutoSize = true;
            this.labSzablony.Location = new System.Drawing.Point(12, 9);
            this.labSzablony.Name = "labSzablony";
            this.labSzablony.Size = new System.Drawing.Size(90, 13);
            this.labSzablony.TabIndex = 0;
            this.labSzablony.Text = "Szablon wydruku:";
            // 
            // lstSzablony
            // 
            this.lstSzablony.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colRodzaj,
            this.colOpis,
            this.colOrientacja});
            this.lstSzablony.FullRowSelect = true;
            this.lstSzablony.HideSelection = false;
            this.lstSzablony.Location = new System.Drawing.Point(12, 25);
            this.lstSzablony.MultiSelect = false;
            this.lstSzablony.Name = "lstSzablony";
            this.lstSzablony.Size = new System.Drawing.Size(616, 110);
            this.lstSzablony.TabIndex = 1;
            this.lstSzablony.UseCompatibleStateImageBehavior = false;
            this.lstSzablony.View = System.Windows.Forms.View.Details;
            this.lstSzablony.SelectedIndexChanged += new System.EventHandler(this.lstSzablony_SelectedIndexChanged);
            // 
            // colRodzaj
            // 
            this.colRodzaj.Text = "Rodzaj";
            this.colRodzaj.Width = 90;
            // 
            // colOpis
            // 
            this.colOpis.Text = "Opis";
            this.colOpis.Width = 440;
            // 
            // colOrientacja
            // 
            this.colOrientacja.Text = "Orientacja";
            this.colOrientacja.Width = 70;
            // 
            // labParametry
            // 
            this.labParametry.AutoSize = true;
            this.labParametry.Location = new System.Drawing.Point(12, 143);
            this.labParametry.Name = "labParametry";
            this.labParametry.Size = new System.Drawing.Size(104, 13);
            this.labParametry.TabIndex = 2;
            this.labParametry.Text = "Parametry szablonu:";
            // 
            // gridParametry
            // 
            this.gridParametry.AllowUserToAddRows = false;
            this.gridParametry.AllowUserToDeleteRows = false;
            this.gridParametry.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridParametry.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colParNazwa,
            this.colParOpis,
            this.colParWartosc,
            this.colParRodzaj,
            this.colParDane});
            this.gridParametry.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridParametry.Location = new System.Drawing.Point(12, 159);
            this.gridParametry.Name = "gridParametry";
            this.gridParametry.RowHeadersVisible = false;
            this.gridParametry.Size = new System.Drawing.Size(616, 130);
            this.gridParametry.TabIndex = 3;
            // 
            // colParNazwa
            // 
            this.colParNazwa.HeaderText = "Nazwa";
            this.colParNazwa.Name = "colParNazwa";
            this.colParNazwa.Visible = false;
            // 
            // colParOpis
            // 
            this.colParOpis.HeaderText = "Parametr";
            this.colParOpis.Name = "colParOpis";
            this.colParOpis.ReadOnly = true;
            this.colParOpis.Width = 300;
            // 
            // colParWartosc
            // 
            this.colParWartosc.HeaderText = "Wartość";
            this.colParWartosc.Name = "colParWartosc";
            this.colParWartosc.Width = 290;
            // 
            // colParRodzaj
            // 
            this.colParRodzaj.HeaderText = "Rodzaj";
            this.colParRodzaj.Name = "colParRodzaj";
            this.colParRodzaj.Visible = false;
            // 
            // colParDane
            // 
            this.colParDane.HeaderText = "Dane";
            this.colParDane.Name = "colParDane";
            this.colParDane.Visible = false;
            // 
            // grpDrukarka
            // 
            this.grpDrukarka.Controls.Add(this.labDrukarka);
            this.grpDrukarka.Controls.Add(this.cmbDrukarka);
            this.grpDrukarka.Controls.Add(this.labPapier);
            this.grpDrukarka.Controls.Add(this.cmbPapier);
            this.grpDrukarka.Controls.Add(this.labOrientacja);
            this.grpDrukarka.Controls.Add(this.cmbOrientacja);
            this.grpDrukarka.Controls.Add(this.labPodajnik);
            this.grpDrukarka.Controls.Add(this.cmbPodajnik);
            this.grpDrukarka.Controls.Add(this.labMarginesy);
            this.grpDrukarka.Controls.Add(this.txtMarginesy);
            this.grpDrukarka.Controls.Add(this.cbDzielWiersz);
            this.grpDrukarka.Location = new System.Drawing.Point(12, 297);
            this.grpDrukarka.Name = "grpDrukarka";
            this.grpDrukarka.Size = new System.Drawing.Size(616, 105);
            this.grpDrukarka.TabIndex = 4;
            this.grpDrukarka.TabStop = false;
            this.grpDrukarka.Text = "Drukarka i strona";
            // 
            // labDrukarka
            // 
            this.labDrukarka.AutoSize = true;
            this.labDrukarka.Location = new System.Drawing.Point(12, 22);
            this.labDrukarka.Name = "labDrukarka";
            this.labDrukarka.Size = new System.Drawing.Size(53, 13);
            this.labDrukarka.TabIndex = 0;
            this.labDrukarka.Text = "Drukarka:";
            // 
            // cmbDrukarka
            // 
            this.cmbDrukarka.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDrukarka.FormattingEnabled = true;
            this.cmbDrukarka.Location = new System.Drawing.Point(90, 19);
            this.cmbDrukarka.Name = "cmbDrukarka";
            this.cmbDrukarka.Size = new System.Drawing.Size(210, 21);
            this.cmbDrukarka.TabIndex = 1;
            this.cmbDrukarka.SelectedIndexChanged += new System.EventHandler(this.cmbDrukarka_SelectedIndexChanged);
            // 
            // labPapier
            // 
            this.labPapier.AutoSize = true;
            this.labPapier.Location = new System.Drawing.Point(12, 49);
            this.labPapier.Name = "labPapier";
            this.labPapier.Size = new System.Drawing.Size(40, 13);
            this.labPapier.TabIndex = 2;
            this.labPapier.Text = "Papier:";
            // 
            // cmbPapier
            // 
            this.cmbPapier.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPapier.FormattingEnabled = true;
            this.cmbPapier.Location = new System.Drawing.Point(90, 46);
            this.cmbPapier.Name = "cmbPapier";
            this.cmbPapier.Size = new System.Drawing.Size(210, 21);
            this.cmbPapier.TabIndex = 3;
            // 
            // labOrientacja
            // 
            this.labOrientacja.AutoSize = true;
            this.labOrientacja.Location = new System.Drawing.Point(12, 76);
            this.labOrientacja.Name = "labOrientacja";
            this.labOrientacja.Size = new System.Drawing.Size(61, 13);
            this.labOrientacja.TabIndex = 4;
            this.labOrientacja.Text = "Orientacja:";
            // 
            // cmbOrientacja
            // 
            this.cmbOrientacja.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOrientacja.FormattingEnabled = true;
            this.cmbOrientacja.Items.AddRange(new object[] {
            "Pionowa",
            "Pozioma"});
            this.cmbOrientacja.Location = new System.Drawing.Point(90, 73);
            this.cmbOrientacja.Name = "cmbOrientacja";
            this.cmbOrientacja.Size = new System.Drawing.Size(210, 21);
            this.cmbOrientacja.TabIndex = 5;
            // 
            // labPodajnik
            // 
            this.labPodajnik.AutoSize = true;
            this.labPodajnik.Location = new System.Drawing.Point(320, 22);
            this.labPodajnik.Name = "labPodajnik";
            this.labPodajnik.Size = new System.Drawing.Size(51, 13);
            this.labPodajnik.TabIndex = 6;
            this.labPodajnik.Text = "Podajnik:";
            // 
            // cmbPodajnik
            // 
            this.cmbPodajnik.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPodajnik.FormattingEnabled = true;
            this.cmbPodajnik.Location = new System.Drawing.Point(420, 19);
            this.cmbPodajnik.Name = "cmbPodajnik";
            this.cmbPodajnik.Size = new System.Drawing.Size(180, 21);
            this.cmbPodajnik.TabIndex = 7;
            // 
            // labMarginesy
            // 
            this.labMarginesy.AutoSize = true;
            this.labMarginesy.Location = new System.Drawing.Point(320, 49);
            this.labMarginesy.Name = "labMarginesy";
            this.labMarginesy.Size = new System.Drawing.Size(85, 13);
            this.labMarginesy.TabIndex = 8;
            this.labMarginesy.Text = "Marginesy [mm]:";
            // 
            // txtMarginesy
            // 
            this.txtMarginesy.Location = new System.Drawing.Point(420, 46);
            this.txtMarginesy.Name = "txtMarginesy";
            this.txtMarginesy.Size = new System.Drawing.Size(50, 20);
            this.txtMarginesy.TabIndex = 9;
            this.txtMarginesy.Text = "10";
            // 
            // cbDzielWiersz
            // 
            this.cbDzielWiersz.AutoSize = true;
            this.cbDzielWiersz.Checked = true;
            this.cbDzielWiersz.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbDzielWiersz.Location = new System.Drawing.Point(323, 75);
            this.cbDzielWiersz.Name = "cbDzielWiersz";
            this.cbDzielWiersz.Size = new System.Drawing.Size(230, 17);
            this.cbDzielWiersz.TabIndex = 10;
            this.cbDzielWiersz.Text = "Łam długie teksty w wierszach tabeli";
            this.cbDzielWiersz.UseVisualStyleBackColor = true;
            // 
            // butPodglad
            // 
            this.butPodglad.Location = new System.Drawing.Point(310, 412);
            this.butPodglad.Name = "butPodglad";
            this.butPodglad.Size = new System.Drawing.Size(75, 23);
            this.butPodglad.TabIndex = 5;
            this.butPodglad.Text = "Podgląd";
            this.butPodglad.UseVisualStyleBackColor = true;
            this.butPodglad.Click += new System.EventHandler(this.butPodglad_Click);
            // 
            // butDrukuj
            // 
            this.butDrukuj.Location = new System.Drawing.Point(391, 412);
            this.butDrukuj.Name = "butDrukuj";
            this.butDrukuj.Size = new System.Drawing.Size(75, 23);
            this.butDrukuj.TabIndex = 6;
            this.butDrukuj.Text = "Drukuj";
            this.butDrukuj.UseVisualStyleBackColor = true;
            this.butDrukuj.Click += new System.EventHandler(this.butDrukuj_Click);
            // 
            // butPdf
            // 
            this.butPdf.Location = new System.Drawing.Point(472, 412);
            this.butPdf.Name = "butPdf";
            this.butPdf.Size = new System.Drawing.Size(75, 23);
            this.butPdf.TabIndex = 7;
            this.butPdf.Text = "PDF";
            this.butPdf.UseVisualStyleBackColor = true;
            this.butPdf.Click += new System.EventHandler(this.butPdf_Click);
            // 
            // butZamknij
            // 
            this.butZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butZamknij.Location = new System.Drawing.Point(553, 412);
            this.butZamknij.Name = "butZamknij";
            this.butZamknij.Size = new System.Drawing.Size(75, 23);
            this.butZamknij.TabIndex = 8;
            this.butZamknij.Text = "Zamknij";
            this.butZamknij.UseVisualStyleBackColor = true;
            // 
            // dlgDrukuj
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butZamknij;
            this.ClientSize = new System.Drawing.Size(640, 447);
            this.Controls.Add(this.labSzablony);
            this.Controls.Add(this.lstSzablony);
            this.Controls.Add(this.labParametry);
            this.Controls.Add(this.gridParametry);
            this.Controls.Add(this.grpDrukarka);
            this.Controls.Add(this.butPodglad);
            this.Controls.Add(this.butDrukuj);
            this.Controls.Add(this.butPdf);
            this.Controls.Add(this.butZamknij);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgDrukuj";
            this.Text = "Drukuj";
            this.Load += new System.EventHandler(this.dlgDrukuj_Load);
            ((System.ComponentModel.ISupportInitialize)(this.gridParametry)).EndInit();
            this.grpDrukarka.ResumeLayout(false);
            this.grpDrukarka.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public dlgDrukuj(Form par_okno, ParametryRaportu par_rap)
        {
            InitializeComponent();
            okno = par_okno;
            ParRap = par_rap;
        }

        private void dlgDrukuj_Load(object sender, EventArgs e)
        {
            Top = okno.Top + 100;
            Left = okno.Left + 100;

            // The printer is chosen before the templates are listed. Setting its SelectedIndex
            // fires cmbDrukarka_SelectedIndexChanged, which fills paper and trays. Selecting the
            // first template then loads its parameters with the printer name already in place. If
            // the default printer is not in the list, IndexOf gives -1 and no printer is selected.
            foreach (string drukarka in PrinterSettings.InstalledPrinters)
            {
                cmbDrukarka.Items.Add(drukarka);
            }
            // domyślna drukarka systemu
            cmbDrukarka.SelectedIndex = cmbDrukarka.Items.IndexOf(new PrinterSettings().PrinterName);

            FunRapPrg.Szablony(lstSzablony, ParRap.maska, ParRap);
            if (lstSzablony.Items.Count > 0)
            {
                // Selecting fires lstSzablony_SelectedIndexChanged; with no templates nothing is
                // selected, and DrukujStrone needs a selection.
                lstSzablony.Items[0].Selected = true;
            }

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Also fires for the selection made in Load; a paper or tray name missing from the lists
        /// leaves that box unselected.
        /// </summary>
        private void cmbDrukarka_SelectedIndexChanged(object sender, EventArgs e)
        {
            // papier i podajniki wybranej drukarki, zaznaczone jej domyślne
            PrinterSettings drukarka = new PrinterSettings();
            drukarka.PrinterName = cmbDrukarka.Text;
            cmbPapier.Items.Clear();
            foreach (PaperSize papier in drukarka.PaperSizes)
            {
                cmbPapier.Items.Add(papier.PaperName);
            }
            cmbPapier.SelectedIndex = cmbPapier.Items.IndexOf(drukarka.DefaultPageSettings.PaperSize.PaperName);
            cmbPodajnik.Items.Clear();
            foreach (PaperSource podajnik in drukarka.PaperSources)
            {
                cmbPodajnik.Items.Add(podajnik.SourceName);
            }
            cmbPodajnik.SelectedIndex = cmbPodajnik.Items.IndexOf(drukarka.DefaultPageSettings.PaperSource.SourceName);
        }

        private void lstSzablony_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the old item is deselected, before the new one
            // is selected; that empty moment is skipped.
            if (lstSzablony.SelectedItems.Count == 0)
            {
                return;
            }
            ListViewItem szablon = lstSzablony.SelectedItems[0];
            // Rebuilds the parameter grid for the chosen template and sets the orientation box
            // from its third column, overriding an orientation picked by hand.
            FunRapPrg.Parametry(gridParametry, ParRap.maska, szablon.Text, (string)szablon.Tag, ParRap, cmbDrukarka.Text);
            // orientacja szablonu: P albo L
            cmbOrientacja.SelectedIndex = szablon.SubItems[2].Text == "L" ? 1 : 0;
        }

        private void butPodglad_Click(object sender, EventArgs e)
        {
            // The preview renders through the document's BeginPrint and PrintPage handlers, so
            // Start and DrukujStrone run here as in printing.
            using (PrintPreviewDialog podglad = new PrintPreviewDialog())
            {
                podglad.Document = Dokument();
                podglad.WindowState = FormWindowState.Maximized;
                podglad.ShowDialog(this);
            }
        }

        private void butDrukuj_Click(object sender, EventArgs e)
        {
            // Prints to the selected printer with no print dialog; pages come from
            // dokument_PrintPage until DrukujStrone returns false.
            PrintDocument dokument = Dokument();
            // Mono rysuje strony już poziomo, a po EndPrint daje zadaniu CUPS opcję landscape
            // z DefaultPageSettings, która obraca strony od drugiej
            dokument.EndPrint += (s, a) => dokument.DefaultPageSettings.Landscape = false;
            dokument.Print();
        }

        private void butPdf_Click(object sender, EventArgs e)
        {
            using (SaveFileDialog plik = new SaveFileDialog())
            {
                plik.Filter = "Plik PDF (*.pdf)|*.pdf";
                // The suggested name is the report title plus .pdf. After saving, the file is
                // opened; cancelling does nothing.
                plik.FileName = ParRap.tytul + ".pdf";
                if (plik.ShowDialog(this) == DialogResult.OK)
                {
                    DrukujPdf(plik.FileName);
                    FunSys.PlikOtworz(plik.FileName);
                }
            }
        }

        /// <summary>
        /// Snapshot of the printer and page choices as text, taken anew on each call, so every page
        /// gets the current values.
        /// </summary>
        private ParametryDruku Druk()
        {
            ParametryDruku druk = new ParametryDruku();
            druk.drukarka = cmbDrukarka.Text;
            druk.papier = cmbPapier.Text;
            druk.orientacja = cmbOrientacja.Text;
            druk.podajnik = cmbPodajnik.Text;
            druk.marginesy = txtMarginesy.Text;
            return druk;
        }

        // dokument do wydruku z ustawieniami drukarki i strony z okna
        private PrintDocument Dokument()
        {
            ParametryDruku druk = Druk();
            PrintDocument dokument = new PrintDocument();
            dokument.DocumentName = ParRap.tytul;
            dokument.PrinterSettings.PrinterName = druk.drukarka;
            // When several sizes share a name the last match wins; with no match the printer's
            // default size stays. Trays are matched the same way.
            foreach (PaperSize papier in dokument.PrinterSettings.PaperSizes)
            {
                if (papier.PaperName == druk.papier)
                {
                    dokument.DefaultPageSettings.PaperSize = papier;
                }
            }
            foreach (PaperSource podajnik in dokument.PrinterSettings.PaperSources)
            {
                if (podajnik.SourceName == druk.podajnik)
                {
                    dokument.DefaultPageSettings.PaperSource = podajnik;
                }
            }
            dokument.DefaultPageSettings.Landscape = druk.orientacja == "Pozioma";
            // milimetry na setne cala
            int margines = (int)Math.Round(Convert.ToDouble(druk.marginesy) / 25.4 * 100);
            dokument.DefaultPageSettings.Margins = new Margins(margines, margines, margines, margines);
            // Handlers are attached to each new document, so every output pass begins with Start.
            dokument.BeginPrint += new PrintEventHandler(this.dokument_BeginPrint);
            dokument.PrintPage += new PrintPageEventHandler(this.dokument_PrintPage);
            return dokument;
        }

        private void dokument_BeginPrint(object sender, PrintEventArgs e)
        {
            Start();
        }

        private void dokument_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Passes no PDF graphics; true makes the framework raise PrintPage again for the next
            // page.
            e.HasMorePages = DrukujStrone(e, null);
        }

        // Raport do pliku PDF: strony jak na papierze wybranej drukarki, w setnych cala.
        private void DrukujPdf(string par_plik)
        {
            // The resolver is global to PdfSharp and is installed only when none is set, so later
            // exports reuse it.
            if (GlobalFontSettings.FontResolver == null)
            {
                GlobalFontSettings.FontResolver = new CzcionkiPdf();
            }
            // Size and margins come from the same settings as printing, in hundredths of an inch;
            // landscape swaps the sides, so A4 at 827 x 1169 becomes 1169 x 827.
            PageSettings ustawienia = Dokument().DefaultPageSettings;
            Rectangle kartka = new Rectangle(0, 0, ustawienia.PaperSize.Width, ustawienia.PaperSize.Height);
            if (ustawienia.Landscape)
            {
                kartka = new Rectangle(0, 0, ustawienia.PaperSize.Height, ustawienia.PaperSize.Width);
            }
            Margins m = ustawienia.Margins;
            // Printable area: with margins of 39, an 827-wide page leaves 827 - 39 - 39 = 749.
            Rectangle marginesy = new Rectangle(m.Left, m.Top, kartka.Width - m.Left - m.Right, kartka.Height - m.Top - m.Bottom);

            PdfDocument pdf = new PdfDocument();
            pdf.Info.Title = ParRap.tytul;
            // A 1x1 bitmap supplies the Graphics that PrintPageEventArgs requires; the same args
            // object serves every page.
            using (Bitmap bitmapa = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bitmapa))
            {
                PrintPageEventArgs e = new PrintPageEventArgs(g, marginesy, kartka, ustawienia);
                Start();
                bool dalej = true;
                while (dalej)
                {
                    // The page is added before drawing, so the loop always yields at least one
                    // page.
                    PdfPage pdfstrona = pdf.AddPage();
                    // Hundredths of an inch times 0.72 gives points: 827 becomes 595.44 pt. The
                    // 0.72 scale transform lets the report draw in the same units as on paper.
                    pdfstrona.Width = XUnit.FromPoint(kartka.Width * 0.72);
                    pdfstrona.Height = XUnit.FromPoint(kartka.Height * 0.72);
                    using (XGraphics gfx = XGraphics.FromPdfPage(pdfstrona))
                    {
                        gfx.ScaleTransform(0.72);
                        dalej = DrukujStrone(e, gfx);
                    }
                }
            }
            pdf.Save(par_plik);
        }

        /// <summary>
        /// Starts a pass: page counter to 0 and rap from the caller's parameters. The filter is set
        /// to "1/2" only when the "kopie" parameter reads "Oryginał + Kopia".
        /// </summary>
        private void Start()
        {
            strona = 0;
            rap = ParRap;
            if (FunRapSys.ParametrOdczyt("kopie", gridParametry) == "Oryginał + Kopia")
            {
                rap.filtr = "1/2";
            }
        }

        // Jedna strona raportu; true, gdy jest następna.
        private bool DrukujStrone(PrintPageEventArgs e, XGraphics gfx)
        {
            // Page 1 of every pass, the copy pass included, goes through FunRapPrg.RaportReset
            // first.
            strona++;
            if (strona == 1)
            {
                FunRapPrg.RaportReset(e);
            }
            // Needs a selected template; with none, SelectedItems[0] throws.
            ListViewItem szablon = lstSzablony.SelectedItems[0];
            // Readers are opened anew for every page and closed after it, so each page rereads the
            // data from the start. The sum query runs only when komsuma is not empty.
            OleDbDataReader rd = Czytnik(ParRap.komenda);
            OleDbDataReader rdsum = ParRap.komsuma.Length > 0 ? Czytnik(ParRap.komsuma) : null;
            bool dalej = FunRapPrg.Drukuj(szablon.Text, (string)szablon.Tag, strona, cbDzielWiersz.Checked, gridParametry, e, gfx, rap, Druk(), rd, rdsum, ParRap.filtr);
            // Closing a reader also closes its connection, as Czytnik opens it with
            // CommandBehavior.CloseConnection.
            rd.Close();
            if (rdsum != null)
            {
                rdsum.Close();
            }
            // po oryginale (1/2) cały dokument jeszcze raz jako kopia (2/2)
            if (!dalej & rap.filtr == "1/2")
            {
                // Example: a 2-page original prints pages 1 and 2 under "1/2". The copy then
                // starts again at page 1 under "2/2", and when it ends the filter is no longer
                // "1/2", so output stops.
                rap.filtr = "2/2";
                strona = 0;
                dalej = true;
            }
            return dalej;
        }

        // Zapytanie kartoteki; zakres "Zaznaczone wiersze" (parametr "@kolumna") zawęża je do
        // identyfikatorów zaznaczonych wierszy.
        private OleDbDataReader Czytnik(string par_komenda)
        {
            // The connection is created closed and opened only after all conditions are added; it
            // lives until the returned reader is closed.
            OleDbCommand komenda = new OleDbCommand(par_komenda, new OleDbConnection(ParBaza.BazaConStr));
            foreach (DataGridViewRow wiersz in gridParametry.Rows)
            {
                string nazwa = Convert.ToString(wiersz.Cells[0].Value);
                // Rows are matched by the hidden name column (cell 0) and the value column (cell
                // 2). The hidden data column (cell 4) holds comma-separated ids.
                if (nazwa.StartsWith("@") && Convert.ToString(wiersz.Cells[2].Value) == "Zaznaczone wiersze")
                {
                    string warunek = "";
                    foreach (string id in Convert.ToString(wiersz.Cells[4].Value).Split(','))
                    {
                        warunek += (warunek.Length > 0 ? ", ?" : "?");
                        // Each id becomes one positional ? parameter, added in the same order as
                        // its placeholder. An id that is not a whole number, an empty one
                        // included, makes Convert.ToInt64 throw.
                        komenda.Parameters.Add(new OleDbParameter("?", Convert.ToInt64(id)));
                    }
                    // Example: "SELECT * FROM t ORDER BY nr" with name "@id" and ids "3,7" becomes
                    // "SELECT * FROM t  WHERE id IN (?, ?) ORDER BY nr". A command already holding
                    // "WHERE " gets " AND id IN (...)" instead; one without ORDER BY gets the
                    // condition appended.
                    warunek = (par_komenda.IndexOf("WHERE ") >= 0 ? " AND " : " WHERE ") + nazwa.Substring(1) + " IN (" + warunek + ") ";
                    int poz = par_komenda.IndexOf("ORDER BY");
                    par_komenda = poz >= 0 ? par_komenda.Insert(poz, warunek) : par_komenda + warunek;
                }
            }
            komenda.CommandText = par_komenda;
            komenda.Connection.Open();
            return komenda.ExecuteReader(CommandBehavior.CloseConnection);
        }

        // Czcionki dla PdfSharp: każda rodzina jako DejaVu Sans z plików TTF.
        private class CzcionkiPdf : IFontResolver
        {
            public FontResolverInfo ResolveTypeface(string familyName, bool isBold, bool isItalic)
            {
                // familyName is ignored and only the style picks the face: bold and italic gives
                // DejaVuSans-BoldOblique, bold alone DejaVuSans-Bold, neither DejaVuSans.
                return new FontResolverInfo("DejaVuSans" + (isBold | isItalic ? "-" : "") + (isBold ? "Bold" : "") + (isItalic ? "Oblique" : ""));
            }

            public byte[] GetFont(string faceName)
            {
                // Reads the face from a fixed folder; a missing file makes File.ReadAllBytes
                // throw, so PDF export needs these font files there.
                return File.ReadAllBytes(Path.Combine("/usr/share/fonts/truetype/dejavu", faceName + ".ttf"));
            }
        }
    }
}
