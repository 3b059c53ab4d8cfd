using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.SmartView.Dialogs
{
    /// <summary>
    /// Shows an error in full (source, message and stack trace) while the SmartView debug global
    /// is on; otherwise errors go to a plain message box.
    /// </summary>
    public class ErrorDialog : Form
    {
        private TextBox txtError;

        public ErrorDialog()
        {
            InitializeComponent();
        }

        public void DisplayError(string source, string message, string stackTrace)
        {
            txtError.Text = string.Format("Source: {0}\r\nMessage: {1}\r\n\r\n{2}", source, message, stackTrace);
        }

        private void InitializeComponent()
        {
            this.txtError = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // txtError
            // 
            this.txtError.Dock = System.Windows.Forms.DockStyle.Fill;
            this.txtError.Multiline = true;
            this.txtError.Name = "txtError";
            this.txtError.ReadOnly = true;
            this.txtError.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtError.WordWrap = false;
            // 
            // ErrorDialog
            // 
            this.ClientSize = new System.Drawing.Size(600, 300);
            this.Controls.Add(this.txtError);
            this.Name = "ErrorDialog";
            this.Text = "SmartView Error";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
