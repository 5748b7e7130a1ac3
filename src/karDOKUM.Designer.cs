namespace Ixvanix
{
    public partial class karDOKUM : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Ixvanix.karDOKUM));
            System.Windows.Forms.DataGridViewCellStyle colPozLp_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle colPozNazwa_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle colPozIlosc_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle colPozJm_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle colPozCena_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle colPozWartosc_DefaultCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.mnuGorne = new System.Windows.Forms.MenuStrip();
            this.mnuBaza = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBazaOtworz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBazaNowa = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBazaSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBazaWlas = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBazaSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBazaDrukuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuBazaSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuBazaZamknij = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuEdycja = new System.Windows.Forms.ToolStripMenuItem();
            this.undoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.redoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNarzedzia = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNarzParProg = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNarzParBaza = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuNarzSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuNarzedziaAktualizacje = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPomoc = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPomocSpis = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPomocSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPomocPodrecznik = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPomocSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPomocPytanie = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPomocSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.menuPomocLicencja = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPomocProgram = new System.Windows.Forms.ToolStripMenuItem();
            this.toolMenu = new System.Windows.Forms.ToolStrip();
            this.labRejestr = new System.Windows.Forms.ToolStripLabel();
            this.cmbrejestr = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.labfiltr = new System.Windows.Forms.ToolStripLabel();
            this.cmbfiltr = new System.Windows.Forms.ToolStripComboBox();
            this.cmbznak = new System.Windows.Forms.ToolStripDropDownButton();
            this.cmbznakrowna = new System.Windows.Forms.ToolStripMenuItem();
            this.cmbznakpodobna = new System.Windows.Forms.ToolStripMenuItem();
            this.txtfiltr = new System.Windows.Forms.ToolStripTextBox();
            this.butfiltruj = new System.Windows.Forms.ToolStripButton();
            this.butKarZamknij = new System.Windows.Forms.ToolStripButton();
            this.butKarUsun = new System.Windows.Forms.ToolStripButton();
            this.butKarEdycja = new System.Windows.Forms.ToolStripButton();
            this.butKarPodglad = new System.Windows.Forms.ToolStripButton();
            this.butKarDrukuj = new System.Windows.Forms.ToolStripButton();
            this.butKarNowy = new System.Windows.Forms.ToolStripButton();
            this.splitKar = new System.Windows.Forms.SplitContainer();
            this.gridKar = new System.Windows.Forms.DataGridView();
            this.mnuKartoteka = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuKarWystaw = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSep1 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKarNowy = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarPodglad = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarEdycja = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSep3 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKarDrukuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSep5 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKarKopiuj = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarWklej = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSep4 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKarSuma = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSep2 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKarOdswierz = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuKarSep6 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuKarWyglad = new System.Windows.Forms.ToolStripMenuItem();
            this.splitDok = new System.Windows.Forms.SplitContainer();
            this.tblDok = new System.Windows.Forms.TabControl();
            this.tabDok = new System.Windows.Forms.TabPage();
            this.tblPozycje = new System.Windows.Forms.TabControl();
            this.tabPozycje = new System.Windows.Forms.TabPage();
            this.gridPozycje = new System.Windows.Forms.DataGridView();
            this.colPozLp = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozNazwa = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozIlosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozJm = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colPozCena = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozWartosc = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPozStVAT = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.colPozUkryj = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.tabUwagi = new System.Windows.Forms.TabPage();
            this.txtuwagi = new System.Windows.Forms.TextBox();
            this.tabNotatki = new System.Windows.Forms.TabPage();
            this.txtnotatki = new System.Windows.Forms.TextBox();
            this.labNotatki = new System.Windows.Forms.Label();
            this.panWystawil = new System.Windows.Forms.Panel();
            this.txtzatwierdzil = new System.Windows.Forms.TextBox();
            this.labzatwierdzil = new System.Windows.Forms.Label();
            this.cmbceny = new System.Windows.Forms.ComboBox();
            this.txtrazem = new System.Windows.Forms.TextBox();
            this.labbrutto = new System.Windows.Forms.Label();
            this.labceny = new System.Windows.Forms.Label();
            this.txtwystawil = new System.Windows.Forms.TextBox();
            this.labwystawil = new System.Windows.Forms.Label();
            this.panPrzyciski = new System.Windows.Forms.Panel();
            this.button1 = new System.Windows.Forms.Button();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.butZapisz = new System.Windows.Forms.Button();
            this.panDokument = new System.Windows.Forms.Panel();
            this.labkon_kontakt = new System.Windows.Forms.Label();
            this.txtkon_kontakt = new System.Windows.Forms.TextBox();
            this.txttransport = new System.Windows.Forms.TextBox();
            this.labtransport = new System.Windows.Forms.Label();
            this.txtkon_nazwa = new System.Windows.Forms.TextBox();
            this.labkon_nazwa = new System.Windows.Forms.Label();
            this.labkon_nip = new System.Windows.Forms.Label();
            this.txtkon_nip = new System.Windows.Forms.TextBox();
            this.txtkon_adres = new System.Windows.Forms.TextBox();
            this.labkon_adres = new System.Windows.Forms.Label();
            this.txtpodstawa = new System.Windows.Forms.TextBox();
            this.txtprzeznaczenie = new System.Windows.Forms.TextBox();
            this.labprzeznaczenie = new System.Windows.Forms.Label();
            this.labpodstawa = new System.Windows.Forms.Label();
            this.txtdata = new System.Windows.Forms.DateTimePicker();
            this.labdata = new System.Windows.Forms.Label();
            this.txtnumer = new System.Windows.Forms.TextBox();
            this.labnumer = new System.Windows.Forms.Label();
            this.cmbdokument = new System.Windows.Forms.ComboBox();
            this.labdokument = new System.Windows.Forms.Label();
            this.tblSlo = new System.Windows.Forms.TabControl();
            this.tabKon = new System.Windows.Forms.TabPage();
            this.gridKon = new System.Windows.Forms.DataGridView();
            this.mnuSlownik = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuSloUkryj = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSloFiltrowane = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuSloWszystkie = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuSloOdswiez = new System.Windows.Forms.ToolStripMenuItem();
            this.toolKon = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.cmbfiltrkon = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.txtfiltrkon = new System.Windows.Forms.ToolStripTextBox();
            this.butfiltrkon = new System.Windows.Forms.ToolStripButton();
            this.tabPro = new System.Windows.Forms.TabPage();
            this.gridPro = new System.Windows.Forms.DataGridView();
            this.toolPro = new System.Windows.Forms.ToolStrip();
            this.toolStripLabel2 = new System.Windows.Forms.ToolStripLabel();
            this.cmbfiltrpro = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripDropDownButton2 = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.txtfiltrpro = new System.Windows.Forms.ToolStripTextBox();
            this.butfiltrpro = new System.Windows.Forms.ToolStripButton();
            this.statMenu = new System.Windows.Forms.StatusStrip();
            this.statText = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuPozycje = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mnuPozWstaw = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPozUsun = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripSeparator();
            this.mnuPozWyzej = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuPozNizej = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuGorne.SuspendLayout();
            this.toolMenu.SuspendLayout();
            this.splitKar.Panel1.SuspendLayout();
            this.splitKar.Panel2.SuspendLayout();
            this.splitKar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridKar)).BeginInit();
            this.mnuKartoteka.SuspendLayout();
            this.splitDok.Panel1.SuspendLayout();
            this.splitDok.Panel2.SuspendLayout();
            this.splitDok.SuspendLayout();
            this.tblDok.SuspendLayout();
            this.tabDok.SuspendLayout();
            this.tblPozycje.SuspendLayout();
            this.tabPozycje.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPozycje)).BeginInit();
            this.tabUwagi.SuspendLayout();
            this.tabNotatki.SuspendLayout();
            this.panWystawil.SuspendLayout();
            this.panPrzyciski.SuspendLayout();
            this.panDokument.SuspendLayout();
            this.tblSlo.SuspendLayout();
            this.tabKon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridKon)).BeginInit();
            this.mnuSlownik.SuspendLayout();
            this.toolKon.SuspendLayout();
            this.tabPro.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPro)).BeginInit();
            this.toolPro.SuspendLayout();
            this.statMenu.SuspendLayout();
            this.menuPozycje.SuspendLayout();
            this.SuspendLayout();
            // 
            // mnuGorne
            // 
            this.mnuGorne.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBaza,
            this.mnuEdycja,
            this.mnuNarzedzia,
            this.mnuPomoc});
            this.mnuGorne.Location = new System.Drawing.Point(0, 0);
            this.mnuGorne.Name = "mnuGorne";
            this.mnuGorne.Size = new System.Drawing.Size(1114, 24);
            this.mnuGorne.TabIndex = 7;
            this.mnuGorne.Text = "mnuMdi";
            // 
            // mnuBaza
            // 
            this.mnuBaza.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuBazaOtworz,
            this.mnuBazaNowa,
            this.mnuBazaSep1,
            this.mnuBazaWlas,
            this.mnuBazaSep2,
            this.mnuBazaDrukuj,
            this.mnuBazaSep3,
            this.mnuBazaZamknij});
            this.mnuBaza.Name = "mnuBaza";
            this.mnuBaza.Size = new System.Drawing.Size(47, 20);
            this.mnuBaza.Text = "Baza";
            // 
            // mnuBazaOtworz
            // 
            this.mnuBazaOtworz.Image = global::Ixvanix.Properties.Resources.bazaopen;
            this.mnuBazaOtworz.Name = "mnuBazaOtworz";
            this.mnuBazaOtworz.Size = new System.Drawing.Size(176, 22);
            this.mnuBazaOtworz.Text = "Otwórz...";
            this.mnuBazaOtworz.Click += new System.EventHandler(this.mnuBazaOtworz_Click);
            // 
            // mnuBazaNowa
            // 
            this.mnuBazaNowa.Image = global::Ixvanix.Properties.Resources.bazanowa;
            this.mnuBazaNowa.Name = "mnuBazaNowa";
            this.mnuBazaNowa.Size = new System.Drawing.Size(176, 22);
            this.mnuBazaNowa.Text = "Utwórz nową...";
            this.mnuBazaNowa.Click += new System.EventHandler(this.mnuBazaNowa_Click);
            // 
            // mnuBazaSep1
            // 
            this.mnuBazaSep1.Name = "mnuBazaSep1";
            this.mnuBazaSep1.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuBazaWlas
            // 
            this.mnuBazaWlas.Image = global::Ixvanix.Properties.Resources.baza;
            this.mnuBazaWlas.Name = "mnuBazaWlas";
            this.mnuBazaWlas.Size = new System.Drawing.Size(176, 22);
            this.mnuBazaWlas.Text = "Właściwości";
            this.mnuBazaWlas.Click += new System.EventHandler(this.mnuBazaWlas_Click);
            // 
            // mnuBazaSep2
            // 
            this.mnuBazaSep2.Name = "mnuBazaSep2";
            this.mnuBazaSep2.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuBazaDrukuj
            // 
            this.mnuBazaDrukuj.Image = global::Ixvanix.Properties.Resources.drukuj;
            this.mnuBazaDrukuj.Name = "mnuBazaDrukuj";
            this.mnuBazaDrukuj.Size = new System.Drawing.Size(176, 22);
            this.mnuBazaDrukuj.Text = "Drukuj";
            this.mnuBazaDrukuj.Click += new System.EventHandler(this.mnuBazaDrukuj_Click);
            // 
            // mnuBazaSep3
            // 
            this.mnuBazaSep3.Name = "mnuBazaSep3";
            this.mnuBazaSep3.Size = new System.Drawing.Size(173, 6);
            // 
            // mnuBazaZamknij
            // 
            this.mnuBazaZamknij.Image = global::Ixvanix.Properties.Resources.zamknij;
            this.mnuBazaZamknij.Name = "mnuBazaZamknij";
            this.mnuBazaZamknij.Size = new System.Drawing.Size(176, 22);
            this.mnuBazaZamknij.Text = "Zamknij";
            this.mnuBazaZamknij.Click += new System.EventHandler(this.mnuBazaZamknij_Click);
            // 
            // mnuEdycja
            // 
            this.mnuEdycja.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.undoToolStripMenuItem,
            this.redoToolStripMenuItem,
            this.toolStripSeparator6,
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.toolStripSeparator7,
            this.selectAllToolStripMenuItem});
            this.mnuEdycja.Name = "mnuEdycja";
            this.mnuEdycja.Size = new System.Drawing.Size(57, 20);
            this.mnuEdycja.Text = "&Edycja";
            // 
            // undoToolStripMenuItem
            // 
            this.undoToolStripMenuItem.Image = global::Ixvanix.Properties.Resources.cofnij;
            this.undoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.undoToolStripMenuItem.Name = "undoToolStripMenuItem";
            this.undoToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.undoToolStripMenuItem.Text = "&Cofnij";
            this.undoToolStripMenuItem.Click += new System.EventHandler(this.undoToolStripMenuItem_Click);
            // 
            // redoToolStripMenuItem
            // 
            this.redoToolStripMenuItem.Image = global::Ixvanix.Properties.Resources.przywroc;
            this.redoToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.redoToolStripMenuItem.Name = "redoToolStripMenuItem";
            this.redoToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.redoToolStripMenuItem.Text = "&Przywróć";
            this.redoToolStripMenuItem.Click += new System.EventHandler(this.redoToolStripMenuItem_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(187, 6);
            // 
            // cutToolStripMenuItem
            // 
            this.cutToolStripMenuItem.Image = global::Ixvanix.Properties.Resources.wytnij;
            this.cutToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.cutToolStripMenuItem.Text = "Wytnij";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            this.copyToolStripMenuItem.Image = global::Ixvanix.Properties.Resources.kopiuj;
            this.copyToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.copyToolStripMenuItem.Text = "&Kopiuj";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            this.pasteToolStripMenuItem.Image = global::Ixvanix.Properties.Resources.wklej;
            this.pasteToolStripMenuItem.ImageTransparentColor = System.Drawing.Color.Black;
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.pasteToolStripMenuItem.Text = "&Wklej";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(187, 6);
            // 
            // selectAllToolStripMenuItem
            // 
            this.selectAllToolStripMenuItem.Image = global::Ixvanix.Properties.Resources.zaznacz;
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Size = new System.Drawing.Size(190, 22);
            this.selectAllToolStripMenuItem.Text = "Zaznacz wszystko";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // mnuNarzedzia
            // 
            this.mnuNarzedzia.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuNarzParProg,
            this.mnuNarzParBaza,
            this.mnuNarzSep1,
            this.mnuNarzedziaAktualizacje});
            this.mnuNarzedzia.Name = "mnuNarzedzia";
            this.mnuNarzedzia.Size = new System.Drawing.Size(76, 20);
            this.mnuNarzedzia.Text = "&Narzędzia";
            // 
            // mnuNarzParProg
            // 
            this.mnuNarzParProg.Image = global::Ixvanix.Properties.Resources.parametry;
            this.mnuNarzParProg.Name = "mnuNarzParProg";
            this.mnuNarzParProg.Size = new System.Drawing.Size(225, 22);
            this.mnuNarzParProg.Text = "Parametry programu...";
            this.mnuNarzParProg.Click += new System.EventHandler(this.mnuNarzedziaParProg_Click);
            // 
            // mnuNarzParBaza
            // 
            this.mnuNarzParBaza.Image = global::Ixvanix.Properties.Resources.parbazy;
            this.mnuNarzParBaza.Name = "mnuNarzParBaza";
            this.mnuNarzParBaza.Size = new System.Drawing.Size(225, 22);
            this.mnuNarzParBaza.Text = "Parametry dokumentów";
            this.mnuNarzParBaza.Click += new System.EventHandler(this.mnuBazaParametry_Click);
            // 
            // mnuNarzSep1
            // 
            this.mnuNarzSep1.Name = "mnuNarzSep1";
            this.mnuNarzSep1.Size = new System.Drawing.Size(222, 6);
            // 
            // mnuNarzedziaAktualizacje
            // 
            this.mnuNarzedziaAktualizacje.Image = global::Ixvanix.Properties.Resources.aktualizuj;
            this.mnuNarzedziaAktualizacje.Name = "mnuNarzedziaAktualizacje";
            this.mnuNarzedziaAktualizacje.Size = new System.Drawing.Size(225, 22);
            this.mnuNarzedziaAktualizacje.Text = "Aktualizuj program...";
            this.mnuNarzedziaAktualizacje.Click += new System.EventHandler(this.mnuNarzedziaAktualizacje_Click);
            // 
            // mnuPomoc
            // 
            this.mnuPomoc.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuPomocSpis,
            this.menuPomocSep1,
            this.menuPomocPodrecznik,
            this.menuPomocSep2,
            this.menuPomocPytanie,
            this.menuPomocSep4,
            this.menuPomocLicencja,
            this.menuPomocProgram});
            this.mnuPomoc.Name = "mnuPomoc";
            this.mnuPomoc.Size = new System.Drawing.Size(58, 20);
            this.mnuPomoc.Text = "&Pomoc";
            // 
            // menuPomocSpis
            // 
            this.menuPomocSpis.Image = global::Ixvanix.Properties.Resources.pomoc;
            this.menuPomocSpis.Name = "menuPomocSpis";
            this.menuPomocSpis.Size = new System.Drawing.Size(279, 22);
            this.menuPomocSpis.Text = "&Spis treści, indeks, szukaj...";
            this.menuPomocSpis.Click += new System.EventHandler(this.menuPomocSpis_Click);
            // 
            // menuPomocSep1
            // 
            this.menuPomocSep1.Name = "menuPomocSep1";
            this.menuPomocSep1.Size = new System.Drawing.Size(276, 6);
            // 
            // menuPomocPodrecznik
            // 
            this.menuPomocPodrecznik.Image = global::Ixvanix.Properties.Resources.pdf;
            this.menuPomocPodrecznik.Name = "menuPomocPodrecznik";
            this.menuPomocPodrecznik.Size = new System.Drawing.Size(279, 22);
            this.menuPomocPodrecznik.Text = "Podręcznik użytkownika (pdf)";
            this.menuPomocPodrecznik.Click += new System.EventHandler(this.menuPomocPodrecznik_Click);
            // 
            // menuPomocSep2
            // 
            this.menuPomocSep2.Name = "menuPomocSep2";
            this.menuPomocSep2.Size = new System.Drawing.Size(276, 6);
            // 
            // menuPomocPytanie
            // 
            this.menuPomocPytanie.Image = global::Ixvanix.Properties.Resources.pytanie;
            this.menuPomocPytanie.Name = "menuPomocPytanie";
            this.menuPomocPytanie.Size = new System.Drawing.Size(279, 22);
            this.menuPomocPytanie.Text = "Mam pytanie, problem... (E-mail)";
            this.menuPomocPytanie.Click += new System.EventHandler(this.menuPomocPytanie_Click);
            // 
            // menuPomocSep4
            // 
            this.menuPomocSep4.Name = "menuPomocSep4";
            this.menuPomocSep4.Size = new System.Drawing.Size(276, 6);
            // 
            // menuPomocLicencja
            // 
            this.menuPomocLicencja.Image = global::Ixvanix.Properties.Resources.wszystkie;
            this.menuPomocLicencja.Name = "menuPomocLicencja";
            this.menuPomocLicencja.Size = new System.Drawing.Size(279, 22);
            this.menuPomocLicencja.Text = "Aktywacja licencji";
            this.menuPomocLicencja.Click += new System.EventHandler(this.menuPomocLicencja_Click);
            // 
            // menuPomocProgram
            // 
            this.menuPomocProgram.Image = global::Ixvanix.Properties.Resources.oprogramie;
            this.menuPomocProgram.Name = "menuPomocProgram";
            this.menuPomocProgram.Size = new System.Drawing.Size(279, 22);
            this.menuPomocProgram.Text = "&O programie...";
            this.menuPomocProgram.Click += new System.EventHandler(this.menuPomocProgram_Click);
            // 
            // toolMenu
            // 
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labRejestr,
            this.cmbrejestr,
            this.toolStripSeparator1,
            this.labfiltr,
            this.cmbfiltr,
            this.cmbznak,
            this.txtfiltr,
            this.butfiltruj,
            this.butKarZamknij,
            this.butKarUsun,
            this.butKarEdycja,
            this.butKarPodglad,
            this.butKarDrukuj,
            this.butKarNowy});
            this.toolMenu.Location = new System.Drawing.Point(0, 24);
            this.toolMenu.Name = "toolMenu";
            this.toolMenu.Padding = new System.Windows.Forms.Padding(0, 3, 1, 4);
            this.toolMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.toolMenu.ShowItemToolTips = false;
            this.toolMenu.Size = new System.Drawing.Size(1114, 31);
            this.toolMenu.TabIndex = 71;
            this.toolMenu.Text = "toolFiltr";
            // 
            // labRejestr
            // 
            this.labRejestr.Name = "labRejestr";
            this.labRejestr.Size = new System.Drawing.Size(54, 21);
            this.labRejestr.Text = "Rejestr:";
            // 
            // cmbrejestr
            // 
            this.cmbrejestr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbrejestr.Name = "cmbrejestr";
            this.cmbrejestr.Size = new System.Drawing.Size(100, 24);
            this.cmbrejestr.SelectedIndexChanged += new System.EventHandler(this.cmbrejestr_SelectedIndexChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 24);
            // 
            // labfiltr
            // 
            this.labfiltr.Name = "labfiltr";
            this.labfiltr.Size = new System.Drawing.Size(35, 21);
            this.labfiltr.Text = "Filtr:";
            // 
            // cmbfiltr
            // 
            this.cmbfiltr.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbfiltr.MaxDropDownItems = 24;
            this.cmbfiltr.Name = "cmbfiltr";
            this.cmbfiltr.Size = new System.Drawing.Size(130, 24);
            this.cmbfiltr.SelectedIndexChanged += new System.EventHandler(this.cmbfiltr_SelectedIndexChanged);
            // 
            // cmbznak
            // 
            this.cmbznak.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.cmbznak.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cmbznakrowna,
            this.cmbznakpodobna});
            this.cmbznak.Image = ((System.Drawing.Image)(resources.GetObject("cmbznak.Image")));
            this.cmbznak.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.cmbznak.Name = "cmbznak";
            this.cmbznak.ShowDropDownArrow = false;
            this.cmbznak.Size = new System.Drawing.Size(21, 21);
            this.cmbznak.Text = "~";
            this.cmbznak.ToolTipText = "Rodzaj porównania";
            this.cmbznak.DropDownItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.cmbznak_DropDownItemClicked);
            // 
            // cmbznakrowna
            // 
            this.cmbznakrowna.Name = "cmbznakrowna";
            this.cmbznakrowna.Size = new System.Drawing.Size(204, 22);
            this.cmbznakrowna.Text = "=  - równa od lewej";
            // 
            // cmbznakpodobna
            // 
            this.cmbznakpodobna.Name = "cmbznakpodobna";
            this.cmbznakpodobna.Size = new System.Drawing.Size(204, 22);
            this.cmbznakpodobna.Text = "~ - zawiera wyraz";
            // 
            // txtfiltr
            // 
            this.txtfiltr.MaxLength = 50;
            this.txtfiltr.Name = "txtfiltr";
            this.txtfiltr.Size = new System.Drawing.Size(120, 24);
            this.txtfiltr.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfiltr_KeyDown);
            // 
            // butfiltruj
            // 
            this.butfiltruj.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.butfiltruj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butfiltruj.Name = "butfiltruj";
            this.butfiltruj.Size = new System.Drawing.Size(60, 21);
            this.butfiltruj.Text = "Zastosuj";
            this.butfiltruj.Click += new System.EventHandler(this.butfiltruj_Click);
            // 
            // butKarZamknij
            // 
            this.butKarZamknij.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarZamknij.Image = global::Ixvanix.Properties.Resources.zamknij;
            this.butKarZamknij.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butKarZamknij.Name = "butKarZamknij";
            this.butKarZamknij.Size = new System.Drawing.Size(73, 21);
            this.butKarZamknij.Text = "Zamknij";
            this.butKarZamknij.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.butKarZamknij.Click += new System.EventHandler(this.butKarZamknij_Click);
            // 
            // butKarUsun
            // 
            this.butKarUsun.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarUsun.Image = global::Ixvanix.Properties.Resources.usun;
            this.butKarUsun.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butKarUsun.Name = "butKarUsun";
            this.butKarUsun.Size = new System.Drawing.Size(56, 21);
            this.butKarUsun.Text = "Usuń";
            this.butKarUsun.Click += new System.EventHandler(this.butKarUsun_Click);
            // 
            // butKarEdycja
            // 
            this.butKarEdycja.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarEdycja.Image = global::Ixvanix.Properties.Resources.edycja;
            this.butKarEdycja.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butKarEdycja.Name = "butKarEdycja";
            this.butKarEdycja.Size = new System.Drawing.Size(65, 21);
            this.butKarEdycja.Text = "Edycja";
            this.butKarEdycja.Click += new System.EventHandler(this.butKarEdycja_Click);
            // 
            // butKarPodglad
            // 
            this.butKarPodglad.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarPodglad.Image = global::Ixvanix.Properties.Resources.podglad;
            this.butKarPodglad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butKarPodglad.Name = "butKarPodglad";
            this.butKarPodglad.Size = new System.Drawing.Size(73, 21);
            this.butKarPodglad.Text = "Podgląd";
            this.butKarPodglad.Click += new System.EventHandler(this.butKarPodglad_Click);
            // 
            // butKarDrukuj
            // 
            this.butKarDrukuj.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarDrukuj.Image = global::Ixvanix.Properties.Resources.drukuj;
            this.butKarDrukuj.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butKarDrukuj.Name = "butKarDrukuj";
            this.butKarDrukuj.Size = new System.Drawing.Size(65, 21);
            this.butKarDrukuj.Text = "Drukuj";
            this.butKarDrukuj.Click += new System.EventHandler(this.butKarDrukuj_Click);
            // 
            // butKarNowy
            // 
            this.butKarNowy.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.butKarNowy.Image = global::Ixvanix.Properties.Resources.dodaj;
            this.butKarNowy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butKarNowy.Name = "butKarNowy";
            this.butKarNowy.Size = new System.Drawing.Size(119, 21);
            this.butKarNowy.Text = "Nowy dokument";
            this.butKarNowy.Click += new System.EventHandler(this.butKarNowy_Click);
            // 
            // splitKar
            // 
            this.splitKar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitKar.Location = new System.Drawing.Point(0, 55);
            this.splitKar.Name = "splitKar";
            // 
            // splitKar.Panel1
            // 
            this.splitKar.Panel1.Controls.Add(this.gridKar);
            // 
            // splitKar.Panel2
            // 
            this.splitKar.Panel2.Controls.Add(this.splitDok);
            this.splitKar.Size = new System.Drawing.Size(1114, 552);
            this.splitKar.SplitterDistance = 172;
            this.splitKar.SplitterWidth = 6;
            this.splitKar.TabIndex = 72;
            this.splitKar.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitKar_SplitterMoved);
            // 
            // gridKar
            // 
            this.gridKar.AllowUserToAddRows = false;
            this.gridKar.AllowUserToDeleteRows = false;
            this.gridKar.AllowUserToOrderColumns = true;
            this.gridKar.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridKar.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridKar.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridKar.ContextMenuStrip = this.mnuKartoteka;
            this.gridKar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKar.Location = new System.Drawing.Point(0, 0);
            this.gridKar.Name = "gridKar";
            this.gridKar.ReadOnly = true;
            this.gridKar.RowHeadersWidth = 25;
            this.gridKar.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridKar.Size = new System.Drawing.Size(172, 552);
            this.gridKar.TabIndex = 101;
            this.gridKar.VirtualMode = true;
            this.gridKar.RowEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridKar_RowEnter);
            this.gridKar.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridKar_CellDoubleClick);
            this.gridKar.ColumnHeaderMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridKar_ColumnHeaderMouseClick);
            this.gridKar.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridKar_CellMouseDown);
            // 
            // mnuKartoteka
            // 
            this.mnuKartoteka.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuKarWystaw,
            this.mnuKarSep1,
            this.mnuKarNowy,
            this.mnuKarPodglad,
            this.mnuKarEdycja,
            this.mnuKarUsun,
            this.mnuKarSep3,
            this.mnuKarDrukuj,
            this.mnuKarSep5,
            this.mnuKarKopiuj,
            this.mnuKarWklej,
            this.mnuKarSep4,
            this.mnuKarSuma,
            this.mnuKarSep2,
            this.mnuKarOdswierz,
            this.mnuKarSep6,
            this.mnuKarWyglad});
            this.mnuKartoteka.Name = "ContextMenuSEKOR";
            this.mnuKartoteka.Size = new System.Drawing.Size(241, 282);
            this.mnuKartoteka.Opening += new System.ComponentModel.CancelEventHandler(this.mnuKartoteka_Opening);
            // 
            // mnuKarWystaw
            // 
            this.mnuKarWystaw.Image = global::Ixvanix.Properties.Resources.dalej;
            this.mnuKarWystaw.Name = "mnuKarWystaw";
            this.mnuKarWystaw.Size = new System.Drawing.Size(240, 22);
            this.mnuKarWystaw.Text = "Wystaw dokument";
            this.mnuKarWystaw.Click += new System.EventHandler(this.mnuKarZamow_Click);
            // 
            // mnuKarSep1
            // 
            this.mnuKarSep1.Name = "mnuKarSep1";
            this.mnuKarSep1.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuKarNowy
            // 
            this.mnuKarNowy.Image = global::Ixvanix.Properties.Resources.dodaj;
            this.mnuKarNowy.Name = "mnuKarNowy";
            this.mnuKarNowy.Size = new System.Drawing.Size(240, 22);
            this.mnuKarNowy.Text = "Nowy dokument";
            this.mnuKarNowy.Click += new System.EventHandler(this.mnuKarNowy_Click);
            // 
            // mnuKarPodglad
            // 
            this.mnuKarPodglad.Image = global::Ixvanix.Properties.Resources.podglad;
            this.mnuKarPodglad.Name = "mnuKarPodglad";
            this.mnuKarPodglad.Size = new System.Drawing.Size(240, 22);
            this.mnuKarPodglad.Text = "Podgląd";
            this.mnuKarPodglad.Click += new System.EventHandler(this.mnuKarPodglad_Click);
            // 
            // mnuKarEdycja
            // 
            this.mnuKarEdycja.Image = global::Ixvanix.Properties.Resources.edycja;
            this.mnuKarEdycja.Name = "mnuKarEdycja";
            this.mnuKarEdycja.Size = new System.Drawing.Size(240, 22);
            this.mnuKarEdycja.Text = "Edycja";
            this.mnuKarEdycja.Click += new System.EventHandler(this.mnuKarEdycja_Click);
            // 
            // mnuKarUsun
            // 
            this.mnuKarUsun.Image = global::Ixvanix.Properties.Resources.usun;
            this.mnuKarUsun.Name = "mnuKarUsun";
            this.mnuKarUsun.Size = new System.Drawing.Size(240, 22);
            this.mnuKarUsun.Text = "Usuń";
            this.mnuKarUsun.Click += new System.EventHandler(this.mnuKarUsun_Click);
            // 
            // mnuKarSep3
            // 
            this.mnuKarSep3.Name = "mnuKarSep3";
            this.mnuKarSep3.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuKarDrukuj
            // 
            this.mnuKarDrukuj.Image = global::Ixvanix.Properties.Resources.drukuj;
            this.mnuKarDrukuj.Name = "mnuKarDrukuj";
            this.mnuKarDrukuj.Size = new System.Drawing.Size(240, 22);
            this.mnuKarDrukuj.Text = "Drukuj, wyślij...";
            this.mnuKarDrukuj.Click += new System.EventHandler(this.mnuKarDrukuj_Click);
            // 
            // mnuKarSep5
            // 
            this.mnuKarSep5.Name = "mnuKarSep5";
            this.mnuKarSep5.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuKarKopiuj
            // 
            this.mnuKarKopiuj.Image = global::Ixvanix.Properties.Resources.kopiuj;
            this.mnuKarKopiuj.Name = "mnuKarKopiuj";
            this.mnuKarKopiuj.Size = new System.Drawing.Size(240, 22);
            this.mnuKarKopiuj.Text = "Kopiuj dokument";
            this.mnuKarKopiuj.Click += new System.EventHandler(this.mnuKarKopiuj_Click);
            // 
            // mnuKarWklej
            // 
            this.mnuKarWklej.Image = global::Ixvanix.Properties.Resources.wklej;
            this.mnuKarWklej.Name = "mnuKarWklej";
            this.mnuKarWklej.Size = new System.Drawing.Size(240, 22);
            this.mnuKarWklej.Text = "Wklej dokument";
            this.mnuKarWklej.Click += new System.EventHandler(this.mnuKarWklej_Click);
            // 
            // mnuKarSep4
            // 
            this.mnuKarSep4.Name = "mnuKarSep4";
            this.mnuKarSep4.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuKarSuma
            // 
            this.mnuKarSuma.Image = global::Ixvanix.Properties.Resources.suma;
            this.mnuKarSuma.Name = "mnuKarSuma";
            this.mnuKarSuma.Size = new System.Drawing.Size(240, 22);
            this.mnuKarSuma.Text = "Sumuj";
            this.mnuKarSuma.Click += new System.EventHandler(this.mnuKarSuma_Click);
            // 
            // mnuKarSep2
            // 
            this.mnuKarSep2.Name = "mnuKarSep2";
            this.mnuKarSep2.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuKarOdswierz
            // 
            this.mnuKarOdswierz.Image = global::Ixvanix.Properties.Resources.odswiez;
            this.mnuKarOdswierz.Name = "mnuKarOdswierz";
            this.mnuKarOdswierz.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.mnuKarOdswierz.Size = new System.Drawing.Size(240, 22);
            this.mnuKarOdswierz.Text = "Odśwież";
            this.mnuKarOdswierz.Click += new System.EventHandler(this.mnuKarOdswierz_Click);
            // 
            // mnuKarSep6
            // 
            this.mnuKarSep6.Name = "mnuKarSep6";
            this.mnuKarSep6.Size = new System.Drawing.Size(237, 6);
            // 
            // mnuKarWyglad
            // 
            this.mnuKarWyglad.Image = global::Ixvanix.Properties.Resources.zapisz_wyglad;
            this.mnuKarWyglad.Name = "mnuKarWyglad";
            this.mnuKarWyglad.Size = new System.Drawing.Size(240, 22);
            this.mnuKarWyglad.Text = "Zapamiętaj wygląd okna...";
            this.mnuKarWyglad.Click += new System.EventHandler(this.mnuKarWyglad_Click);
            // 
            // splitDok
            // 
            this.splitDok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitDok.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitDok.Location = new System.Drawing.Point(0, 0);
            this.splitDok.Name = "splitDok";
            // 
            // splitDok.Panel1
            // 
            this.splitDok.Panel1.Controls.Add(this.tblDok);
            // 
            // splitDok.Panel2
            // 
            this.splitDok.Panel2.Controls.Add(this.tblSlo);
            this.splitDok.Size = new System.Drawing.Size(936, 552);
            this.splitDok.SplitterDistance = 500;
            this.splitDok.TabIndex = 0;
            this.splitDok.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.splitDok_SplitterMoved);
            // 
            // tblDok
            // 
            this.tblDok.Controls.Add(this.tabDok);
            this.tblDok.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblDok.ItemSize = new System.Drawing.Size(89, 21);
            this.tblDok.Location = new System.Drawing.Point(0, 0);
            this.tblDok.Name = "tblDok";
            this.tblDok.SelectedIndex = 0;
            this.tblDok.Size = new System.Drawing.Size(500, 552);
            this.tblDok.TabIndex = 1;
            // 
            // tabDok
            // 
            this.tabDok.Controls.Add(this.tblPozycje);
            this.tabDok.Controls.Add(this.panWystawil);
            this.tabDok.Controls.Add(this.panPrzyciski);
            this.tabDok.Controls.Add(this.panDokument);
            this.tabDok.Location = new System.Drawing.Point(4, 25);
            this.tabDok.Name = "tabDok";
            this.tabDok.Padding = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.tabDok.Size = new System.Drawing.Size(492, 523);
            this.tabDok.TabIndex = 0;
            this.tabDok.Text = "Nowy dokument";
            this.tabDok.UseVisualStyleBackColor = true;
            // 
            // tblPozycje
            // 
            this.tblPozycje.Controls.Add(this.tabPozycje);
            this.tblPozycje.Controls.Add(this.tabUwagi);
            this.tblPozycje.Controls.Add(this.tabNotatki);
            this.tblPozycje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblPozycje.ItemSize = new System.Drawing.Size(105, 21);
            this.tblPozycje.Location = new System.Drawing.Point(10, 232);
            this.tblPozycje.Name = "tblPozycje";
            this.tblPozycje.SelectedIndex = 0;
            this.tblPozycje.Size = new System.Drawing.Size(472, 195);
            this.tblPozycje.TabIndex = 32;
            // 
            // tabPozycje
            // 
            this.tabPozycje.AllowDrop = true;
            this.tabPozycje.Controls.Add(this.gridPozycje);
            this.tabPozycje.Location = new System.Drawing.Point(4, 25);
            this.tabPozycje.Name = "tabPozycje";
            this.tabPozycje.Padding = new System.Windows.Forms.Padding(3);
            this.tabPozycje.Size = new System.Drawing.Size(464, 166);
            this.tabPozycje.TabIndex = 0;
            this.tabPozycje.Text = "Pozycje dokumentu";
            this.tabPozycje.UseVisualStyleBackColor = true;
            this.tabPozycje.DragOver += new System.Windows.Forms.DragEventHandler(this.tabPozycje_DragOver);
            this.tabPozycje.DragDrop += new System.Windows.Forms.DragEventHandler(this.tabPozycje_DragDrop);
            // 
            // gridPozycje
            // 
            this.gridPozycje.AllowDrop = true;
            this.gridPozycje.BackgroundColor = System.Drawing.Color.WhiteSmoke;
            this.gridPozycje.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridPozycje.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colPozLp,
            this.colPozNazwa,
            this.colPozIlosc,
            this.colPozJm,
            this.colPozCena,
            this.colPozWartosc,
            this.colPozStVAT,
            this.colPozUkryj});
            this.gridPozycje.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPozycje.EditMode = System.Windows.Forms.DataGridViewEditMode.EditOnEnter;
            this.gridPozycje.Location = new System.Drawing.Point(3, 3);
            this.gridPozycje.MultiSelect = false;
            this.gridPozycje.Name = "gridPozycje";
            this.gridPozycje.RowHeadersVisible = false;
            this.gridPozycje.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.gridPozycje.ShowCellErrors = false;
            this.gridPozycje.ShowRowErrors = false;
            this.gridPozycje.Size = new System.Drawing.Size(458, 160);
            this.gridPozycje.TabIndex = 1;
            this.gridPozycje.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPozycje_CellValueChanged);
            this.gridPozycje.CellLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPozycje_CellLeave);
            this.gridPozycje.Enter += new System.EventHandler(this.gridPozycje_Enter);
            this.gridPozycje.CellValidated += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPozycje_CellValidated);
            this.gridPozycje.CellMouseDown += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.gridPozycje_CellMouseDown);
            this.gridPozycje.Leave += new System.EventHandler(this.gridPozycje_Leave);
            this.gridPozycje.DragOver += new System.Windows.Forms.DragEventHandler(this.gridPozycje_DragOver);
            this.gridPozycje.RowLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPozycje_RowLeave);
            this.gridPozycje.CellValidating += new System.Windows.Forms.DataGridViewCellValidatingEventHandler(this.gridPozycje_CellValidating);
            this.gridPozycje.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.gridPozycje_RowsAdded);
            this.gridPozycje.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.gridPozycje_EditingControlShowing);
            this.gridPozycje.CurrentCellDirtyStateChanged += new System.EventHandler(this.gridPozycje_CurrentCellDirtyStateChanged);
            this.gridPozycje.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.gridPozycje_DataError);
            this.gridPozycje.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridPozycje_KeyDown);
            this.gridPozycje.CellEnter += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPozycje_CellEnter);
            this.gridPozycje.DragDrop += new System.Windows.Forms.DragEventHandler(this.gridPozycje_DragDrop);
            // 
            // colPozLp
            // 
            colPozLp_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            colPozLp_DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            this.colPozLp.DefaultCellStyle = colPozLp_DefaultCellStyle;
            this.colPozLp.HeaderText = "Lp.";
            this.colPozLp.Name = "colPozLp";
            this.colPozLp.ReadOnly = true;
            this.colPozLp.Width = 25;
            // 
            // colPozNazwa
            // 
            this.colPozNazwa.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            colPozNazwa_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            colPozNazwa_DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colPozNazwa.DefaultCellStyle = colPozNazwa_DefaultCellStyle;
            this.colPozNazwa.HeaderText = "Nazwa, indeks materiału";
            this.colPozNazwa.MaxInputLength = 1000;
            this.colPozNazwa.Name = "colPozNazwa";
            // 
            // colPozIlosc
            // 
            colPozIlosc_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            colPozIlosc_DefaultCellStyle.Format = "N";
            this.colPozIlosc.DefaultCellStyle = colPozIlosc_DefaultCellStyle;
            this.colPozIlosc.HeaderText = "Ilość";
            this.colPozIlosc.Name = "colPozIlosc";
            this.colPozIlosc.Width = 45;
            // 
            // colPozJm
            // 
            colPozJm_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopLeft;
            this.colPozJm.DefaultCellStyle = colPozJm_DefaultCellStyle;
            this.colPozJm.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colPozJm.HeaderText = "J.m.";
            this.colPozJm.Name = "colPozJm";
            this.colPozJm.Width = 60;
            // 
            // colPozCena
            // 
            colPozCena_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            colPozCena_DefaultCellStyle.Format = "N2";
            this.colPozCena.DefaultCellStyle = colPozCena_DefaultCellStyle;
            this.colPozCena.HeaderText = "Cena";
            this.colPozCena.Name = "colPozCena";
            this.colPozCena.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPozCena.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colPozCena.Width = 70;
            // 
            // colPozWartosc
            // 
            colPozWartosc_DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.TopRight;
            colPozWartosc_DefaultCellStyle.BackColor = System.Drawing.SystemColors.ControlLight;
            colPozWartosc_DefaultCellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            colPozWartosc_DefaultCellStyle.Format = "N2";
            this.colPozWartosc.DefaultCellStyle = colPozWartosc_DefaultCellStyle;
            this.colPozWartosc.HeaderText = "Wartość";
            this.colPozWartosc.Name = "colPozWartosc";
            this.colPozWartosc.ReadOnly = true;
            this.colPozWartosc.Width = 85;
            // 
            // colPozStVAT
            // 
            this.colPozStVAT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.colPozStVAT.HeaderText = "St.VAT";
            this.colPozStVAT.Name = "colPozStVAT";
            this.colPozStVAT.Width = 50;
            // 
            // colPozUkryj
            // 
            this.colPozUkryj.HeaderText = "Ukryj";
            this.colPozUkryj.Name = "colPozUkryj";
            this.colPozUkryj.Visible = false;
            // 
            // tabUwagi
            // 
            this.tabUwagi.Controls.Add(this.txtuwagi);
            this.tabUwagi.Location = new System.Drawing.Point(4, 25);
            this.tabUwagi.Name = "tabUwagi";
            this.tabUwagi.Padding = new System.Windows.Forms.Padding(3);
            this.tabUwagi.Size = new System.Drawing.Size(464, 166);
            this.tabUwagi.TabIndex = 2;
            this.tabUwagi.Text = "Uwagi do dokumentu";
            this.tabUwagi.UseVisualStyleBackColor = true;
            // 
            // txtuwagi
            // 
            this.txtuwagi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtuwagi.Location = new System.Drawing.Point(3, 3);
            this.txtuwagi.MaxLength = 1000;
            this.txtuwagi.Multiline = true;
            this.txtuwagi.Name = "txtuwagi";
            this.txtuwagi.Size = new System.Drawing.Size(458, 160);
            this.txtuwagi.TabIndex = 0;
            this.txtuwagi.TextChanged += new System.EventHandler(this.txtuwagi_TextChanged);
            // 
            // tabNotatki
            // 
            this.tabNotatki.Controls.Add(this.txtnotatki);
            this.tabNotatki.Controls.Add(this.labNotatki);
            this.tabNotatki.Location = new System.Drawing.Point(4, 25);
            this.tabNotatki.Name = "tabNotatki";
            this.tabNotatki.Padding = new System.Windows.Forms.Padding(3);
            this.tabNotatki.Size = new System.Drawing.Size(464, 166);
            this.tabNotatki.TabIndex = 3;
            this.tabNotatki.Text = "Notatki";
            this.tabNotatki.UseVisualStyleBackColor = true;
            // 
            // txtnotatki
            // 
            this.txtnotatki.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtnotatki.Location = new System.Drawing.Point(3, 3);
            this.txtnotatki.Multiline = true;
            this.txtnotatki.Name = "txtnotatki";
            this.txtnotatki.Size = new System.Drawing.Size(458, 147);
            this.txtnotatki.TabIndex = 1;
            this.txtnotatki.TextChanged += new System.EventHandler(this.txtnotatki_TextChanged);
            // 
            // labNotatki
            // 
            this.labNotatki.AutoSize = true;
            this.labNotatki.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.labNotatki.Location = new System.Drawing.Point(3, 150);
            this.labNotatki.Name = "labNotatki";
            this.labNotatki.Size = new System.Drawing.Size(184, 13);
            this.labNotatki.TabIndex = 0;
            this.labNotatki.Text = "Notatki nie są drukowane na fakturze";
            // 
            // panWystawil
            // 
            this.panWystawil.Controls.Add(this.txtzatwierdzil);
            this.panWystawil.Controls.Add(this.labzatwierdzil);
            this.panWystawil.Controls.Add(this.cmbceny);
            this.panWystawil.Controls.Add(this.txtrazem);
            this.panWystawil.Controls.Add(this.labbrutto);
            this.panWystawil.Controls.Add(this.labceny);
            this.panWystawil.Controls.Add(this.txtwystawil);
            this.panWystawil.Controls.Add(this.labwystawil);
            this.panWystawil.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panWystawil.Location = new System.Drawing.Point(10, 427);
            this.panWystawil.Name = "panWystawil";
            this.panWystawil.Size = new System.Drawing.Size(472, 50);
            this.panWystawil.TabIndex = 40;
            this.panWystawil.Resize += new System.EventHandler(this.panWystawil_Resize);
            // 
            // txtzatwierdzil
            // 
            this.txtzatwierdzil.Location = new System.Drawing.Point(162, 24);
            this.txtzatwierdzil.MaxLength = 30;
            this.txtzatwierdzil.Name = "txtzatwierdzil";
            this.txtzatwierdzil.Size = new System.Drawing.Size(122, 20);
            this.txtzatwierdzil.TabIndex = 38;
            // 
            // labzatwierdzil
            // 
            this.labzatwierdzil.AutoSize = true;
            this.labzatwierdzil.Location = new System.Drawing.Point(159, 8);
            this.labzatwierdzil.Name = "labzatwierdzil";
            this.labzatwierdzil.Size = new System.Drawing.Size(59, 13);
            this.labzatwierdzil.TabIndex = 37;
            this.labzatwierdzil.Text = "Zatwierdził";
            // 
            // cmbceny
            // 
            this.cmbceny.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbceny.FormattingEnabled = true;
            this.cmbceny.Items.AddRange(new object[] {
            "Brak",
            "Netto",
            "Brutto",
            "Netto+VAT",
            "Brutto+VAT"});
            this.cmbceny.Location = new System.Drawing.Point(290, 23);
            this.cmbceny.Name = "cmbceny";
            this.cmbceny.Size = new System.Drawing.Size(83, 21);
            this.cmbceny.TabIndex = 34;
            this.cmbceny.SelectedIndexChanged += new System.EventHandler(this.cmbceny_SelectedIndexChanged);
            // 
            // txtrazem
            // 
            this.txtrazem.Location = new System.Drawing.Point(379, 24);
            this.txtrazem.MaxLength = 20;
            this.txtrazem.Name = "txtrazem";
            this.txtrazem.ReadOnly = true;
            this.txtrazem.Size = new System.Drawing.Size(91, 20);
            this.txtrazem.TabIndex = 36;
            this.txtrazem.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // labbrutto
            // 
            this.labbrutto.AutoSize = true;
            this.labbrutto.Location = new System.Drawing.Point(376, 8);
            this.labbrutto.Name = "labbrutto";
            this.labbrutto.Size = new System.Drawing.Size(40, 13);
            this.labbrutto.TabIndex = 35;
            this.labbrutto.Text = "Razem";
            // 
            // labceny
            // 
            this.labceny.AutoSize = true;
            this.labceny.Location = new System.Drawing.Point(287, 8);
            this.labceny.Name = "labceny";
            this.labceny.Size = new System.Drawing.Size(31, 13);
            this.labceny.TabIndex = 33;
            this.labceny.Text = "Ceny";
            // 
            // txtwystawil
            // 
            this.txtwystawil.Location = new System.Drawing.Point(0, 24);
            this.txtwystawil.MaxLength = 30;
            this.txtwystawil.Name = "txtwystawil";
            this.txtwystawil.Size = new System.Drawing.Size(156, 20);
            this.txtwystawil.TabIndex = 32;
            // 
            // labwystawil
            // 
            this.labwystawil.AutoSize = true;
            this.labwystawil.Location = new System.Drawing.Point(-3, 8);
            this.labwystawil.Name = "labwystawil";
            this.labwystawil.Size = new System.Drawing.Size(51, 13);
            this.labwystawil.TabIndex = 31;
            this.labwystawil.Text = "Wystawił";
            // 
            // panPrzyciski
            // 
            this.panPrzyciski.Controls.Add(this.button1);
            this.panPrzyciski.Controls.Add(this.butAnuluj);
            this.panPrzyciski.Controls.Add(this.butZapisz);
            this.panPrzyciski.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panPrzyciski.Location = new System.Drawing.Point(10, 477);
            this.panPrzyciski.Name = "panPrzyciski";
            this.panPrzyciski.Size = new System.Drawing.Size(472, 43);
            this.panPrzyciski.TabIndex = 60;
            // 
            // button1
            // 
            this.button1.Location = new System.Drawing.Point(379, 11);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(75, 23);
            this.button1.TabIndex = 39;
            this.button1.Text = "musi byc";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Visible = false;
            // 
            // butAnuluj
            // 
            this.butAnuluj.Location = new System.Drawing.Point(81, 11);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 62;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            this.butAnuluj.Click += new System.EventHandler(this.butAnuluj_Click);
            // 
            // butZapisz
            // 
            this.butZapisz.Location = new System.Drawing.Point(0, 11);
            this.butZapisz.Name = "butZapisz";
            this.butZapisz.Size = new System.Drawing.Size(75, 23);
            this.butZapisz.TabIndex = 61;
            this.butZapisz.Text = "Zapisz";
            this.butZapisz.UseVisualStyleBackColor = true;
            this.butZapisz.Click += new System.EventHandler(this.butZapisz_Click);
            // 
            // panDokument
            // 
            this.panDokument.AllowDrop = true;
            this.panDokument.Controls.Add(this.labkon_kontakt);
            this.panDokument.Controls.Add(this.txtkon_kontakt);
            this.panDokument.Controls.Add(this.txttransport);
            this.panDokument.Controls.Add(this.labtransport);
            this.panDokument.Controls.Add(this.txtkon_nazwa);
            this.panDokument.Controls.Add(this.labkon_nazwa);
            this.panDokument.Controls.Add(this.labkon_nip);
            this.panDokument.Controls.Add(this.txtkon_nip);
            this.panDokument.Controls.Add(this.txtkon_adres);
            this.panDokument.Controls.Add(this.labkon_adres);
            this.panDokument.Controls.Add(this.txtpodstawa);
            this.panDokument.Controls.Add(this.txtprzeznaczenie);
            this.panDokument.Controls.Add(this.labprzeznaczenie);
            this.panDokument.Controls.Add(this.labpodstawa);
            this.panDokument.Controls.Add(this.txtdata);
            this.panDokument.Controls.Add(this.labdata);
            this.panDokument.Controls.Add(this.txtnumer);
            this.panDokument.Controls.Add(this.labnumer);
            this.panDokument.Controls.Add(this.cmbdokument);
            this.panDokument.Controls.Add(this.labdokument);
            this.panDokument.Dock = System.Windows.Forms.DockStyle.Top;
            this.panDokument.Location = new System.Drawing.Point(10, 3);
            this.panDokument.Name = "panDokument";
            this.panDokument.Size = new System.Drawing.Size(472, 229);
            this.panDokument.TabIndex = 0;
            this.panDokument.DragOver += new System.Windows.Forms.DragEventHandler(this.panDokument_DragOver);
            this.panDokument.Click += new System.EventHandler(this.panDokument_Click);
            this.panDokument.DragDrop += new System.Windows.Forms.DragEventHandler(this.panDokument_DragDrop);
            this.panDokument.Resize += new System.EventHandler(this.panDokument_Resize);
            // 
            // labkon_kontakt
            // 
            this.labkon_kontakt.AutoSize = true;
            this.labkon_kontakt.Location = new System.Drawing.Point(371, 142);
            this.labkon_kontakt.Name = "labkon_kontakt";
            this.labkon_kontakt.Size = new System.Drawing.Size(44, 13);
            this.labkon_kontakt.TabIndex = 23;
            this.labkon_kontakt.Text = "Kontakt";
            // 
            // txtkon_kontakt
            // 
            this.txtkon_kontakt.Location = new System.Drawing.Point(374, 158);
            this.txtkon_kontakt.MaxLength = 20;
            this.txtkon_kontakt.Name = "txtkon_kontakt";
            this.txtkon_kontakt.Size = new System.Drawing.Size(96, 20);
            this.txtkon_kontakt.TabIndex = 24;
            // 
            // txttransport
            // 
            this.txttransport.Location = new System.Drawing.Point(0, 201);
            this.txttransport.MaxLength = 120;
            this.txttransport.Name = "txttransport";
            this.txttransport.Size = new System.Drawing.Size(470, 20);
            this.txttransport.TabIndex = 26;
            // 
            // labtransport
            // 
            this.labtransport.AutoSize = true;
            this.labtransport.Location = new System.Drawing.Point(-3, 185);
            this.labtransport.Name = "labtransport";
            this.labtransport.Size = new System.Drawing.Size(201, 13);
            this.labtransport.TabIndex = 25;
            this.labtransport.Text = "Środek transportu, nr listu przewozowego";
            // 
            // txtkon_nazwa
            // 
            this.txtkon_nazwa.Location = new System.Drawing.Point(0, 115);
            this.txtkon_nazwa.MaxLength = 120;
            this.txtkon_nazwa.Name = "txtkon_nazwa";
            this.txtkon_nazwa.Size = new System.Drawing.Size(368, 20);
            this.txtkon_nazwa.TabIndex = 14;
            this.txtkon_nazwa.Enter += new System.EventHandler(this.txtkon_nazwa_Enter);
            // 
            // labkon_nazwa
            // 
            this.labkon_nazwa.AutoSize = true;
            this.labkon_nazwa.Location = new System.Drawing.Point(-3, 99);
            this.labkon_nazwa.Name = "labkon_nazwa";
            this.labkon_nazwa.Size = new System.Drawing.Size(155, 13);
            this.labkon_nazwa.TabIndex = 13;
            this.labkon_nazwa.Text = "Dostawca (nazwa kontrahenta)";
            // 
            // labkon_nip
            // 
            this.labkon_nip.AutoSize = true;
            this.labkon_nip.Location = new System.Drawing.Point(371, 99);
            this.labkon_nip.Name = "labkon_nip";
            this.labkon_nip.Size = new System.Drawing.Size(25, 13);
            this.labkon_nip.TabIndex = 15;
            this.labkon_nip.Text = "NIP";
            // 
            // txtkon_nip
            // 
            this.txtkon_nip.Location = new System.Drawing.Point(374, 115);
            this.txtkon_nip.MaxLength = 20;
            this.txtkon_nip.Name = "txtkon_nip";
            this.txtkon_nip.Size = new System.Drawing.Size(96, 20);
            this.txtkon_nip.TabIndex = 16;
            this.txtkon_nip.Enter += new System.EventHandler(this.txtkon_nip_Enter);
            // 
            // txtkon_adres
            // 
            this.txtkon_adres.Location = new System.Drawing.Point(0, 158);
            this.txtkon_adres.MaxLength = 50;
            this.txtkon_adres.Name = "txtkon_adres";
            this.txtkon_adres.Size = new System.Drawing.Size(368, 20);
            this.txtkon_adres.TabIndex = 22;
            this.txtkon_adres.Enter += new System.EventHandler(this.txtkon_adres_Enter);
            // 
            // labkon_adres
            // 
            this.labkon_adres.AutoSize = true;
            this.labkon_adres.Location = new System.Drawing.Point(-3, 142);
            this.labkon_adres.Name = "labkon_adres";
            this.labkon_adres.Size = new System.Drawing.Size(233, 13);
            this.labkon_adres.TabIndex = 21;
            this.labkon_adres.Text = "Adres (kod, miejscowość, ulica, nr domu, lokalu)";
            // 
            // txtpodstawa
            // 
            this.txtpodstawa.Location = new System.Drawing.Point(0, 71);
            this.txtpodstawa.MaxLength = 100;
            this.txtpodstawa.Name = "txtpodstawa";
            this.txtpodstawa.Size = new System.Drawing.Size(225, 20);
            this.txtpodstawa.TabIndex = 10;
            // 
            // txtprzeznaczenie
            // 
            this.txtprzeznaczenie.Location = new System.Drawing.Point(232, 71);
            this.txtprzeznaczenie.MaxLength = 30;
            this.txtprzeznaczenie.Name = "txtprzeznaczenie";
            this.txtprzeznaczenie.Size = new System.Drawing.Size(238, 20);
            this.txtprzeznaczenie.TabIndex = 12;
            // 
            // labprzeznaczenie
            // 
            this.labprzeznaczenie.AutoSize = true;
            this.labprzeznaczenie.Location = new System.Drawing.Point(229, 55);
            this.labprzeznaczenie.Name = "labprzeznaczenie";
            this.labprzeznaczenie.Size = new System.Drawing.Size(141, 13);
            this.labprzeznaczenie.TabIndex = 11;
            this.labprzeznaczenie.Text = "Przeznaczenie, data wysyłki";
            // 
            // labpodstawa
            // 
            this.labpodstawa.AutoSize = true;
            this.labpodstawa.Location = new System.Drawing.Point(-3, 55);
            this.labpodstawa.Name = "labpodstawa";
            this.labpodstawa.Size = new System.Drawing.Size(173, 13);
            this.labpodstawa.TabIndex = 9;
            this.labpodstawa.Text = "Nr dokumentu zakupu, zamówienia";
            // 
            // txtdata
            // 
            this.txtdata.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.txtdata.Location = new System.Drawing.Point(374, 27);
            this.txtdata.Name = "txtdata";
            this.txtdata.Size = new System.Drawing.Size(96, 20);
            this.txtdata.TabIndex = 6;
            this.txtdata.ValueChanged += new System.EventHandler(this.txtdata_ValueChanged);
            // 
            // labdata
            // 
            this.labdata.AutoSize = true;
            this.labdata.Location = new System.Drawing.Point(371, 11);
            this.labdata.Name = "labdata";
            this.labdata.Size = new System.Drawing.Size(90, 13);
            this.labdata.TabIndex = 5;
            this.labdata.Text = "Data wystawienia";
            // 
            // txtnumer
            // 
            this.txtnumer.Location = new System.Drawing.Point(231, 27);
            this.txtnumer.Name = "txtnumer";
            this.txtnumer.Size = new System.Drawing.Size(137, 20);
            this.txtnumer.TabIndex = 4;
            // 
            // labnumer
            // 
            this.labnumer.AutoSize = true;
            this.labnumer.Location = new System.Drawing.Point(228, 12);
            this.labnumer.Name = "labnumer";
            this.labnumer.Size = new System.Drawing.Size(38, 13);
            this.labnumer.TabIndex = 3;
            this.labnumer.Text = "Numer";
            // 
            // cmbdokument
            // 
            this.cmbdokument.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbdokument.FormattingEnabled = true;
            this.cmbdokument.Location = new System.Drawing.Point(0, 26);
            this.cmbdokument.Name = "cmbdokument";
            this.cmbdokument.Size = new System.Drawing.Size(225, 21);
            this.cmbdokument.TabIndex = 2;
            this.cmbdokument.SelectedIndexChanged += new System.EventHandler(this.cmbdokument_SelectedIndexChanged);
            // 
            // labdokument
            // 
            this.labdokument.AutoSize = true;
            this.labdokument.Location = new System.Drawing.Point(-3, 10);
            this.labdokument.Name = "labdokument";
            this.labdokument.Size = new System.Drawing.Size(96, 13);
            this.labdokument.TabIndex = 1;
            this.labdokument.Text = "Nazwa dokumentu";
            // 
            // tblSlo
            // 
            this.tblSlo.Controls.Add(this.tabKon);
            this.tblSlo.Controls.Add(this.tabPro);
            this.tblSlo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblSlo.ItemSize = new System.Drawing.Size(69, 21);
            this.tblSlo.Location = new System.Drawing.Point(0, 0);
            this.tblSlo.Name = "tblSlo";
            this.tblSlo.SelectedIndex = 0;
            this.tblSlo.Size = new System.Drawing.Size(432, 552);
            this.tblSlo.TabIndex = 0;
            // 
            // tabKon
            // 
            this.tabKon.Controls.Add(this.gridKon);
            this.tabKon.Controls.Add(this.toolKon);
            this.tabKon.Location = new System.Drawing.Point(4, 25);
            this.tabKon.Name = "tabKon";
            this.tabKon.Padding = new System.Windows.Forms.Padding(3);
            this.tabKon.Size = new System.Drawing.Size(424, 523);
            this.tabKon.TabIndex = 0;
            this.tabKon.Text = "Kontrahenci, wydziały, oddziały";
            this.tabKon.UseVisualStyleBackColor = true;
            // 
            // gridKon
            // 
            this.gridKon.AllowUserToAddRows = false;
            this.gridKon.AllowUserToDeleteRows = false;
            this.gridKon.AllowUserToOrderColumns = true;
            this.gridKon.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridKon.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridKon.ContextMenuStrip = this.mnuSlownik;
            this.gridKon.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridKon.Location = new System.Drawing.Point(3, 28);
            this.gridKon.MultiSelect = false;
            this.gridKon.Name = "gridKon";
            this.gridKon.RowHeadersWidth = 25;
            this.gridKon.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridKon.Size = new System.Drawing.Size(418, 492);
            this.gridKon.TabIndex = 102;
            this.gridKon.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridKon_CellValueChanged);
            this.gridKon.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridKon_MouseDown);
            this.gridKon.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridKon_CellDoubleClick);
            this.gridKon.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridKon_MouseMove);
            // 
            // mnuSlownik
            // 
            this.mnuSlownik.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuSloUkryj,
            this.toolStripMenuItem9,
            this.mnuSloFiltrowane,
            this.mnuSloWszystkie,
            this.toolStripMenuItem10,
            this.mnuSloOdswiez});
            this.mnuSlownik.Name = "mnuSlownik";
            this.mnuSlownik.Size = new System.Drawing.Size(184, 104);
            this.mnuSlownik.Opening += new System.ComponentModel.CancelEventHandler(this.mnuSlownik_Opening);
            // 
            // mnuSloUkryj
            // 
            this.mnuSloUkryj.Image = global::Ixvanix.Properties.Resources.ukryj;
            this.mnuSloUkryj.Name = "mnuSloUkryj";
            this.mnuSloUkryj.Size = new System.Drawing.Size(183, 22);
            this.mnuSloUkryj.Text = "Ukryj";
            this.mnuSloUkryj.Click += new System.EventHandler(this.mnuSloUkryj_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            this.toolStripMenuItem9.Size = new System.Drawing.Size(180, 6);
            // 
            // mnuSloFiltrowane
            // 
            this.mnuSloFiltrowane.Image = global::Ixvanix.Properties.Resources.filtr;
            this.mnuSloFiltrowane.Name = "mnuSloFiltrowane";
            this.mnuSloFiltrowane.Size = new System.Drawing.Size(183, 22);
            this.mnuSloFiltrowane.Text = "Pokaż filtrowane";
            this.mnuSloFiltrowane.Click += new System.EventHandler(this.mnuSloFiltrowane_Click);
            // 
            // mnuSloWszystkie
            // 
            this.mnuSloWszystkie.Image = global::Ixvanix.Properties.Resources.wszystkie;
            this.mnuSloWszystkie.Name = "mnuSloWszystkie";
            this.mnuSloWszystkie.Size = new System.Drawing.Size(183, 22);
            this.mnuSloWszystkie.Text = "Pokaż wszystkie";
            this.mnuSloWszystkie.Click += new System.EventHandler(this.mnuSloWszystkie_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            this.toolStripMenuItem10.Size = new System.Drawing.Size(180, 6);
            // 
            // mnuSloOdswiez
            // 
            this.mnuSloOdswiez.Image = global::Ixvanix.Properties.Resources.odswiez;
            this.mnuSloOdswiez.Name = "mnuSloOdswiez";
            this.mnuSloOdswiez.Size = new System.Drawing.Size(183, 22);
            this.mnuSloOdswiez.Text = "Odśwież";
            this.mnuSloOdswiez.Click += new System.EventHandler(this.mnuSloOdswiez_Click);
            // 
            // toolKon
            // 
            this.toolKon.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.cmbfiltrkon,
            this.toolStripDropDownButton1,
            this.txtfiltrkon,
            this.butfiltrkon});
            this.toolKon.Location = new System.Drawing.Point(3, 3);
            this.toolKon.Name = "toolKon";
            this.toolKon.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolKon.Size = new System.Drawing.Size(418, 25);
            this.toolKon.TabIndex = 0;
            this.toolKon.Text = "toolKon";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(62, 22);
            this.toolStripLabel1.Text = "Kolumna:";
            // 
            // cmbfiltrkon
            // 
            this.cmbfiltrkon.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbfiltrkon.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbfiltrkon.MaxDropDownItems = 24;
            this.cmbfiltrkon.Name = "cmbfiltrkon";
            this.cmbfiltrkon.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.toolStripMenuItem2});
            this.toolStripDropDownButton1.Enabled = false;
            this.toolStripDropDownButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton1.Image")));
            this.toolStripDropDownButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            this.toolStripDropDownButton1.ShowDropDownArrow = false;
            this.toolStripDropDownButton1.Size = new System.Drawing.Size(21, 22);
            this.toolStripDropDownButton1.Text = "~";
            this.toolStripDropDownButton1.ToolTipText = "Rodzaj porównania";
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItem1.Text = "=  - równa od jewej";
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            this.toolStripMenuItem2.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItem2.Text = "~ - zawiera wyraz";
            // 
            // txtfiltrkon
            // 
            this.txtfiltrkon.Name = "txtfiltrkon";
            this.txtfiltrkon.Size = new System.Drawing.Size(100, 25);
            this.txtfiltrkon.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfiltrkon_KeyDown);
            // 
            // butfiltrkon
            // 
            this.butfiltrkon.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.butfiltrkon.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butfiltrkon.Name = "butfiltrkon";
            this.butfiltrkon.Size = new System.Drawing.Size(45, 22);
            this.butfiltrkon.Text = "Filtruj";
            this.butfiltrkon.Click += new System.EventHandler(this.butfiltrkon_Click);
            // 
            // tabPro
            // 
            this.tabPro.Controls.Add(this.gridPro);
            this.tabPro.Controls.Add(this.toolPro);
            this.tabPro.Location = new System.Drawing.Point(4, 25);
            this.tabPro.Name = "tabPro";
            this.tabPro.Padding = new System.Windows.Forms.Padding(3);
            this.tabPro.Size = new System.Drawing.Size(424, 523);
            this.tabPro.TabIndex = 1;
            this.tabPro.Text = "Towary, materiały, surowce";
            this.tabPro.UseVisualStyleBackColor = true;
            // 
            // gridPro
            // 
            this.gridPro.AllowUserToAddRows = false;
            this.gridPro.AllowUserToDeleteRows = false;
            this.gridPro.AllowUserToOrderColumns = true;
            this.gridPro.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridPro.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.gridPro.ContextMenuStrip = this.mnuSlownik;
            this.gridPro.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridPro.Location = new System.Drawing.Point(3, 28);
            this.gridPro.MultiSelect = false;
            this.gridPro.Name = "gridPro";
            this.gridPro.RowHeadersWidth = 25;
            this.gridPro.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridPro.Size = new System.Drawing.Size(418, 492);
            this.gridPro.TabIndex = 104;
            this.gridPro.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPro_CellValueChanged);
            this.gridPro.MouseDown += new System.Windows.Forms.MouseEventHandler(this.gridPro_MouseDown);
            this.gridPro.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridPro_CellDoubleClick);
            this.gridPro.MouseMove += new System.Windows.Forms.MouseEventHandler(this.gridPro_MouseMove);
            // 
            // toolPro
            // 
            this.toolPro.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel2,
            this.cmbfiltrpro,
            this.toolStripDropDownButton2,
            this.txtfiltrpro,
            this.butfiltrpro});
            this.toolPro.Location = new System.Drawing.Point(3, 3);
            this.toolPro.Name = "toolPro";
            this.toolPro.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.toolPro.Size = new System.Drawing.Size(418, 25);
            this.toolPro.TabIndex = 103;
            this.toolPro.Text = "toolPro";
            // 
            // toolStripLabel2
            // 
            this.toolStripLabel2.Name = "toolStripLabel2";
            this.toolStripLabel2.Size = new System.Drawing.Size(62, 22);
            this.toolStripLabel2.Text = "Kolumna:";
            // 
            // cmbfiltrpro
            // 
            this.cmbfiltrpro.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbfiltrpro.FlatStyle = System.Windows.Forms.FlatStyle.Standard;
            this.cmbfiltrpro.MaxDropDownItems = 24;
            this.cmbfiltrpro.Name = "cmbfiltrpro";
            this.cmbfiltrpro.Size = new System.Drawing.Size(100, 25);
            // 
            // toolStripDropDownButton2
            // 
            this.toolStripDropDownButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton2.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem3,
            this.toolStripMenuItem4});
            this.toolStripDropDownButton2.Enabled = false;
            this.toolStripDropDownButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButton2.Image")));
            this.toolStripDropDownButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButton2.Name = "toolStripDropDownButton2";
            this.toolStripDropDownButton2.ShowDropDownArrow = false;
            this.toolStripDropDownButton2.Size = new System.Drawing.Size(21, 22);
            this.toolStripDropDownButton2.Text = "~";
            this.toolStripDropDownButton2.ToolTipText = "Rodzaj porównania";
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            this.toolStripMenuItem3.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItem3.Text = "=  - równa od jewej";
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            this.toolStripMenuItem4.Size = new System.Drawing.Size(205, 22);
            this.toolStripMenuItem4.Text = "~ - zawiera wyraz";
            // 
            // txtfiltrpro
            // 
            this.txtfiltrpro.Name = "txtfiltrpro";
            this.txtfiltrpro.Size = new System.Drawing.Size(100, 25);
            this.txtfiltrpro.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtfiltrpro_KeyDown);
            // 
            // butfiltrpro
            // 
            this.butfiltrpro.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.butfiltrpro.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.butfiltrpro.Name = "butfiltrpro";
            this.butfiltrpro.Size = new System.Drawing.Size(45, 22);
            this.butfiltrpro.Text = "Filtruj";
            this.butfiltrpro.Click += new System.EventHandler(this.butfiltrpro_Click);
            // 
            // statMenu
            // 
            this.statMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.statText});
            this.statMenu.Location = new System.Drawing.Point(0, 607);
            this.statMenu.Name = "statMenu";
            this.statMenu.Size = new System.Drawing.Size(1114, 22);
            this.statMenu.TabIndex = 73;
            this.statMenu.Text = "statusStrip1";
            // 
            // statText
            // 
            this.statText.Name = "statText";
            this.statText.Size = new System.Drawing.Size(155, 17);
            this.statText.Text = "Łączenie z bazą danych...";
            // 
            // menuPozycje
            // 
            this.menuPozycje.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mnuPozWstaw,
            this.mnuPozUsun,
            this.toolStripMenuItem8,
            this.mnuPozWyzej,
            this.mnuPozNizej});
            this.menuPozycje.Name = "menuPozycje";
            this.menuPozycje.Size = new System.Drawing.Size(172, 98);
            this.menuPozycje.Opening += new System.ComponentModel.CancelEventHandler(this.menuPozycje_Opening);
            // 
            // mnuPozWstaw
            // 
            this.mnuPozWstaw.Image = global::Ixvanix.Properties.Resources.wstaw;
            this.mnuPozWstaw.Name = "mnuPozWstaw";
            this.mnuPozWstaw.Size = new System.Drawing.Size(171, 22);
            this.mnuPozWstaw.Text = "Wstaw wiersz";
            this.mnuPozWstaw.Click += new System.EventHandler(this.mnuPozWstaw_Click);
            // 
            // mnuPozUsun
            // 
            this.mnuPozUsun.Image = global::Ixvanix.Properties.Resources.usun;
            this.mnuPozUsun.Name = "mnuPozUsun";
            this.mnuPozUsun.Size = new System.Drawing.Size(171, 22);
            this.mnuPozUsun.Text = "Usuń wiersz";
            this.mnuPozUsun.Click += new System.EventHandler(this.mnuPozUsun_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            this.toolStripMenuItem8.Size = new System.Drawing.Size(168, 6);
            // 
            // mnuPozWyzej
            // 
            this.mnuPozWyzej.Image = global::Ixvanix.Properties.Resources.gora;
            this.mnuPozWyzej.Name = "mnuPozWyzej";
            this.mnuPozWyzej.Size = new System.Drawing.Size(171, 22);
            this.mnuPozWyzej.Text = "Przesuń wyżej";
            this.mnuPozWyzej.Click += new System.EventHandler(this.mnuPozWyzej_Click);
            // 
            // mnuPozNizej
            // 
            this.mnuPozNizej.Image = global::Ixvanix.Properties.Resources.dol;
            this.mnuPozNizej.Name = "mnuPozNizej";
            this.mnuPozNizej.Size = new System.Drawing.Size(171, 22);
            this.mnuPozNizej.Text = "Przesuń niżej";
            this.mnuPozNizej.Click += new System.EventHandler(this.mnuPozNizej_Click);
            // 
            // karDOKUM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1114, 629);
            this.Controls.Add(this.splitKar);
            this.Controls.Add(this.toolMenu);
            this.Controls.Add(this.mnuGorne);
            this.Controls.Add(this.statMenu);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "karDOKUM";
            this.Text = "DragOn Magazyn 12";
            this.Load += new System.EventHandler(this.karDOKUM_Load);
            this.Shown += new System.EventHandler(this.karDOKUM_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.karDOKUM_FormClosing);
            this.mnuGorne.ResumeLayout(false);
            this.mnuGorne.PerformLayout();
            this.toolMenu.ResumeLayout(false);
            this.toolMenu.PerformLayout();
            this.splitKar.Panel1.ResumeLayout(false);
            this.splitKar.Panel2.ResumeLayout(false);
            this.splitKar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridKar)).EndInit();
            this.mnuKartoteka.ResumeLayout(false);
            this.splitDok.Panel1.ResumeLayout(false);
            this.splitDok.Panel2.ResumeLayout(false);
            this.splitDok.ResumeLayout(false);
            this.tblDok.ResumeLayout(false);
            this.tabDok.ResumeLayout(false);
            this.tblPozycje.ResumeLayout(false);
            this.tabPozycje.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridPozycje)).EndInit();
            this.tabUwagi.ResumeLayout(false);
            this.tabUwagi.PerformLayout();
            this.tabNotatki.ResumeLayout(false);
            this.tabNotatki.PerformLayout();
            this.panWystawil.ResumeLayout(false);
            this.panWystawil.PerformLayout();
            this.panPrzyciski.ResumeLayout(false);
            this.panDokument.ResumeLayout(false);
            this.panDokument.PerformLayout();
            this.tblSlo.ResumeLayout(false);
            this.tabKon.ResumeLayout(false);
            this.tabKon.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridKon)).EndInit();
            this.mnuSlownik.ResumeLayout(false);
            this.toolKon.ResumeLayout(false);
            this.toolKon.PerformLayout();
            this.tabPro.ResumeLayout(false);
            this.tabPro.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridPro)).EndInit();
            this.toolPro.ResumeLayout(false);
            this.toolPro.PerformLayout();
            this.statMenu.ResumeLayout(false);
            this.statMenu.PerformLayout();
            this.menuPozycje.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
