/*
 * Lets the user change the record limit: SetValues loads the current limit, OK (or Enter) passes
 * the chosen value to FormSmartView.StaticVar.SetMaxRecords, and Cancel (or Esc) closes with no
 * change.
 */
using System;
using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.SmartView.Dialogs
{
    /// <summary>
    /// Opened from the record count in the status bar: changes how many records the list brings
    /// back (0 brings back all of them) and refreshes the form held in FormSmartView.StaticVar.
    /// </summary>
    public class MaxRecordsDialog : Form
    {
        private Label labelMaxRecords;
        private NumericUpDown numericMaxRecords;
        private Button buttonOk;
        private Button buttonCancel;

        public MaxRecordsDialog()
        {
            InitializeComponent();
        }

        public void SetValues(int maxRecords)
        {
            // NumericUpDown throws ArgumentOutOfRangeException for values outside its range, so
            // maxRecords must lie between 0 and int.MaxValue.
            numericMaxRecords.Value = maxRecords;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            FormSmartView.StaticVar.SetMaxRecords((int)numericMaxRecords.Value);
            Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.labelMaxRecords = new System.Windows.Forms.Label();
            this.numericMaxRecords = new System.Windows.Forms.NumericUpDown();
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxRecords)).BeginInit();
            this.SuspendLayout();
            // 
            // labelMaxRecords
            // 
            this.labelMaxRecords.AutoSize = true;
            this.labelMaxRecords.Location = new System.Drawing.Point(12, 14);
            this.labelMaxRecords.Name = "labelMaxRecords";
            this.labelMaxRecords.Text = "Maximum records (0 for all):";
            // 
            // numericMaxRecords
            // 
            this.numericMaxRecords.Location = new System.Drawing.Point(170, 12);
            this.numericMaxRecords.Maximum = int.MaxValue;
            this.numericMaxRecords.Name = "numericMaxRecords";
            this.numericMaxRecords.Size = new System.Drawing.Size(90, 20);
            this.numericMaxRecords.ThousandsSeparator = true;
            // 
            // buttonOk
            // 
            this.buttonOk.Location = new System.Drawing.Point(104, 42);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(185, 42);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // MaxRecordsDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(272, 77);
            this.Controls.Add(this.labelMaxRecords);
            this.Controls.Add(this.numericMaxRecords);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "MaxRecordsDialog";
            this.ShowInTaskbar = false;
            // The caller places the dialog above the status bar before showing it.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Records";
            ((System.ComponentModel.ISupportInitialize)(this.numericMaxRecords)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
