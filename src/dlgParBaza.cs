using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Ixvanix
{
    /// <summary>
    /// Database settings dialog: every setting that ParBaza.OdczytParam and OdczytRaport read, one
    /// name - value row each, grouped in tabs. Values go to the database through FunBaza.
    /// </summary>
    public class dlgParBaza : Form
    {
        private System.ComponentModel.IContainer components;

        private TabControl tblParametry;
        private PictureBox picLogo;
        private Button butLogo;

        private Button butZastosuj;
        private Button butAnuluj;
        private Button butOk;

        String start_tag;
        // okno, w którym stosowane są parametry; null - właściciel okna dialogowego
        karDOKUM start_okno;

        // wartości odczytane z bazy: zapisywane są tylko zmienione
        private Dictionary<string, string> odczytane = new Dictionary<string, string>();
        // nowe logo wybrane z pliku, null - bez zmiany
        private byte[] logo;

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
            this.tblParametry = new System.Windows.Forms.TabControl();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.butLogo = new System.Windows.Forms.Button();
            this.butZastosuj = new System.Windows.Forms.Button();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // tblParametry
            // 
            this.tblParametry.Location = new System.Drawing.Point(12, 12);
            this.tblParametry.Multiline = true;
            this.tblParametry.Name = "tblParametry";
            this.tblParametry.SelectedIndex = 0;
            this.tblParametry.Size = new System.Drawing.Size(610, 400);
            this.tblParametry.TabIndex = 0;
            // 
            // picLogo
            // 
            this.picLogo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.picLogo.Location = new System.Drawing.Point(93, 420);
            this.picLogo.Name = "picLogo";
            this.picLogo.Size = new System.Drawing.Size(100, 40);
            this.picLogo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picLogo.TabIndex = 2;
            this.picLogo.TabStop = false;
            // 
            // butLogo
            // 
            this.butLogo.Location = new System.Drawing.Point(12, 420);
            this.butLogo.Name = "butLogo";
            this.butLogo.Size = new System.Drawing.Size(75, 23);
            this.butLogo.TabIndex = 1;
            this.butLogo.Text = "Logo...";
            this.butLogo.UseVisualStyleBackColor = true;
            this.butLogo.Click += new System.EventHandler(this.butLogo_Click);
            // 
            // butZastosuj
            // 
            this.butZastosuj.Location = new System.Drawing.Point(385, 437);
            this.butZastosuj.Name = "butZastosuj";
            this.butZastosuj.Size = new System.Drawing.Size(75, 23);
            this.butZastosuj.TabIndex = 5;
            this.butZastosuj.Text = "Zastosuj";
            this.butZastosuj.UseVisualStyleBackColor = true;
            this.butZastosuj.Click += new System.EventHandler(this.butZastosuj_Click);
            // 
            // butAnuluj
            // 
            this.butAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butAnuluj.Location = new System.Drawing.Point(547, 437);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 4;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(466, 437);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 23);
            this.butOk.TabIndex = 3;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // dlgParBaza
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new System.Drawing.Size(634, 472);
            this.Controls.Add(this.tblParametry);
            this.Controls.Add(this.picLogo);
            this.Controls.Add(this.butLogo);
            this.Controls.Add(this.butZastosuj);
            this.Controls.Add(this.butAnuluj);
            this.Controls.Add(this.butOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgParBaza";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Parametry dokumentów";
            this.Load += new System.EventHandler(this.dlgParBaza_Load);
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            this.ResumeLayout(false);

        }

        public dlgParBaza(String par_tag, karDOKUM par_okno)
        {
            // par_okno may be null; Zapisz then uses Owner.
            InitializeComponent();
            start_tag = par_tag;
            start_okno = par_okno;
        }

        private void dlgParBaza_Load(object sender, EventArgs e)
        {
            // nazwy i wartości domyślne jak w ParBaza.OdczytParam i ParBaza.OdczytRaport
            DodajKarte("Kopia", "BazaKopia", "0", "BazaKopiaFolder", "", "BazaKopiaLiczba", "1", "BazaKopiaOstatnia", "");
            DodajKarte("Numeracja", "NumerAuto", "1", "NumerEdycja", "0", "NumerCiagi", "0", "NumerSzablon", "Numer/Miesiąc[2]/Rok[4]",
                "NumerSeparator", "/", "NumerZerowanie", "Miesiąc");
            DodajKarte("VAT", "VATSposob", "Netto", "VATStawki", "23,8,0,zw");
            DodajKarte("Dokument", "DokumentNazwaOrg", "Oryginał", "DokumentNazwaKop1", "Kopia", "DokumentNazwaKop2", "Kopia",
                "StartDokument", "(brak)", "StartWystawil", "");
            // There is one tab per symbol in ParProg.DokMag, with parameter names prefixed by the
            // symbol. The default name comes from ParBaza.DokumentNazwa.
            foreach (string symbol in ParProg.DokMag)
            {
                DodajKarte(symbol, symbol + "StartNazwa", ParBaza.DokumentNazwa(symbol), symbol + "StartUkryj", "", symbol + "StartPrzeznaczenie", "",
                    symbol + "StartTransport", "", symbol + "StartZatwiedzil", "", symbol + "StartCeny", "Brak", symbol + "StartStopka", "");
            }
            DodajKarte("Widok", "WidokTabelaNetto", "0", "WidokTabelaVat", "0", "WidokTabelaBrutto", "0",
                "WidokDrukNetto", "0", "WidokDrukVat", "0", "WidokDrukBrutto", "0");
            DodajKarte("Nagłówek", "RaportNaglowek1", "<zmień tekst> - menu Narzędzia, polecenie Parametry dokumentów, karta Nagłówek",
                "RaportNaglowek2", "Nagłówek raportu - linia 2", "RaportNaglowek3", "Nagłówek raportu - linia 3",
                "RaportNaglowek4", "Nagłówek raportu - linia 4", "RaportNaglowek5", "Nagłówek raportu - linia 5", "RaportNaglowekWydruk", "1");
            string stopka = "<zmień tekst> - menu Narzędzia, polecenie Parametry dokumentów, karta Stopka";
            DodajKarte("Stopka", "RaportStopkaZam", stopka, "RaportStopkaOfe", stopka, "RaportStopkaZap", stopka, "RaportStopkaPro2", stopka,
                "RaportStopkaProgram", "1", "RaportStopkaWersja", "1", "RaportStopkaStrona", "1", "RaportStopkaData", "0");
            DodajKarte("Logo", "RaportLogoFormat", "1");
            DodajKarte("Elementy", "RaportFont", "Microsoft Sans Serif",
                "RaportEleTytulSize", "16", "RaportEleTytulForeColor", "Blue", "RaportEleTytulBackColor", "Transparent",
                "RaportElePodtytulSize", "14", "RaportElePodtytulForeColor", "Gray", "RaportElePodtytulBackColor", "Transparent",
                "RaportEleSekcjaSize", "12", "RaportEleSekcjaForeColor", "Black", "RaportEleSekcjaBackColor", "WhiteSmoke",
                "RaportEleTekstSize", "9", "RaportEleTekstForeColor", "Black", "RaportEleTekstBackColor", "Transparent",
                "RaportEleTabNaglowekSize", "9", "RaportEleTabNaglowekForeColor", "Black", "RaportEleTabNaglowekBackColor", "Transparent",
                "RaportEleTabWierszSize", "9", "RaportEleTabWierszForeColor", "Black", "RaportEleTabWierszBackColor", "Transparent",
                "RaportEleNaglowekSize", "10", "RaportEleNaglowekForeColor", "Black", "RaportEleNaglowekBackColor", "Transparent",
                "RaportEleStopkaSize", "8", "RaportEleStopkaForeColor", "Black", "RaportEleStopkaBackColor", "Transparent");
            DodajKarte("Linie", "RaportLinLinieSize", "1", "RaportLinLinieColor", "Gray", "RaportLinLinieType", "1",
                "RaportLinNaglowekSize", "1", "RaportLinNaglowekColor", "Gray", "RaportLinNaglowekType", "1",
                "RaportLinStopkaSize", "1", "RaportLinStopkaColor", "Gray", "RaportLinStopkaType", "1");
            // This shows the stored logo. A logo picked with butLogo is saved only by Zapisz.
            picLogo.Image = ParBaza.RaportLogo;

            Cursor.Current = Cursors.Default;
        }

        // karta z tabelą nazwa - wartość; par_pary: nazwa parametru, wartość domyślna, nazwa, ...
        private void DodajKarte(string par_karta, params string[] par_pary)
        {
            DataGridView grid = new DataGridView();
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.Columns.Add("colNazwa", "Parametr");
            grid.Columns.Add("colWartosc", "Wartość");
            grid.Columns[0].ReadOnly = true;
            grid.Columns[0].Width = 200;
            grid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            // par_pary must have an even length, or par_pary[i + 1] is out of range.
            for (int i = 0; i < par_pary.Length; i += 2)
            {
                string wartosc = FunBaza.ParametrOdczyt(par_pary[i], par_pary[i + 1]);
                // Parameter names must be unique across all tabs, because odczytane keys on the
                // name alone and Zapisz compares against it.
                odczytane[par_pary[i]] = wartosc;
                grid.Rows.Add(par_pary[i], wartosc);
            }
            TabPage karta = new TabPage(par_karta);
            karta.Controls.Add(grid);
            tblParametry.TabPages.Add(karta);
        }

        private void butLogo_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog okno = new OpenFileDialog())
            {
                okno.Filter = "Obrazy|*.png;*.jpg;*.jpeg;*.gif;*.bmp|Wszystkie pliki|*.*";
                if (okno.ShowDialog(this) == DialogResult.OK)
                {
                    logo = File.ReadAllBytes(okno.FileName);
                    // The stream stays open because an image from Image.FromStream needs its
                    // stream for its whole life. A file that is not an image makes FromStream
                    // throw.
                    picLogo.Image = Image.FromStream(new MemoryStream(logo));
                }
            }
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            // The dialog stays open when any write fails.
            if (Zapisz())
            {
                Close();
            }
        }

        private void butZastosuj_Click(object sender, EventArgs e)
        {
            Zapisz();
        }

        private Boolean Zapisz()
        {
            foreach (TabPage karta in tblParametry.TabPages)
            {
                // DodajKarte puts exactly one control, the grid, on each tab.
                DataGridView grid = (DataGridView)karta.Controls[0];
                // This commits a cell still being edited, so its value is compared too.
                grid.EndEdit();
                foreach (DataGridViewRow wiersz in grid.Rows)
                {
                    string nazwa = wiersz.Cells[0].Value.ToString();
                    string wartosc = Convert.ToString(wiersz.Cells[1].Value);
                    if (wartosc != odczytane[nazwa])
                    {
                        // The save stops at the first failed write. Earlier writes stay saved and
                        // are recorded in odczytane, so a retry writes only what remains.
                        if (!FunBaza.ParametrZapisz(nazwa, wartosc)) return false;
                        // Updating the read value keeps a second Zastosuj from writing the same
                        // value again.
                        odczytane[nazwa] = wartosc;
                    }
                }
            }
            if (logo != null)
            {
                if (!FunBaza.ParametrImageZapisz("RaportLogo", logo)) return false;
                // This keeps the same image from being written on the next Zastosuj.
                logo = null;
            }

            // ponowny odczyt parametrów i zastosowanie ich w oknie dokumentów (typy, stawki VAT, numeracja)
            ParBaza.OdczytParam();
            ParBaza.OdczytRaport();
            // Without start_okno, Owner must be a karDOKUM. A null Owner or another form type
            // throws here.
            karDOKUM okno = start_okno ?? (karDOKUM)Owner;
            okno.DokumentParOdswiez();
            return true;
        }
    }
}
