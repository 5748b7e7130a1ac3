/*
 * Dialog that gathers the parameters of a database connection and opens it. The constructor stores
 * whether a new database is to be created; Load copies the current ParBaza connection into the
 * fields and picks the matching kind, and rbPlik_CheckedChanged relabels the fields and enables
 * the server-only ones. butOK_Click passes the fields and that flag to FunBaza.BazaStart, then on
 * success writes the connection to the registry and closes the dialog with OK.
 */
using System;
using System.Windows.Forms;

namespace Ixvanix
{
    /// <summary>
    /// Opens an existing database or creates a new one: a local file (folder and name) or a server
    /// (server, port, database, login, password). OK connects through FunBaza.BazaStart and saves
    /// the connection in the registry as the start connection; a refused connection keeps the
    /// dialog open with its message.
    /// </summary>
    public class dlgBazaOtworz : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.RadioButton rbPlik;
        private System.Windows.Forms.RadioButton rbSerwer;
        private System.Windows.Forms.Label labLokalizacja;
        private System.Windows.Forms.TextBox txtLokalizacja;
        private System.Windows.Forms.Button butLokalizacja;
        private System.Windows.Forms.Label labNazwa;
        private System.Windows.Forms.TextBox txtNazwa;
        private System.Windows.Forms.Label labPort;
        private System.Windows.Forms.TextBox txtPort;
        private System.Windows.Forms.Label labLogin;
        private System.Windows.Forms.TextBox txtLogin;
        private System.Windows.Forms.Label labHaslo;
        private System.Windows.Forms.TextBox txtHaslo;
        private System.Windows.Forms.Label labKomunikat;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butAnuluj;

