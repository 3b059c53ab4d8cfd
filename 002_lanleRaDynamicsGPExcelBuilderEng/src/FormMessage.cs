/*
 * A small fixed-size dialog telling the user that a framework version is needed for publishing. OK
 * just closes it, while clicking the linked part of the text opens an information page in the
 * default browser and then closes the dialog.
 */
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.ExcelBuilder.Engine
{
    public class FormMessage : Form
    {
        #region Private Variables

        private Button btnOk;
        private LinkLabel link;
        private IContainer components = null;

        #endregion

        public FormMessage()
        {
            InitializeComponent();
        }

        #region EventHandlers

        /// <summary>
        /// Closes the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the web page about the required .NET Framework and closes the form.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Marks the clicked link as visited before the page opens. The label has a single
            // link, covering the span of text set by LinkArea.
            link.Links[link.Links.IndexOf(e.Link)].Visited = true;
            Process.Start("http://go.microsoft.com/fwlink/?LinkId=115089");
            Close();
        }

        private void FormMessage_Load(object sender, System.EventArgs e)
        {
        }

        #endregion

        #region Private Methods

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, before the base form releases its
            // own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.btnOk = new Button();
            this.link = new LinkLabel();
            SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(168, 34);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 0;
            this.btnOk.Text = "OK";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // link
            // 
            this.link.AutoSize = true;
            this.link.LinkArea = new LinkArea(67, 4);
            this.link.Location = new System.Drawing.Point(13, 10);
            this.link.Name = "link";
            this.link.Size = new System.Drawing.Size(432, 17);
            this.link.TabIndex = 2;
            this.link.TabStop = true;
            this.link.Text = "Microsoft .NET Framework 3.0 is required to publish reports. Click here to learn more.";
            this.link.UseCompatibleTextRendering = true;
            this.link.LinkClicked += new LinkLabelLinkClickedEventHandler(this.link_LinkClicked);
            // 
            // FormMessage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 65);
            this.Controls.Add(this.link);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMessage";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Microsoft Dynamics GP";
            this.Load += new System.EventHandler(this.FormMessage_Load);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
    }
}
