/*
 * Shows the stored licence and lets the user send a company and key for activation. On load it
 * rereads the user settings through ParProg and lists them. With the tag "start" it also shows the
 * caller's Komunikat as a warning. Activating stores both entries with FunReg and asks
 * FunLic.Potwierdz. A refusal is shown and the dialog stays open.
 */
using System;
using System.Windows.Forms;

namespace Ixvanix
{
    /// <summary>
    /// Licence form: shows the licence data and takes an activation (company, key), which the
    /// licence server must confirm. DialogResult.OK only after a confirmed activation.
    /// </summary>
    public class dlgDemo : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labDane;
        private System.Windows.Forms.Label labFirma;
        private System.Windows.Forms.TextBox txtFirma;
        private System.Windows.Forms.Label labKlucz;
        private System.Windows.Forms.TextBox txtKlucz;
        private System.Windows.Forms.Label labKomunikat;
        private System.Windows.Forms.Button butAktywuj;
        private System.Windows.Forms.Button butZamknij;

        String start_tag;
        /// <summary>
        /// Set by the caller before the dialog is shown; Load reads it only for the "start" tag, so
        /// later changes have no effect.
        /// </summary>
        public String Komunikat = "";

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
            this.labDane = new System.Windows.Forms.Label();
            this.labFirma = new System.Windows.Forms.Label();
            this.txtFirma = new System.Windows.Forms.TextBox();
            this.labKlucz = new System.Windows.Forms.Label();
            this.txtKlucz = new System.Windows.Forms.TextBox();
            this.labKomunikat = new System.Windows.Forms.Label();
            this.butAktywuj = new System.Windows.Forms.Button();
            this.butZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labDane
            // 
            this.labDane.Location = new System.Drawing.Point(12, 9);
            this.labDane.Name = "labDane";
            this.labDane.Size = new System.Drawing.Size(360, 100);
            this.labDane.TabIndex = 0;
            // 
            // labFirma
            // 
            this.labFirma.AutoSize = true;
            this.labFirma.Location = new System.Drawing.Point(12, 118);
            this.labFirma.Name = "labFirma";
            this.labFirma.Size = new System.Drawing.Size(35, 13);
            this.labFirma.TabIndex = 1;
            this.labFirma.Text = "Firma";
            // 
            // txtFirma
            // 
            this.txtFirma.Location = new System.Drawing.Point(90, 115);
            this.txtFirma.Name = "txtFirma";
            this.txtFirma.Size = new System.Drawing.Size(282, 20);
            this.txtFirma.TabIndex = 2;
            // 
            // labKlucz
            // 
            this.labKlucz.AutoSize = true;
            this.labKlucz.Location = new System.Drawing.Point(12, 144);
            this.labKlucz.Name = "labKlucz";
            this.labKlucz.Size = new System.Drawing.Size(72, 13);
            this.labKlucz.TabIndex = 3;
            this.labKlucz.Text = "Klucz licencji";
            // 
            // txtKlucz
            // 
            this.txtKlucz.Location = new System.Drawing.Point(90, 141);
            this.txtKlucz.Name = "txtKlucz";
            this.txtKlucz.Size = new System.Drawing.Size(282, 20);
            this.txtKlucz.TabIndex = 4;
            // 
            // labKomunikat
            // 
            this.labKomunikat.ForeColor = System.Drawing.Color.DarkRed;
            this.labKomunikat.Location = new System.Drawing.Point(12, 170);
            this.labKomunikat.Name = "labKomunikat";
            this.labKomunikat.Size = new System.Drawing.Size(360, 30);
            this.labKomunikat.TabIndex = 5;
            // 
            // butAktywuj
            // 
            this.butAktywuj.Location = new System.Drawing.Point(216, 208);
            this.butAktywuj.Name = "butAktywuj";
            this.butAktywuj.Size = new System.Drawing.Size(75, 23);
            this.butAktywuj.TabIndex = 6;
            this.butAktywuj.Text = "Aktywuj";
            this.butAktywuj.UseVisualStyleBackColor = true;
            this.butAktywuj.Click += new System.EventHandler(this.butAktywuj_Click);
            // 
            // butZamknij
            // 
            this.butZamknij.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butZamknij.Location = new System.Drawing.Point(297, 208);
            this.butZamknij.Name = "butZamknij";
            this.butZamknij.Size = new System.Drawing.Size(75, 23);
            this.butZamknij.TabIndex = 7;
            this.butZamknij.Text = "Zamknij";
            this.butZamknij.UseVisualStyleBackColor = true;
            // 
            // dlgDemo
            // 
            this.AcceptButton = this.butAktywuj;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butZamknij;
            this.ClientSize = new System.Drawing.Size(384, 243);
            this.Controls.Add(this.butZamknij);
            this.Controls.Add(this.butAktywuj);
            this.Controls.Add(this.labKomunikat);
            this.Controls.Add(this.txtKlucz);
            this.Controls.Add(this.labKlucz);
            this.Controls.Add(this.txtFirma);
            this.Controls.Add(this.labFirma);
            this.Controls.Add(this.labDane);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgDemo";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Licencja programu";
            this.Load += new System.EventHandler(this.dlgDemo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public dlgDemo(String par_tag)
        {
            InitializeComponent();
            start_tag = par_tag;
        }

        private void dlgDemo_Load(object sender, EventArgs e)
        {
            ParProg.OdczytUser();
            // An unset end date, DateTime.MinValue, prints as "-" instead of the minimum date.
            labDane.Text = "Rodzaj: " + ParProg.LicencjaRodzaj + "\r\n"
                + "Użytkownik: " + ParProg.LicencjaStanowisko + "\r\n"
                + "Firma: " + ParProg.LicencjaFirma + "\r\n"
                + "Klucz: " + ParProg.LicencjaKlucz + "\r\n"
                + "Liczba użytkowników: " + ParProg.LicencjaLiczba + "\r\n"
                + "Licencja ważna do: " + (ParProg.LicencjaDatado == DateTime.MinValue ? "-" : ParProg.LicencjaDatado.ToShortDateString());
            txtFirma.Text = ParProg.LicencjaFirma;
            txtKlucz.Text = ParProg.LicencjaKlucz;
            // "start": the check at start refused the licence; "aktywacja": opened from the menu
            if (start_tag == "start") labKomunikat.Text = Komunikat + " Program zostanie zamknięty.";
            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Enter also runs this, as Aktywuj is the AcceptButton. Both entries are stored before the
        /// confirmation, so a rejected key still stays saved.
        /// </summary>
        private void butAktywuj_Click(object sender, EventArgs e)
        {
            FunReg.ProgKeySave("Licencja firma", txtFirma.Text);
            FunReg.ProgKeySave("Licencja klucz", txtKlucz.Text);
            ParProg.OdczytUser();
            Cursor.Current = Cursors.WaitCursor;
            string odpowiedz;
            bool ok = FunLic.Potwierdz(out odpowiedz);
            Cursor.Current = Cursors.Default;
            if (ok)
            {
                // Setting DialogResult on a modal form closes it; Zamknij and Esc return Cancel
                // instead.
                DialogResult = DialogResult.OK;
                return;
            }
            labKomunikat.Text = "Aktywacja odrzucona: " + odpowiedz;
        }
    }
}