        // false = otwórz istniejącą bazę; true = utwórz nową bazę
        bool opcja;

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
            this.rbPlik = new System.Windows.Forms.RadioButton();
            this.rbSerwer = new System.Windows.Forms.RadioButton();
            this.labLokalizacja = new System.Windows.Forms.Label();
            this.txtLokalizacja = new System.Windows.Forms.TextBox();
            this.butLokalizacja = new System.Windows.Forms.Button();
            this.labNazwa = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.labPort = new System.Windows.Forms.Label();
            this.txtPort = new System.Windows.Forms.TextBox();
            this.labLogin = new System.Windows.Forms.Label();
            this.txtLogin = new System.Windows.Forms.TextBox();
            this.labHaslo = new System.Windows.Forms.Label();
            this.txtHaslo = new System.Windows.Forms.TextBox();
            this.labKomunikat = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // rbPlik
            // 
            this.rbPlik.AutoSize = true;
            this.rbPlik.Location = new System.Drawing.Point(12, 12);
            this.rbPlik.Name = "rbPlik";
            this.rbPlik.Size = new System.Drawing.Size(110, 17);
            this.rbPlik.TabIndex = 0;
            this.rbPlik.Text = "Plik lokalny (sdf)";
            this.rbPlik.UseVisualStyleBackColor = true;
            this.rbPlik.CheckedChanged += new System.EventHandler(this.rbPlik_CheckedChanged);
            // 
            // rbSerwer
            // 
            this.rbSerwer.AutoSize = true;
            this.rbSerwer.Location = new System.Drawing.Point(160, 12);
            this.rbSerwer.Name = "rbSerwer";
            this.rbSerwer.Size = new System.Drawing.Size(120, 17);
            this.rbSerwer.TabIndex = 1;
            this.rbSerwer.Text = "Serwer bazy danych";
            this.rbSerwer.UseVisualStyleBackColor = true;
            // 
            // labLokalizacja
            // 
            this.labLokalizacja.AutoSize = true;
            this.labLokalizacja.Location = new System.Drawing.Point(12, 45);
            this.labLokalizacja.Name = "labLokalizacja";
            this.labLokalizacja.Size = new System.Drawing.Size(39, 13);
            this.labLokalizacja.TabIndex = 2;
            this.labLokalizacja.Text = "Folder:";
            // 
            // txtLokalizacja
            // 
            this.txtLokalizacja.Location = new System.Drawing.Point(100, 42);
            this.txtLokalizacja.Name = "txtLokalizacja";
            this.txtLokalizacja.Size = new System.Drawing.Size(250, 20);
            this.txtLokalizacja.TabIndex = 3;
            // 
            // butLokalizacja
            // 
            this.butLokalizacja.Location = new System.Drawing.Point(356, 41);
            this.butLokalizacja.Name = "butLokalizacja";
            this.butLokalizacja.Size = new System.Drawing.Size(30, 22);
            this.butLokalizacja.TabIndex = 4;
            this.butLokalizacja.Text = "...";
            this.butLokalizacja.UseVisualStyleBackColor = true;
            this.butLokalizacja.Click += new System.EventHandler(this.butLokalizacja_Click);
            // 
            // labNazwa
            // 
            this.labNazwa.AutoSize = true;
            this.labNazwa.Location = new System.Drawing.Point(12, 71);
            this.labNazwa.Name = "labNazwa";
            this.labNazwa.Size = new System.Drawing.Size(66, 13);
            this.labNazwa.TabIndex = 5;
            this.labNazwa.Text = "Nazwa pliku:";
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(100, 68);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.Size = new System.Drawing.Size(286, 20);
            this.txtNazwa.TabIndex = 6;
            // 
            // labPort
            // 
            this.labPort.AutoSize = true;
            this.labPort.Location = new System.Drawing.Point(12, 97);
            this.labPort.Name = "labPort";
            this.labPort.Size = new System.Drawing.Size(29, 13);
            this.labPort.TabIndex = 7;
            this.labPort.Text = "Port:";
            // 
            // txtPort
            // 
            this.txtPort.Location = new System.Drawing.Point(100, 94);
            this.txtPort.Name = "txtPort";
            this.txtPort.Size = new System.Drawing.Size(60, 20);
            this.txtPort.TabIndex = 8;
            // 
            // labLogin
            // 
            this.labLogin.AutoSize = true;
            this.labLogin.Location = new System.Drawing.Point(12, 123);
            this.labLogin.Name = "labLogin";
            this.labLogin.Size = new System.Drawing.Size(36, 13);
            this.labLogin.TabIndex = 9;
            this.labLogin.Text = "Login:";
            // 
            // txtLogin
            // 
            this.txtLogin.Location = new System.Drawing.Point(100, 120);
            this.txtLogin.Name = "txtLogin";
            this.txtLogin.Size = new System.Drawing.Size(150, 20);
            this.txtLogin.TabIndex = 10;
            // 
            // labHaslo
            // 
            this.labHaslo.AutoSize = true;
            this.labHaslo.Location = new System.Drawing.Point(12, 149);
            this.labHaslo.Name = "labHaslo";
            this.labHaslo.Size = new System.Drawing.Size(39, 13);
            this.labHaslo.TabIndex = 11;
            this.labHaslo.Text = "Hasło:";
            // 
            // txtHaslo
            // 
            this.txtHaslo.Location = new System.Drawing.Point(100, 146);
            this.txtHaslo.Name = "txtHaslo";
            this.txtHaslo.PasswordChar = '*';
            this.txtHaslo.Size = new System.Drawing.Size(150, 20);
            this.txtHaslo.TabIndex = 12;
            // 
            // labKomunikat
            // 
            this.labKomunikat.ForeColor = System.Drawing.Color.Red;
            this.labKomunikat.Location = new System.Drawing.Point(12, 176);
            this.labKomunikat.Name = "labKomunikat";
            this.labKomunikat.Size = new System.Drawing.Size(374, 40);
            this.labKomunikat.TabIndex = 13;
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(230, 225);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 14;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butAnuluj
            // 
            this.butAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butAnuluj.Location = new System.Drawing.Point(311, 225);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 15;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            // 
            // dlgBazaOtworz
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new System.Drawing.Size(398, 260);
            this.Controls.Add(this.butAnuluj);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.labKomunikat);
            this.Controls.Add(this.txtHaslo);
            this.Controls.Add(this.labHaslo);
            this.Controls.Add(this.txtLogin);
            this.Controls.Add(this.labLogin);
            this.Controls.Add(this.txtPort);
            this.Controls.Add(this.labPort);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.labNazwa);
            this.Controls.Add(this.butLokalizacja);
            this.Controls.Add(this.txtLokalizacja);
            this.Controls.Add(this.labLokalizacja);
            this.Controls.Add(this.rbSerwer);
            this.Controls.Add(this.rbPlik);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgBazaOtworz";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Otwórz bazę danych";
            this.Load += new System.EventHandler(this.dlgBazaOtworz_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// opcja is read only later, by Load for the title and by butOK_Click for BazaStart, so
        /// setting it after InitializeComponent is enough.
        /// </summary>
        public dlgBazaOtworz(bool par_opcja)
        {
            this.InitializeComponent();
            opcja = par_opcja;
        }

        private void dlgBazaOtworz_Load(object sender, EventArgs e)
        {
            if (opcja) { Text = "Nowa baza danych"; }

            // pola z bieżącego połączenia
            txtLokalizacja.Text = ParBaza.BazaLokalizacja;
            txtNazwa.Text = ParBaza.BazaNazwa;
            txtPort.Text = ParBaza.BazaPort;
            txtLogin.Text = ParBaza.BazaLogin;
            txtHaslo.Text = ParBaza.BazaHaslo;
            // Without a current connection the local file is offered.
            if (ParBaza.BazaRodzaj == "sql") { rbSerwer.Checked = true; } else { rbPlik.Checked = true; }
            // Called directly because only rbPlik's event is wired: when the server is picked
            // rbPlik stays unchecked, no event fires, and the designer's file labels would remain.
            rbPlik_CheckedChanged(sender, e);
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// The two radio buttons share one container, so switching either way changes
        /// rbPlik.Checked and runs this handler.
        /// </summary>
        private void rbPlik_CheckedChanged(object sender, EventArgs e)
        {
            // Folder and file name for a file; server and database name for a server, which also
            // takes port, login and password.
            labLokalizacja.Text = rbPlik.Checked ? "Folder:" : "Serwer:";
            labNazwa.Text = rbPlik.Checked ? "Nazwa pliku:" : "Nazwa bazy:";
            txtPort.Enabled = !rbPlik.Checked;
            txtLogin.Enabled = !rbPlik.Checked;
            txtHaslo.Enabled = !rbPlik.Checked;
        }

        private void butLokalizacja_Click(object sender, EventArgs e)
        {
            if (rbPlik.Checked)
            {
                using (FolderBrowserDialog okno = new FolderBrowserDialog())
                {
                    okno.SelectedPath = txtLokalizacja.Text;
                    // The browser opens at the folder already typed; Cancel leaves the text
                    // unchanged.
                    if (okno.ShowDialog(this) == DialogResult.OK) { txtLokalizacja.Text = okno.SelectedPath; }
                }
            }
            else
            {
                using (dlgSerwery okno = new dlgSerwery())
                {
                    Cursor.Current = Cursors.WaitCursor;
                    // The server chosen in dlgSerwery is taken from its Tag.
                    if (okno.ShowDialog(this) == DialogResult.OK) { txtLokalizacja.Text = okno.Tag.ToString(); }
                }
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            string rodzaj = rbPlik.Checked ? "sdf" : "sql";
            // For a file, port, login and password are passed as empty strings whatever the
            // disabled fields still hold, so old server values reach neither BazaStart nor the
            // registry.
            string port = rbPlik.Checked ? "" : txtPort.Text;
            string login = rbPlik.Checked ? "" : txtLogin.Text;
            string haslo = rbPlik.Checked ? "" : txtHaslo.Text;
            string bl = "";

            labKomunikat.Text = "";
            Cursor.Current = Cursors.WaitCursor;
            // The password goes by reference and the value left after the call is the one saved;
            // on failure bl carries the message, or "haslo" for rejected credentials.
            if (FunBaza.BazaStart(this, rodzaj, txtLokalizacja.Text, port, txtNazwa.Text, login, ref haslo, false, opcja, out bl))
            {
                // połączenie startowe zapisane pod nazwą bazy; ParBaza.OdczytStart odczyta je
                // przy następnym starcie
                ParBaza.BazaPolaczenie = txtNazwa.Text;
                FunReg.BaseKeySaveLogin(ParBaza.BazaPolaczenie, rodzaj, txtLokalizacja.Text, port, txtNazwa.Text, login, haslo);
                FunReg.ProgKeySave("Baza danych", ParBaza.BazaPolaczenie);
                // butOK has no DialogResult of its own, so only this assignment closes the dialog;
                // after a failure it stays open.
                DialogResult = DialogResult.OK;
            }
            else
            {
                labKomunikat.Text = bl == "haslo" ? "Serwer odrzucił login lub hasło." : bl;
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
