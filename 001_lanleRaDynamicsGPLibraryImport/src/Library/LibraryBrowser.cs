/*
 * Lets the user pick definition files offered by a web service and import them into the builder
 * through ImportHelper, or import one XML file from disk. The constructor fills the product and
 * series lists through GpHelper and then loads the file list. Changing either list reloads the
 * file list through the same handler. Each list request and each file download is a plain HTTP GET
 * on Settings.Default.LibraryUrl plus a relative path, and the list reply is JSON read into
 * Response. Both import paths put their ImportHelper calls between StartImport and EndImport.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Runtime.Serialization.Json;
using System.Text;
using System.Windows.Forms;
using lanleRa.Dynamics.GP.LibraryImport.Classes;
using lanleRa.Dynamics.GP.LibraryImport.Properties;

namespace lanleRa.Dynamics.GP.LibraryImport.Library
{
    /// <summary>
    /// Lists the library's definition files for the chosen product and series and imports the
    /// checked ones into the builder; it also imports a definition file from disk.
    /// </summary>
    public class LibraryBrowser : Form
    {
        /// <summary>
        /// The reply's own status field is compared with this, not the HTTP status; any other value
        /// puts status_message in the status label.
        /// </summary>
        private const int StatusOk = 200;
        private Label lblProduct;
        private ComboBox cboProduct;
        private Label lblSeries;
        private ComboBox cboSeries;
        private ListView lvFiles;
        private ColumnHeader colName;
        private ColumnHeader colDescription;
        private Label lblStatus;
        private Button btnImportFile;
        private Button btnImport;
        private Button btnClose;

        public LibraryBrowser()
        {
            InitializeComponent();
            // Nothing is selected yet, so the first LoadFiles formats both ids from null, which
            // string.Format writes as empty text.
            cboProduct.Items.AddRange(GpHelper.GetProductList().ToArray());
            cboSeries.Items.AddRange(GpHelper.GetSeriesList().ToArray());
            LoadFiles();
        }

        /// <summary>
        /// Asks the web service for the files of the chosen product and series (none chosen lists
        /// all); a failed reply shows its message and leaves the list empty.
        /// </summary>
        private void LoadFiles()
        {
            var product = cboProduct.SelectedItem as GpProduct;
            var series = cboSeries.SelectedItem as GpSeries;

            lvFiles.Items.Clear();
            try
            {
                // For product 0 and series 3 the path is "list?product=0&series=3"; with nothing
                // selected it is "list?product=&series=".
                var response = GetResponse(string.Format("list?product={0}&series={1}", product?.ProductId, series?.Number));

                if (response.status != StatusOk)
                {
                    lblStatus.Text = response.status_message;
                    return;
                }
                foreach (var file in response.data)
                {
                    // The file object is kept in Tag so the import can read its name and id back
                    // from the checked items.
                    lvFiles.Items.Add(new ListViewItem(new[] { file.name, file.description }) { Tag = file });
                }
                lblStatus.Text = string.Format("{0} file(s) in the library.", response.data.Count);
            }
            catch (WebException ex)
            {
                // Only WebException is caught here; its message replaces the status text.
                lblStatus.Text = ex.Message;
            }
        }

        private static Response GetResponse(string path)
        {
            // The path is appended with no separator, so LibraryUrl has to end in "/", as its
            // default does.
            using (var client = new WebClient())
            using (var stream = new MemoryStream(client.DownloadData(Settings.Default.LibraryUrl + path)))
            {
                return (Response)new DataContractJsonSerializer(typeof(Response)).ReadObject(stream);
            }
        }

        private static string GetFileXml(WebFile file)
        {
            using (var client = new WebClient { Encoding = Encoding.UTF8 })
            {
                // The id is escaped so that characters such as "&" or spaces stay part of the id
                // value.
                return client.DownloadString(Settings.Default.LibraryUrl + "file?id=" + Uri.EscapeDataString(file.id));
            }
        }

        /// <summary>
        /// Both the product list and the series list raise this handler.
        /// </summary>
        private void cboFilter_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadFiles();
        }

        /// <summary>
        /// Fetches every checked file first, so a failed download imports nothing, then imports
        /// them in one run.
        /// </summary>
        private void btnImport_Click(object sender, EventArgs e)
        {
            var files = lvFiles.CheckedItems.Cast<ListViewItem>().Select(item => (WebFile)item.Tag).ToList();
            var xmlFiles = new List<string>();

            if (files.Count == 0)
            {
                lblStatus.Text = "Check the files to import.";
                return;
            }

            // The wait window opens before the downloads, and the finally block closes it whether
            // they succeed or throw.
            Progress.ShowProgress("Importing...");
            try
            {
                foreach (var file in files)
                {
                    // The wait window names each file while that file downloads.
                    Progress.SetMessage(file.name);
                    xmlFiles.Add(GetFileXml(file));
                }

                ImportHelper.StartImport();
                xmlFiles.ForEach(ImportHelper.ImportXml);
                ImportHelper.EndImport();
                lblStatus.Text = string.Format("{0} file(s) imported.", files.Count);
            }
            catch (WebException ex)
            {
                lblStatus.Text = ex.Message;
            }
            finally
            {
                Progress.CloseForm();
            }
        }

        private void btnImportFile_Click(object sender, EventArgs e)
        {
            using (var dialog = new OpenFileDialog { Filter = "XML files (*.xml)|*.xml|All files (*.*)|*.*" })
            {
                // Cancelling the dialog returns before StartImport, so no import run is opened.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;

                ImportHelper.StartImport();
                ImportHelper.ImportFile(dialog.FileName);
                ImportHelper.EndImport();
                lblStatus.Text = string.Format("{0} imported.", Path.GetFileName(dialog.FileName));
            }
        }

        /// <summary>
        /// btnClose is also the form's CancelButton, so Escape closes the form the same way.
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            lblProduct = new Label();
            cboProduct = new ComboBox();
            lblSeries = new Label();
            cboSeries = new ComboBox();
            lvFiles = new ListView();
            colName = new ColumnHeader();
            colDescription = new ColumnHeader();
            lblStatus = new Label();
            btnImportFile = new Button();
            btnImport = new Button();
            btnClose = new Button();
            SuspendLayout();
            lblProduct.AutoSize = true;
            lblProduct.Location = new Point(12, 15);
            lblProduct.Name = "lblProduct";
            lblProduct.Text = "Product:";
            cboProduct.DropDownStyle = ComboBoxStyle.DropDownList;
            cboProduct.Location = new Point(70, 12);
            cboProduct.Name = "cboProduct";
            cboProduct.Size = new Size(180, 21);
            cboProduct.TabIndex = 0;
            cboProduct.SelectedIndexChanged += new EventHandler(cboFilter_SelectedIndexChanged);
            lblSeries.AutoSize = true;
            lblSeries.Location = new Point(270, 15);
            lblSeries.Name = "lblSeries";
            lblSeries.Text = "Series:";
            cboSeries.DropDownStyle = ComboBoxStyle.DropDownList;
            cboSeries.Location = new Point(320, 12);
            cboSeries.Name = "cboSeries";
            cboSeries.Size = new Size(180, 21);
            cboSeries.TabIndex = 1;
            cboSeries.SelectedIndexChanged += new EventHandler(cboFilter_SelectedIndexChanged);
            colName.Text = "Name";
            colName.Width = 160;
            colDescription.Text = "Description";
            colDescription.Width = 300;
            lvFiles.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lvFiles.CheckBoxes = true;
            lvFiles.Columns.AddRange(new[] { colName, colDescription });
            lvFiles.FullRowSelect = true;
            lvFiles.Location = new Point(12, 45);
            lvFiles.Name = "lvFiles";
            lvFiles.Size = new Size(488, 230);
            lvFiles.TabIndex = 2;
            lvFiles.View = View.Details;
            lblStatus.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            lblStatus.Location = new Point(12, 283);
            lblStatus.Name = "lblStatus";
            lblStatus.Size = new Size(488, 20);
            btnImportFile.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnImportFile.Location = new Point(12, 310);
            btnImportFile.Name = "btnImportFile";
            btnImportFile.Size = new Size(100, 25);
            btnImportFile.TabIndex = 5;
            btnImportFile.Text = "Import File...";
            btnImportFile.Click += new EventHandler(btnImportFile_Click);
            btnImport.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnImport.Location = new Point(320, 310);
            btnImport.Name = "btnImport";
            btnImport.Size = new Size(85, 25);
            btnImport.TabIndex = 3;
            btnImport.Text = "Import";
            btnImport.Click += new EventHandler(btnImport_Click);
            btnClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnClose.Location = new Point(415, 310);
            btnClose.Name = "btnClose";
            btnClose.Size = new Size(85, 25);
            btnClose.TabIndex = 4;
            btnClose.Text = "Close";
            btnClose.Click += new EventHandler(btnClose_Click);
            CancelButton = btnClose;
            ClientSize = new Size(512, 345);
            Controls.Add(lblProduct);
            Controls.Add(cboProduct);
            Controls.Add(lblSeries);
            Controls.Add(cboSeries);
            Controls.Add(lvFiles);
            Controls.Add(lblStatus);
            Controls.Add(btnImportFile);
            Controls.Add(btnImport);
            Controls.Add(btnClose);
            Name = "LibraryBrowser";
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Library Import";
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
