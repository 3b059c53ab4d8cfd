using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.SmartView.Dialogs
{
    /// <summary>
    /// Shows the SQL that SmartView builds for a list (Options, Display SQL, in debug mode). The
    /// caller fills textBox1 once the dialog is shown.
    /// </summary>
    public class DisplaySqlDialog : Form
    {
        public TextBox textBox1;

        public DisplaySqlDialog()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.WordWrap = false;
            // 
            // DisplaySqlDialog
            // 
            this.ClientSize = new System.Drawing.Size(700, 400);
            this.Controls.Add(this.textBox1);
            this.Name = "DisplaySqlDialog";
            this.Text = "SQL Script";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
