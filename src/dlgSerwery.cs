/*
 * Lists the SQL Server instances that SmoApplication.EnumAvailableSqlServers finds and lets the
 * user pick one. On load, Tag is set to "". OK or a double-click stores the selected text in Tag
 * and ends the dialog with DialogResult.OK. Anuluj cancels and leaves Tag empty.
 */
using System;
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.SqlServer.Management.Smo; 
using System.Data;
using System.Threading; // synchronizacja wątków


namespace Ixvanix
{
    public class dlgSerwery : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;

        private System.Windows.Forms.ListBox lstServers;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button butOK;
        private System.Windows.Forms.Button butAnuluj;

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
            this.lstServers = new System.Windows.Forms.ListBox();
            this.label1 = new System.Windows.Forms.Label();
            this.butOK = new System.Windows.Forms.Button();
            this.butAnuluj = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lstServers
            // 
            this.lstServers.FormattingEnabled = true;
            this.lstServers.Location = new System.Drawing.Point(12, 24);
            this.lstServers.Name = "lstServers";
            this.lstServers.Size = new System.Drawing.Size(230, 160);
            this.lstServers.TabIndex = 0;
            this.lstServers.DoubleClick += new System.EventHandler(this.lstServers_DoubleClick);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 8);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(157, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "Nazwy instancji MS SQL Server";
            // 
            // butOK
            // 
            this.butOK.Location = new System.Drawing.Point(86, 200);
            this.butOK.Name = "butOK";
            this.butOK.Size = new System.Drawing.Size(75, 23);
            this.butOK.TabIndex = 3;
            this.butOK.Text = "OK";
            this.butOK.UseVisualStyleBackColor = true;
            this.butOK.Click += new System.EventHandler(this.butOK_Click);
            // 
            // butAnuluj
            // 
            this.butAnuluj.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.butAnuluj.Location = new System.Drawing.Point(167, 200);
            this.butAnuluj.Name = "butAnuluj";
            this.butAnuluj.Size = new System.Drawing.Size(75, 23);
            this.butAnuluj.TabIndex = 4;
            this.butAnuluj.Text = "Anuluj";
            this.butAnuluj.UseVisualStyleBackColor = true;
            // 
            // dlgSerwery
            // 
            this.AcceptButton = this.butOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.butAnuluj;
            this.ClientSize = new System.Drawing.Size(259, 237);
            this.Controls.Add(this.butAnuluj);
            this.Controls.Add(this.butOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lstServers);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "dlgSerwery";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Instancje SQL Servers";
            this.Load += new System.EventHandler(this.dlgBazaSerwery_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public dlgSerwery()
        {
            this.InitializeComponent();
        }

        private void dlgBazaSerwery_Load(object sender, EventArgs e)
        {
            Left += 100;
            Top -= 100;
            DataTable lista_serwerow = SmoApplication.EnumAvailableSqlServers();
            lstServers.ValueMember = "Name";
            lstServers.DataSource = lista_serwerow;
            Cursor.Current = Cursors.Default;
            Tag = "";
            // With no instances found, OK is disabled, and the double-click handler checks the
            // item count too.
            if (lstServers.Items.Count == 0)
            {
                butOK.Enabled = false;
            }
        }

        private void butOK_Click(object sender, EventArgs e)
        {
            // Tag receives the list's displayed text for the current selection.
            Tag = lstServers.Text;
            DialogResult = DialogResult.OK;
        }

        private void lstServers_DoubleClick(object sender, EventArgs e)
        {
            if (lstServers.Items.Count > 0)
            {
                butOK_Click(sender, e);
            }
        }
    }
}
