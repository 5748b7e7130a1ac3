/*
 * Shows an exception to the user in a fixed dialog. The constructor only stores the exception, a
 * description and detail text, and the Load handler fills the text boxes from them. When the
 * exception matches some known database or scanner cases, the Load handler replaces or extends the
 * description with Polish guidance. The details button toggles the form height to hide or show the
 * editable details box. The remaining buttons either e-mail both boxes through FunSys or end the
 * whole process.
 */
using System;
using System.Security;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace Ixvanix
{
    public class frmError : System.Windows.Forms.Form
    {
        /// <summary>
        /// Exception being shown; its ToString, Message, Source and StackTrace all feed the text
        /// boxes in the Load handler.
        /// </summary>
        private System.Exception ex_blad;
        /// <summary>
        /// Caller-supplied description and details; Load may overwrite or extend the description
        /// before it is displayed.
        /// </summary>
        string ex_opis, ex_szczegoly;

        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butSzczegoly;
        private System.Windows.Forms.Label labopis;
        private System.Windows.Forms.TextBox txtopis;
        private System.Windows.Forms.Label labszczeg;
        private System.Windows.Forms.TextBox txtszczeg;
        private System.Windows.Forms.Button butWyslij;
        private System.Windows.Forms.Button butprzerwij;

        /// <summary>
        /// Only stores the arguments; the text boxes are filled later in frmBlad_Load when the form
        /// is shown.
        /// </summary>
        public frmError(System.Exception par_blad, string par_opis, string par_szczegoly)
        {
            InitializeComponent();
            ex_blad = par_blad;
            ex_opis = par_opis;
            ex_szczegoly = par_szczegoly;
        }

        private void frmBlad_Load(object sender, System.EventArgs e)
        {
            try
            {                
                // ToString is searched rather than Message, so a phrase found in an inner
                // exception's text also triggers this description.
                if(ex_blad.ToString().IndexOf("A duplicate value cannot be inserted")>=0)
                {
                    ex_opis = "Próba zapisania rekordu zawierającego zdublowane dane, np. zapisanie dokumentu z takim samym numerem rejestru lub dokumentu.";
                }

                // Checked after the duplicate case, so if both phrases occur this description is
                // the one kept.
                if (ex_blad.ToString().IndexOf("The primary key value cannot be deleted because references") >= 0)
                {
                    ex_opis = "Próba usunięcia rekordu zawierającego dane występujące w innych tablicach. Usunięcie rekordu będzie możliwe tylko wtedy, gdy dane pochodzące z tego rekordu nie będą występować w innych tablicach bazy.";
                }

                // For this source the cause list below is appended to whatever description is
                // current, whether or not the code check replaced it first.
                if (ex_blad.Source == "Interop.WIA")
                {
                    if (ex_blad.Message.IndexOf("0x80210015") > 0)
                    {
                        ex_opis = "\r\nBłąd dostępu do urządzenia (Skanera, aparatu, kamery itp)\r\n";
                    }

                    ex_opis = ex_opis + "\r\n\r\nPrzyczyną wystąpienia błędu mogą być następujące czynniki:\r\n";
                    ex_opis = ex_opis + "\r\n";
                    ex_opis = ex_opis + "1. Nie podłączenia żadnego urządzenia zgodnego z technolągią WIA\r\n";
                    ex_opis = ex_opis + "2. Jedno z podłączonych urządzeń jest niezgodne z technolągią WIA\r\n";
                    ex_opis = ex_opis + "3. System operacyjny jest starszy od Windows XP SP1";
                    ex_opis = ex_opis + "\r\n";
                }

                // 150 is the collapsed height, which cuts off the details label and box placed
                // from y 124 down; butSzczegoly_Click toggles against the same value.
                this.Height = 150;
                // The description gets its own line only when it is non-empty; otherwise the box
                // starts directly with the exception message.
                if (ex_opis.Length > 0)
                {
                    txtopis.Text = ex_opis + "\r\n";
                }

                txtopis.Text = txtopis.Text + ex_blad.Message + "\r\n";
                txtopis.Text = txtopis.Text + ex_blad.Source;

                txtszczeg.Text = ex_szczegoly;

                // Wyświetlenie śledzenia stosu:
                if (ex_blad.StackTrace != null)
                {
                    txtszczeg.Text = txtszczeg.Text + "\r\n-----\r\n" + ex_blad.StackTrace;
                }
            }
            catch { };
        }

        private void butOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void butSzczegoly_Click(object sender, System.EventArgs e)
        {
            // Any height under 160 counts as collapsed, so the 150 set at load grows to 300 on the
            // first click and shrinks back on the next.
            if (this.Height < 160)
            {
                this.Height = 300;
                butSzczegoly.Text = "< Szczegóły";
            }
            else
            {
                this.Height = 150;
                butSzczegoly.Text = "Szczegóły >";
            }
        }

        private void butprzerwij_Click(object sender, EventArgs e)
        {
            // Terminates the entire process with exit code -1, not just this dialog.
            Environment.Exit(-1);
        }

        private void butWyslij_Click(object sender, EventArgs e)
        {
            String opis = Application.ProductName + " " + Application.ProductVersion;
            // The body uses the current text of both boxes, so notes the user typed into the
            // editable details box are sent too; no attachments are passed.
            FunSys.EMailOtworzNowy("bledy@vendor.example", "Błąd programu " + opis, this.txtopis.Text + "\r\n" +  this.txtszczeg.Text, new string[0]);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.butOK = new System.Windows.Forms.Button();
            this.butSzczegoly = new System.Windows.Forms.Button();
            this.labopis = new System.Windows.Forms.Label();
            this.txtopis = new System.Windows.Forms.TextBox();
            this.labszczeg = new System.Windows.Forms.Label();
            this.txtszczeg = new System.Windows.Forms.TextBox();
            this.butWyslij = new System.Windows.Forms.Button();
            this.butprzerwij = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(397, 26);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 0;
            this.butOK.Text = "OK";
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butSzczegoly
            // 
            this.butSzczegoly.Location = new System.Drawing.Point(397, 78);
            this.butSzczegoly.Name = "butSzczegoly";
            this.butSzczegoly.Size = new System.Drawing.Size(75, 23);
            this.butSzczegoly.TabIndex = 1;
            this.butSzczegoly.Text = "Szczegóły >";
            this.butSzczegoly.UseVisualStyleBackColor = true;
            this.butSzczegoly.Click += new System.EventHandler(this.butSzczegoly_Click);
            // 
            // labopis
            // 
            this.labopis.AutoSize = true;
            this.labopis.Location = new System.Drawing.Point(18, 10);
            this.labopis.Name = "labopis";
            this.labopis.Size = new System.Drawing.Size(121, 13);
            this.labopis.TabIndex = 2;
            this.labopis.Text = "Wystąpił błąd programu";
            // 
            // txtopis
            // 
            this.txtopis.BackColor = System.Drawing.SystemColors.Window;
            this.txtopis.Location = new System.Drawing.Point(21, 26);
            this.txtopis.Multiline = true;
            this.txtopis.Name = "txtopis";
            this.txtopis.ReadOnly = true;
            this.txtopis.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtopis.Size = new System.Drawing.Size(360, 75);
            this.txtopis.TabIndex = 3;
            // 
            // labszczeg
            // 
            this.labszczeg.AutoSize = true;
            this.labszczeg.Location = new System.Drawing.Point(18, 124);
            this.labszczeg.Name = "labszczeg";
            this.labszczeg.Size = new System.Drawing.Size(324, 13);
            this.labszczeg.TabIndex = 4;
            this.labszczeg.Text = "Szczegóły błędu (dopisz okoliczności wystąpienia błędu i wyślij go)";
            // 
            // txtszczeg
            // 
            this.txtszczeg.Location = new System.Drawing.Point(21, 140);
            this.txtszczeg.Multiline = true;
            this.txtszczeg.Name = "txtszczeg";
            this.txtszczeg.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtszczeg.Size = new System.Drawing.Size(360, 109);
            this.txtszczeg.TabIndex = 5;
            // 
            // butWyslij
            // 
            this.butWyslij.Location = new System.Drawing.Point(397, 226);
            this.butWyslij.Name = "butWyslij";
            this.butWyslij.Size = new System.Drawing.Size(75, 23);
            this.butWyslij.TabIndex = 6;
            this.butWyslij.Text = "Wyślij";
            this.butWyslij.UseVisualStyleBackColor = true;
            this.butWyslij.Click += new System.EventHandler(this.butWyslij_Click);
            // 
            // butprzerwij
            // 
            this.butprzerwij.Location = new System.Drawing.Point(397, 138);
            this.butprzerwij.Name = "butprzerwij";
            this.butprzerwij.Size = new System.Drawing.Size(75, 23);
            this.butprzerwij.TabIndex = 7;
            this.butprzerwij.Text = "Przerwij";
            this.butprzerwij.UseVisualStyleBackColor = true;
            this.butprzerwij.Click += new System.EventHandler(this.butprzerwij_Click);
            // 
            // frmError
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(494, 271);
            this.Controls.Add(this.butprzerwij);
            this.Controls.Add(this.butWyslij);
            this.Controls.Add(this.txtszczeg);
            this.Controls.Add(this.labszczeg);
            this.Controls.Add(this.txtopis);
            this.Controls.Add(this.labopis);
            this.Controls.Add(this.butSzczegoly);
            this.Controls.Add(this.butOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmError";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Błąd programu";
            this.Load += new System.EventHandler(this.frmBlad_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
