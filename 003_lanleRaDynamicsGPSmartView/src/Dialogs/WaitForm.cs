/*
 * A borderless form, kept off the taskbar, that shows a centered loading message; all of its setup
 * happens in InitializeComponent.
 */
using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.SmartView.Dialogs
{
    /// <summary>
    /// The wait form that the form's SplashScreenManager is given (by type) to show while a list
    /// loads.
    /// </summary>
    public class WaitForm : Form
    {
        private Label labelWait;

        public WaitForm()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.labelWait = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // labelWait
            // 
            this.labelWait.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelWait.Name = "labelWait";
            this.labelWait.Text = "Please wait, loading...";
            this.labelWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // WaitForm
            // 
            this.ClientSize = new System.Drawing.Size(240, 60);
            this.Controls.Add(this.labelWait);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "WaitForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }
    }
}
