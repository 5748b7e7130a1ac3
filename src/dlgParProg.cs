/*
 * A settings dialog for the program's starting window size and position, the update check and its
 * interval in days, and the status line. Load fills the controls from ParProg and FunReg. OK and
 * Zastosuj both call Zapisz, which writes each value through FunReg, resizes the main window and
 * rereads the settings. Both then refresh the owner, and OK also closes. The dialog must be shown
 * with an owner, since Load positions itself from it and the buttons cast it to karDOKUM.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Ixvanix
{
    public class dlgParProg : Form
    {
        private System.ComponentModel.IContainer components;

        private CheckBox cbOknoPolozenie;
        private ComboBox cmbOknoProgramu;
        private Label label11;

        private Button butZastosuj;
        private Button butAnuluj;
        private Button butOk;

        private Label label12;
        private CheckBox cbAuto;
        private TextBox txtDataAkt;
        private Label labelDataakt;
        private ComboBox cmbDni;

        private Button butSprawdz;

        private TabControl tblParametry;

        private TabPage tabAplikacja;

        String start_tag;

        private CheckBox cbLiniaStatus;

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
            this.cbOknoPolozenie = new System.Windows.Forms.CheckBox();
            this.cmbOknoProgramu = new System.Windows.Forms.ComboBox();
            this.label11 = new System.Windows.Forms.Label();
            this.butZastosuj = new System.Windows.Forms.Button();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.butOk = new System.Windows.Forms.Button();
            this.label12 = new System.Windows.Forms.Label();
            this.cbAuto = new System.Windows.Forms.CheckBox();
            this.txtDataAkt = new System.Windows.Forms.TextBox();
            this.labelDataakt = new System.Windows.Forms.Label();
            this.cmbDni = new System.Windows.Forms.ComboBox();
            this.butSprawdz = new System.Windows.Forms.Button();
            this.tblParametry = new System.Windows.Forms.TabControl();
            this.tabAplikacja = new System.Windows.Forms.TabPage();
            this.cbLiniaStatus = new System.Windows.Forms.CheckBox();
            this.tblParametry.SuspendLayout();
            this.tabAplikacja.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbOknoPolozenie
            // 
            this.cbOknoPolozenie.AutoSize = true;
            this.cbOknoPolozenie.Location = new System.Drawing.Point(222, 59);
            this.cbOknoPolozenie.Name = "cbOknoPolozenie";
            this.cbOknoPolozenie.Size = new System.Drawing.Size(172, 17);
            this.cbOknoPolozenie.TabIndex = 46;
            this.cbOknoPolozenie.Text = "Zapamiętaj aktualne położenie";
            this.cbOknoPolozenie.UseVisualStyleBackColor = true;
            // 
            // cmbOknoProgramu
            // 
            this.cmbOknoProgramu.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOknoProgramu.FormattingEnabled = true;
            this.cmbOknoProgramu.Items.AddRange(new object[] {
            "maksymalny",
            "720x480px",
            "800x600px",
            "1024x768px",
            "1366x768px",
            "1280x1024px",
            "1400x1050px",
            "1600x1024px",
            "aktualny rozmar okna"});
            this.cmbOknoProgramu.Location = new System.Drawing.Point(222, 32);
            this.cmbOknoProgramu.Name = "cmbOknoProgramu";
            this.cmbOknoProgramu.Size = new System.Drawing.Size(172, 21);
            this.cmbOknoProgramu.TabIndex = 45;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(38, 35);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(178, 13);
            this.label11.TabIndex = 44;
            this.label11.Text = "Początkowy rozmiar okna programu:";
            // 
            // butZastosuj
            // 
            this.butZastosuj.Location = new System.Drawing.Point(203, 361);
            this.butZastosuj.Name = "butZastosuj";
            this.butZastosuj.Size = new System.Drawing.Size(75, 23);
            this.butZastosuj.TabIndex = 49;
            this.butZastosuj.Text = "Zastosuj";
            this.butZastosuj.UseVisualStyleBackColor = true;
            this.butZastosuj.Click += new System.EventHandler(this.butZastosuj_Click);
            // 
            // butAnuluj
            // 
            this.butAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butAnuluj.Location = new System.Drawing.Point(365, 361);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 48;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            // 
            // butOk
            // 
            this.butOk.Location = new System.Drawing.Point(284, 361);
            this.butOk.Name = "butOk";
            this.butOk.Size = new System.Drawing.Size(75, 23);
            this.butOk.TabIndex = 47;
            this.butOk.Text = "OK";
            this.butOk.UseVisualStyleBackColor = true;
            this.butOk.Click += new System.EventHandler(this.butOk_Click);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(343, 127);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(21, 13);
            this.label12.TabIndex = 54;
            this.label12.Text = "dni";
            // 
            // cbAuto
            // 
            this.cbAuto.AutoSize = true;
            this.cbAuto.Location = new System.Drawing.Point(41, 126);
            this.cbAuto.Name = "cbAuto";
            this.cbAuto.Size = new System.Drawing.Size(232, 17);
            this.cbAuto.TabIndex = 52;
            this.cbAuto.Text = "Sprawdzaj czy są dostępne aktualizacje co:";
            this.cbAuto.UseVisualStyleBackColor = true;
            // 
            // txtDataAkt
            // 
            this.txtDataAkt.Location = new System.Drawing.Point(173, 158);
            this.txtDataAkt.Name = "txtDataAkt";
            this.txtDataAkt.ReadOnly = true;
            this.txtDataAkt.Size = new System.Drawing.Size(115, 20);
            this.txtDataAkt.TabIndex = 56;
            // 
            // labelDataakt
            // 
            this.labelDataakt.AutoSize = true;
            this.labelDataakt.Location = new System.Drawing.Point(38, 161);
            this.labelDataakt.Name = "labelDataakt";
            this.labelDataakt.Size = new System.Drawing.Size(130, 13);
            this.labelDataakt.TabIndex = 55;
            this.labelDataakt.Text = "Data ostatniej aktualizacji:";
            // 
            // cmbDni
            // 
            this.cmbDni.FormattingEnabled = true;
            this.cmbDni.Items.AddRange(new object[] {
            "7",
            "14",
            "30",
            "60"});
            this.cmbDni.Location = new System.Drawing.Point(294, 124);
            this.cmbDni.Name = "cmbDni";
            this.cmbDni.Size = new System.Drawing.Size(46, 21);
            this.cmbDni.TabIndex = 53;
            // 
            // butSprawdz
            // 
            this.butSprawdz.Location = new System.Drawing.Point(294, 156);
            this.butSprawdz.Name = "butSprawdz";
            this.butSprawdz.Size = new System.Drawing.Size(100, 23);
            this.butSprawdz.TabIndex = 57;
            this.butSprawdz.Text = "Aktualizuj teraz";
            this.butSprawdz.UseVisualStyleBackColor = true;
            this.butSprawdz.Click += new System.EventHandler(this.butSprawdz_Click);
            // 
            // tblParametry
            // 
            this.tblParametry.Controls.Add(this.tabAplikacja);
            this.tblParametry.Location = new System.Drawing.Point(12, 12);
            this.tblParametry.Name = "tblParametry";
            this.tblParametry.SelectedIndex = 0;
            this.tblParametry.Size = new System.Drawing.Size(428, 337);
            this.tblParametry.TabIndex = 58;
            // 
            // tabAplikacja
            // 
            this.tabAplikacja.Controls.Add(this.cbLiniaStatus);
            this.tabAplikacja.Controls.Add(this.cmbOknoProgramu);
            this.tabAplikacja.Controls.Add(this.label12);
            this.tabAplikacja.Controls.Add(this.label11);
            this.tabAplikacja.Controls.Add(this.cbAuto);
            this.tabAplikacja.Controls.Add(this.txtDataAkt);
            this.tabAplikacja.Controls.Add(this.cbOknoPolozenie);
            this.tabAplikacja.Controls.Add(this.labelDataakt);
            this.tabAplikacja.Controls.Add(this.butSprawdz);
            this.tabAplikacja.Controls.Add(this.cmbDni);
            this.tabAplikacja.Location = new System.Drawing.Point(4, 22);
            this.tabAplikacja.Name = "tabAplikacja";
            this.tabAplikacja.Padding = new System.Windows.Forms.Padding(3);
            this.tabAplikacja.Size = new System.Drawing.Size(420, 311);
            this.tabAplikacja.TabIndex = 0;
            this.tabAplikacja.Text = "Aplikacja";
            this.tabAplikacja.UseVisualStyleBackColor = true;
            // 
            // cbLiniaStatus
            // 
            this.cbLiniaStatus.AutoSize = true;
            this.cbLiniaStatus.Location = new System.Drawing.Point(41, 242);
            this.cbLiniaStatus.Name = "cbLiniaStatus";
            this.cbLiniaStatus.Size = new System.Drawing.Size(114, 17);
            this.cbLiniaStatus.TabIndex = 59;
            this.cbLiniaStatus.Text = "Pokaż linię statusu";
            this.cbLiniaStatus.UseVisualStyleBackColor = true;
            // 
            // dlgParProg
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(453, 399);
            this.Controls.Add(this.tblParametry);
            this.Controls.Add(this.butZastosuj);
            this.Controls.Add(this.butAnuluj);
            this.Controls.Add(this.butOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgParProg";
            this.Text = "Parametry programu";
            this.Load += new System.EventHandler(this.dlgParProg_Load);
            this.tblParametry.ResumeLayout(false);
            this.tabAplikacja.ResumeLayout(false);
            this.tabAplikacja.PerformLayout();
            this.ResumeLayout(false);

        }

        public dlgParProg(String par_tag)
        {
            InitializeComponent();
            start_tag = par_tag;
        }

        private void dlgParProg_Load(object sender, EventArgs e)
        {
            // Opens 100 pixels right of and below the owner's corner.
            Top = Owner.Top + 100;
            Left = Owner.Left + 100;

            cmbOknoProgramu.Text = ParProg.OknoProgramu;
            
            // Zero for both saved coordinates means no position was remembered; UstawOkno writes
            // "0" for both when the box is unchecked.
            if (ParProg.OknoStartX > 0 | ParProg.OknoStartY > 0)
            { cbOknoPolozenie.Checked = true; }

            // The day list is disabled unless the stored auto-update flag is "1".
            if (FunReg.ProgKeyRead("Aktualizacja auto", "") == "1") { cbAuto.Checked = true; } else { cmbDni.Enabled = false; }

            cmbDni.Text = FunReg.ProgKeyRead("Aktualizacja co dni", "");
            txtDataAkt.Text = ParProg.AktualizacjaData.ToShortDateString() + " " + ParProg.AktualizacjaData.ToShortTimeString();

            cbLiniaStatus.Checked = ParProg.WidokStatusLinia;

            Cursor.Current = Cursors.Default;
        }

        private void butOk_Click(object sender, EventArgs e)
        {
            if (Zapisz())
            {
                ((karDOKUM)Owner).KartotekaOdswiezWidok();
                Close();
            }
        }

        private void butZastosuj_Click(object sender, EventArgs e)
        {
            if (Zapisz())
            {
                ((karDOKUM)Owner).KartotekaOdswiezWidok();
            }
        }

        private Boolean Zapisz()
        {
            // Convert.ToInt16 turns the checkbox state into "1" or "0", which Load compares
            // against "1".
            FunReg.ProgKeySave("Aktualizacja auto", Convert.ToString(Convert.ToInt16(cbAuto.Checked)));
            FunReg.ProgKeySave("Aktualizacja co dni", cmbDni.Text);
            UstawOkno();
            
            String podklucz = "Widok";
            FunReg.ProgSubKeySave(podklucz, "Linia statusu", Convert.ToInt16(cbLiniaStatus.Checked).ToString());

            // ParProg.OdczytUser runs only after every key has been written.
            ParProg.OdczytUser();

            return true;
        }

        private void UstawOkno()
        {
            // Without an owner, the open form named "mdiMenu" is used, and the last one found
            // wins. If there is none, nothing is resized or saved.
            Form form = Owner;
            if (form == null)
            {
                foreach (Form f in System.Windows.Forms.Application.OpenForms)
                {
                    if (f.Name == "mdiMenu") { form = f; }
                }
                if (form == null) { return; }
            }
            // The first matching size text wins. "aktualny rozmar okna" matches none, so the
            // window keeps its current state.
            if (cmbOknoProgramu.Text.IndexOf("maksymalny") >= 0) 
            { form.WindowState = System.Windows.Forms.FormWindowState.Maximized; }
            else if (cmbOknoProgramu.Text.IndexOf("720x480") >= 0)
            { form.WindowState = System.Windows.Forms.FormWindowState.Normal; form.Size = new System.Drawing.Size(720, 480); }
            else if (cmbOknoProgramu.Text.IndexOf("800x600") >= 0)
            { form.WindowState = System.Windows.Forms.FormWindowState.Normal; form.Size = new System.Drawing.Size(800, 600); }
            else if (cmbOknoProgramu.Text.IndexOf("1024x768") >= 0)
            { form.WindowState = System.Windows.Forms.FormWindowState.Normal; form.Size = new System.Drawing.Size(1024, 768); }
            else if (cmbOknoProgramu.Text.IndexOf("1366x768") >= 0)
            { form.WindowState = System.Windows.Forms.FormWindowState.Normal; form.Size = new System.Drawing.Size(1366, 768); }
            else if (cmbOknoProgramu.Text.IndexOf("1280x1024") >= 0)
            { form.WindowState = System.Windows.Forms.FormWindowState.Normal; form.Size = new System.Drawing.Size(1280, 1024); }
            else if (cmbOknoProgramu.Text.IndexOf("1400x1050") >= 0)
            { form.WindowState = System.Windows.Forms.FormWindowState.Normal; form.Size = new System.Drawing.Size(1400, 1050); }
            else if (cmbOknoProgramu.Text.IndexOf("1600x1024") >= 0)
            { form.WindowState = System.Windows.Forms.FormWindowState.Normal; form.Size = new System.Drawing.Size(1600, 1024); }

            string s_poz_x = "0";
            string s_poz_y = "0";
            string s_rozm_x = "0";
            string s_rozm_y = "0";
            int index;
            // The position is saved only when the checkbox is ticked; otherwise both coordinates
            // are stored as "0".
            if (cbOknoPolozenie.Checked)
            {
                s_poz_x = Owner.Location.X.ToString();
                s_poz_y = Owner.Location.Y.ToString();
            }
            // Width and height are cut at the first "x": "800x600px" gives index 3, so "800" and
            // "600". "maksymalny" has no "x", so both sizes stay "0".
            index = cmbOknoProgramu.Text.IndexOf("x");
            if (index > 0)
            {
                s_rozm_x = cmbOknoProgramu.Text.Substring(0, index);
                s_rozm_y = cmbOknoProgramu.Text.Substring(index + 1).Replace("px", "");
            }
            FunReg.ProgKeySave("Okno start X", s_poz_x);
            FunReg.ProgKeySave("Okno start Y", s_poz_y);
            FunReg.ProgKeySave("Okno start szerkosc", s_rozm_x);
            FunReg.ProgKeySave("Okno start wysokosc", s_rozm_y);
            FunReg.ProgKeySave("Okno programu", cmbOknoProgramu.Text);
        }

        private void butSprawdz_Click(object sender, EventArgs e)
        {
            // jak menu Narzędzia, Aktualizuj program
            string aktver, aktdata;
            // The update runs only when Jest reports one. The last update date is redisplayed
            // either way.
            if (FunUpdate.Jest(true, out aktver, out aktdata))
                FunUpdate.Wykonaj(aktver, aktdata);
            txtDataAkt.Text = ParProg.AktualizacjaData.ToShortDateString() + " " + ParProg.AktualizacjaData.ToShortTimeString();
        }

        private void labsepar_Click(object sender, EventArgs e)
        {

        }

        
    }
}
