/*
 * A fixed-size dialog that shows the add-in's name with this assembly's version. txtDictVersion is
 * public, read-only and borderless so the caller can fill it, and OK closes the dialog with result
 * OK.
 */
using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.SmartView.Dialogs
{
    /// <summary>
    /// Help, About SmartView: the add-in's name and version; the caller writes the dictionary
    /// version into txtDictVersion once the dialog is shown.
    /// </summary>
    public class AboutDialog : Form
    {
        private Label labelProduct;
        public TextBox txtDictVersion;
        private Button buttonOk;

        public AboutDialog()
        {
            InitializeComponent();
            labelProduct.Text = string.Format("SmartView {0}", typeof(AboutDialog).Assembly.GetName().Version);
        }

        private void InitializeComponent()
        {
            this.labelProduct = new System.Windows.Forms.Label();
            this.txtDictVersion = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelProduct
            // 
            this.labelProduct.Location = new System.Drawing.Point(12, 12);
            this.labelProduct.Name = "labelProduct";
            this.labelProduct.Size = new System.Drawing.Size(276, 20);
            // 
            // txtDictVersion
            // 
            this.txtDictVersion.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtDictVersion.Location = new System.Drawing.Point(12, 38);
            this.txtDictVersion.Name = "txtDictVersion";
            this.txtDictVersion.ReadOnly = true;
            this.txtDictVersion.Size = new System.Drawing.Size(276, 20);
            // 
            // buttonOk
            // 
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Location = new System.Drawing.Point(213, 68);
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.Size = new System.Drawing.Size(75, 23);
            this.buttonOk.Text = "OK";
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // AboutDialog
            // 
            this.AcceptButton = this.buttonOk;
            this.ClientSize = new System.Drawing.Size(300, 103);
            this.Controls.Add(this.labelProduct);
            this.Controls.Add(this.txtDictVersion);
            this.Controls.Add(this.buttonOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDialog";
            this.Text = "About SmartView";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void buttonOk_Click(object sender, System.EventArgs e)
        {
            Close();
        }
    }
}
