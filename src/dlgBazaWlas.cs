/*
 * Fills a read-only dialog with facts about the current database when it loads. Kind, location and
 * name come from ParBaza. A local sdf file also gets its size from the file system; any other kind
 * relabels the location as a server and hides the size row. Per-register document counts come from
 * one grouped query through FunBaza, and the single button closes with OK on both Enter and Esc.
 */
using System;
using System.Data.OleDb;
using System.IO;
using System.Windows.Forms;

namespace Ixvanix
{
    /// <summary>
    /// Properties of the open database: kind, location or server, name, file size for a file and
    /// the number of documents in each register. Read-only.
    /// </summary>
    public class dlgBazaWlas : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Label labRodzaj;
        private System.Windows.Forms.TextBox txtRodzaj;
        private System.Windows.Forms.Label labLokalizacja;
        private System.Windows.Forms.TextBox txtLokalizacja;
        private System.Windows.Forms.Label labNazwa;
        private System.Windows.Forms.TextBox txtNazwa;
        private System.Windows.Forms.Label labRozmiar;
        private System.Windows.Forms.TextBox txtRozmiar;
        private System.Windows.Forms.Label labDokumenty;
        private System.Windows.Forms.TextBox txtDokumenty;
        private System.Windows.Forms.Label labProformy;
        private System.Windows.Forms.TextBox txtProformy;
        private System.Windows.Forms.Button butZamknij;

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
            this.labRodzaj = new System.Windows.Forms.Label();
            this.txtRodzaj = new System.Windows.Forms.TextBox();
            this.labLokalizacja = new System.Windows.Forms.Label();
            this.txtLokalizacja = new System.Windows.Forms.TextBox();
            this.labNazwa = new System.Windows.Forms.Label();
            this.txtNazwa = new System.Windows.Forms.TextBox();
            this.labRozmiar = new System.Windows.Forms.Label();
            this.txtRozmiar = new System.Windows.Forms.TextBox();
            this.labDokumenty = new System.Windows.Forms.Label();
            this.txtDokumenty = new System.Windows.Forms.TextBox();
            this.labProformy = new System.Windows.Forms.Label();
            this.txtProformy = new System.Windows.Forms.TextBox();
            this.butZamknij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labRodzaj
            // 
            this.labRodzaj.AutoSize = true;
            this.labRodzaj.Location = new System.Drawing.Point(12, 15);
            this.labRodzaj.Name = "labRodzaj";
            this.labRodzaj.Size = new System.Drawing.Size(65, 13);
            this.labRodzaj.TabIndex = 0;
            this.labRodzaj.Text = "Rodzaj bazy:";
            // 
            // txtRodzaj
            // 
            this.txtRodzaj.Location = new System.Drawing.Point(120, 12);
            this.txtRodzaj.Name = "txtRodzaj";
            this.txtRodzaj.ReadOnly = true;
            this.txtRodzaj.Size = new System.Drawing.Size(260, 20);
            this.txtRodzaj.TabIndex = 1;
            // 
            // labLokalizacja
            // 
            this.labLokalizacja.AutoSize = true;
            this.labLokalizacja.Location = new System.Drawing.Point(12, 41);
            this.labLokalizacja.Name = "labLokalizacja";
            this.labLokalizacja.Size = new System.Drawing.Size(39, 13);
            this.labLokalizacja.TabIndex = 2;
            this.labLokalizacja.Text = "Folder:";
            // 
            // txtLokalizacja
            // 
            this.txtLokalizacja.Location = new System.Drawing.Point(120, 38);
            this.txtLokalizacja.Name = "txtLokalizacja";
            this.txtLokalizacja.ReadOnly = true;
            this.txtLokalizacja.Size = new System.Drawing.Size(260, 20);
            this.txtLokalizacja.TabIndex = 3;
            // 
            // labNazwa
            // 
            this.labNazwa.AutoSize = true;
            this.labNazwa.Location = new System.Drawing.Point(12, 67);
            this.labNazwa.Name = "labNazwa";
            this.labNazwa.Size = new System.Drawing.Size(66, 13);
            this.labNazwa.TabIndex = 4;
            this.labNazwa.Text = "Nazwa bazy:";
            // 
            // txtNazwa
            // 
            this.txtNazwa.Location = new System.Drawing.Point(120, 64);
            this.txtNazwa.Name = "txtNazwa";
            this.txtNazwa.ReadOnly = true;
            this.txtNazwa.Size = new System.Drawing.Size(260, 20);
            this.txtNazwa.TabIndex = 5;
            // 
            // labRozmiar
            // 
            this.labRozmiar.AutoSize = true;
            this.labRozmiar.Location = new System.Drawing.Point(12, 93);
            this.labRozmiar.Name = "labRozmiar";
            this.labRozmiar.Size = new System.Drawing.Size(72, 13);
            this.labRozmiar.TabIndex = 6;
            this.labRozmiar.Text = "Rozmiar pliku:";
            // 
            // txtRozmiar
            // 
            this.txtRozmiar.Location = new System.Drawing.Point(120, 90);
            this.txtRozmiar.Name = "txtRozmiar";
            this.txtRozmiar.ReadOnly = true;
            this.txtRozmiar.Size = new System.Drawing.Size(120, 20);
            this.txtRozmiar.TabIndex = 7;
            // 
            // labDokumenty
            // 
            this.labDokumenty.AutoSize = true;
            this.labDokumenty.Location = new System.Drawing.Point(12, 129);
            this.labDokumenty.Name = "labDokumenty";
            this.labDokumenty.Size = new System.Drawing.Size(63, 13);
            this.labDokumenty.TabIndex = 8;
            this.labDokumenty.Text = "Dokumenty:";
            // 
            // txtDokumenty
            // 
            this.txtDokumenty.Location = new System.Drawing.Point(120, 126);
            this.txtDokumenty.Name = "txtDokumenty";
            this.txtDokumenty.ReadOnly = true;
            this.txtDokumenty.Size = new System.Drawing.Size(120, 20);
            this.txtDokumenty.TabIndex = 9;
            // 
            // labProformy
            // 
            this.labProformy.AutoSize = true;
            this.labProformy.Location = new System.Drawing.Point(12, 155);
            this.labProformy.Name = "labProformy";
            this.labProformy.Size = new System.Drawing.Size(55, 13);
            this.labProformy.TabIndex = 10;
            this.labProformy.Text = "Pro formy:";
            // 
            // txtProformy
            // 
            this.txtProformy.Location = new System.Drawing.Point(120, 152);
            this.txtProformy.Name = "txtProformy";
            this.txtProformy.ReadOnly = true;
            this.txtProformy.Size = new System.Drawing.Size(120, 20);
            this.txtProformy.TabIndex = 11;
            // 
            // butZamknij
            // 
            this.butZamknij.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.butZamknij.Location = new System.Drawing.Point(305, 190);
            this.butZamknij.Name = "butZamknij";
            this.butZamknij.Size = new System.Drawing.Size(75, 23);
            this.butZamknij.TabIndex = 12;
            this.butZamknij.Text = "Zamknij";
            this.butZamknij.UseVisualStyleBackColor = true;
            // 
            // dlgBazaWlas
            // 
            this.AcceptButton = this.butZamknij;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butZamknij;
            this.ClientSize = new System.Drawing.Size(392, 225);
            this.Controls.Add(this.butZamknij);
            this.Controls.Add(this.txtProformy);
            this.Controls.Add(this.labProformy);
            this.Controls.Add(this.txtDokumenty);
            this.Controls.Add(this.labDokumenty);
            this.Controls.Add(this.txtRozmiar);
            this.Controls.Add(this.labRozmiar);
            this.Controls.Add(this.txtNazwa);
            this.Controls.Add(this.labNazwa);
            this.Controls.Add(this.txtLokalizacja);
            this.Controls.Add(this.labLokalizacja);
            this.Controls.Add(this.txtRodzaj);
            this.Controls.Add(this.labRodzaj);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgBazaWlas";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Właściwości bazy danych";
            this.Load += new System.EventHandler(this.dlgBazaWlas_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public dlgBazaWlas()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Runs on Load, after the constructor has built the controls, so it only sets texts and
        /// visibility.
        /// </summary>
        private void dlgBazaWlas_Load(object sender, EventArgs e)
        {
            txtLokalizacja.Text = ParBaza.BazaLokalizacja;
            txtNazwa.Text = ParBaza.BazaNazwa;
            if (ParBaza.BazaRodzaj == "sdf")
            {
                txtRodzaj.Text = "Plik lokalny (sdf)";
                // The file is found by joining location and name, and a missing file leaves the
                // size box empty. The size is whole kilobytes by integer division, grouped in the
                // current culture: 1,536,000 bytes gives 1500, shown as "1,500 KB" with an English
                // separator.
                FileInfo plik = new FileInfo(Path.Combine(ParBaza.BazaLokalizacja, ParBaza.BazaNazwa));
                if (plik.Exists) { txtRozmiar.Text = (plik.Length / 1024).ToString("N0") + " KB"; }
            }
            else
            {
                txtRodzaj.Text = "Serwer bazy danych";
                labLokalizacja.Text = "Serwer:";
                labRozmiar.Visible = false;
                txtRozmiar.Visible = false;
            }

            // liczba dokumentów w rejestrach: 1 = Dokumenty, 0 = Pro formy
            txtDokumenty.Text = "0";
            // Both boxes start at "0", so a register with no rows, or a null reader, still shows
            // zero; rows for any other rej_id are ignored.
            txtProformy.Text = "0";
            OleDbDataReader rd = FunBaza.ExecuteReader("SELECT rej_id, count(*) FROM mag_dokumenty GROUP BY rej_id");
            if (rd != null)
            {
                while (rd.Read())
                {
                    if (rd[0].ToString() == "1") { txtDokumenty.Text = rd[1].ToString(); }
                    else if (rd[0].ToString() == "0") { txtProformy.Text = rd[1].ToString(); }
                }
                rd.Close();
            }
            Cursor.Current = Cursors.Default;
        }
    }
}
