/*
 * Creates or rewrites one favorite of a list, along with the settings stored with it. The caller
 * sets SmartListId and FavoriteNumber, loads the user and company trees through DisplayUsers and
 * DisplayCompanies, and fills the text and check boxes. The All users and All companies boxes
 * disable their tree and reload it when cleared. Save checks the name, drops an edited favorite's
 * old settings and writes the favorite through the host form's data object. It then saves the
 * columns, groups, statuses, users, companies, aged trial balance options and reminder, and
 * finally refreshes and selects the favorite on the host form. Any exception is shown and leaves
 * the dialog open.
 */
using System;
using System.Globalization;
using System.Windows.Forms;
using lanleRa.Dynamics.GP.SmartView.Classes;
using lanleRa.Dynamics.GP.SmartView.Helpers;

namespace lanleRa.Dynamics.GP.SmartView.Dialogs
{
    /// <summary>
    /// Adds a favorite (FavoriteNumber 0) or saves an edited one for SmartListId: its name and
    /// description, who may see it (all users, or the roles and users ticked) and where (all
    /// companies, or the companies ticked), with the view of the form held in
    /// FormSmartView.StaticVar as it stands: filter, columns, groups, statuses, record limit and
    /// aged trial balance options. The caller fills the fields after showing the dialog.
    /// </summary>
    public class AddFavoriteDialog : Form
    {
        /// <summary>
        /// The optional reminder counts the favorite's records (type 1) and fires when there are
        /// more than the amount given (comparison 1); it names no column (0).
        /// </summary>
        private const short ReminderNumber = 1;
        private const short ReminderRecordCount = 1;
        private const short ComparisonGreaterThan = 1;

        /// <summary>
        /// The company and user passed in are the ones DisplayCompanies and DisplayUsers build
        /// their trees for.
        /// </summary>
        private readonly short _companyNumber;
        private readonly string _userId;

        private Label labelName;
        public TextBox txtFavoriteName;
        private Label labelDescription;
        public TextBox txtDescription;
        public CheckBox allUsersCheckBox;
        private TreeView treeUsers;
        public CheckBox allCompaniesCheckBox;
        private TreeView treeCompanies;
        private CheckBox reminderCheckBox;
        private NumericUpDown numericReminder;
        private Button buttonSave;
        private Button buttonCancel;

        public AddFavoriteDialog(short companyNumber, string userId)
        {
            _companyNumber = companyNumber;
            _userId = userId;
            InitializeComponent();
        }

        public string SmartListId { get; set; }

        /// <summary>
        /// 0 stands for a new favorite; any other value is the number of the favorite being edited.
        /// </summary>
        public int FavoriteNumber { get; set; }

        public void DisplayUsers()
        {
            FavoriteHelper.DisplayUsersForFavorite(FavoriteNumber, treeUsers, _userId);
        }

        public void DisplayCompanies()
        {
            FavoriteHelper.DisplayCompaniesForFavorite(SmartListId, FavoriteNumber, treeCompanies, _companyNumber);
        }

        /// <summary>
        /// A favorite for all users needs no user list; otherwise the list is loaded afresh.
        /// </summary>
        public void ChangeAllUsers(bool allUsers)
        {
            treeUsers.Enabled = !allUsers;
            if (!allUsers)
            {
                DisplayUsers();
            }
        }

        public void ChangeAllCompanies(bool allCompanies)
        {
            // Works as for users: all companies disables the tree, and clearing the box loads it
            // again.
            treeCompanies.Enabled = !allCompanies;
            if (!allCompanies)
            {
                DisplayCompanies();
            }
        }

        #region Save
        private void buttonSave_Click(object sender, EventArgs e)
        {
            // A blank or whitespace-only name is refused; a valid name is trimmed before it is
            // saved.
            if (string.IsNullOrWhiteSpace(txtFavoriteName.Text))
            {
                MessageBox.Show("A favorite name is required");
                return;
            }

            try
            {
                var form = FormSmartView.StaticVar;
                var dataObject = form.DataObject;

                // An edited favorite keeps its record; its settings are removed here and saved
                // again below.
                if (FavoriteNumber != 0)
                {
                    FavoriteHelper.RemoveFavoriteSettings(FavoriteNumber);
                }

                // The number passed is 0 for a new favorite or the edited favorite's number. The
                // grid's active filter string is stored as the favorite's filter, and MaxRecords
                // as its record limit.
                var favoriteNumber = dataObject.SaveFavorite(FavoriteNumber, txtFavoriteName.Text.Trim(), SmartListId, string.Empty,
                    form.gridView1.ActiveFilterString, txtDescription.Text, GetFavoriteType(), allUsersCheckBox.Checked,
                    allCompaniesCheckBox.Checked, form.MaxRecords);
                // SaveFavorite has shown the error and returns 0 when the save failed.
                if (favoriteNumber == 0)
                {
                    return;
                }

                // Columns are always saved; detail columns are saved only for an aged trial
                // balance list whose details are shown.
                dataObject.SaveFavoriteColumns(favoriteNumber);
                if (AgedTrialBalanceHelper.IsAgedTrialBalance(SmartListId) && dataObject.TrialBalanceOptions.DisplayDetails)
                {
                    dataObject.SaveDetailFavoriteColumns(favoriteNumber);
                }

                // Groups are saved in grouping order by the column's position in the grid, which
                // is how DataAccess.LoadGroups reads them back.
                for (var i = 0; i < form.gridView1.GroupCount; i++)
                {
                    // For example, a grid grouped first by the column at position 5 and then by
                    // the one at position 2 saves groups (1, 5) and (2, 2).
                    FavoriteHelper.SaveGroup(favoriteNumber, (short)(i + 1), (short)form.gridView1.GroupedColumns[i].AbsoluteIndex, 0);
                }

                // Status node i is saved as status i, the position DisplaySmartList reads.
                FavoriteHelper.ClearStatuses(favoriteNumber);
                // Statuses are cleared first so unticked ones do not survive an edit; a node in
                // the Indeterminate state is not saved.
                for (short i = 0; i < form.treeStatus.Nodes.Count; i++)
                {
                    if (form.treeStatus.Nodes[i].CheckState == CheckState.Checked)
                    {
                        FavoriteHelper.SaveStatus(favoriteNumber, i);
                    }
                }

                // Both methods return at once when the matching All box is ticked, so no user or
                // company rows are written.
                SaveUsers(favoriteNumber);
                SaveCompanies(favoriteNumber);

                AgedTrialBalanceHelper.SaveAgedTrialBalanceOptions(favoriteNumber, SmartListId, dataObject.TrialBalanceOptions);

                // The threshold is the spinner's value, from 0 up to int.MaxValue; without the
                // tick no reminder is saved.
                if (reminderCheckBox.Checked)
                {
                    ReminderHelper.SaveReminder(favoriteNumber, ReminderNumber, txtFavoriteName.Text.Trim(), ReminderRecordCount, ComparisonGreaterThan, numericReminder.Value, 0);
                }

                // Close runs only after every step has succeeded, so a failure keeps the dialog
                // and its entries.
                form.RefreshFavorites(SmartListId);
                form.FindFavorite(SmartListId, favoriteNumber);
                Close();
            }
            catch (Exception ex)
            {
                ErrorHelper.DisplayError(ex);
            }
        }

        /// <summary>
        /// Each ticked role or user is saved under the Tag of its group node (Constants
        /// SecurityTypeRole, SecurityTypeUser or SecurityTypeSmartViewUser).
        /// </summary>
        private void SaveUsers(int favoriteNumber)
        {
            if (allUsersCheckBox.Checked)
            {
                return;
            }

            foreach (TreeNode groupNode in treeUsers.Nodes)
            {
                foreach (TreeNode node in groupNode.Nodes)
                {
                    if (node.Checked)
                    {
                        // The group node's Tag is converted to a short with the invariant culture.
                        // A tag that does not convert throws, and the save handler's catch shows
                        // the error.
                        FavoriteHelper.SaveUser(favoriteNumber, Convert.ToInt16(groupNode.Tag, CultureInfo.InvariantCulture), node.Tag.ToString());
                    }
                }
            }
        }

        private void SaveCompanies(int favoriteNumber)
        {
            if (allCompaniesCheckBox.Checked)
            {
                return;
            }

            foreach (TreeNode node in treeCompanies.Nodes)
            {
                if (node.Checked)
                {
                    // Each company node's Tag holds its company number.
                    FavoriteHelper.SaveCompany(favoriteNumber, Convert.ToInt16(node.Tag, CultureInfo.InvariantCulture));
                }
            }
        }

        /// <summary>
        /// The favorite type is the list's number, as the host's go-to setup keys a list by its
        /// favorite type; an Extender list has none.
        /// </summary>
        private short GetFavoriteType()
        {
            string name;
            // The name returned through out is used only for a builder list.
            switch (SmartListHelper.GetSmartListType(SmartListId, out name))
            {
                case Enums.SmartListType.Dynamics:
                    // For example, ".8454145" is 258 * 32768 + 1, so the favorite type is 1.
                    return new SmartListResource(SmartListId).Number;
                case Enums.SmartListType.SmartListBuilder:
                    return SmartListHelper.GetSmartListBuilderSmartListNumber(name);
                default:
                    return 0;
            }
        }
        #endregion

        private void allUsersCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ChangeAllUsers(allUsersCheckBox.Checked);
        }

        private void allCompaniesCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ChangeAllCompanies(allCompaniesCheckBox.Checked);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void InitializeComponent()
        {
            this.labelName = new System.Windows.Forms.Label();
            this.txtFavoriteName = new System.Windows.Forms.TextBox();
            this.labelDescription = new System.Windows.Forms.Label();
            this.txtDescription = new System.Windows.Forms.TextBox();
            this.allUsersCheckBox = new System.Windows.Forms.CheckBox();
            this.treeUsers = new System.Windows.Forms.TreeView();
            this.allCompaniesCheckBox = new System.Windows.Forms.CheckBox();
            this.treeCompanies = new System.Windows.Forms.TreeView();
            this.reminderCheckBox = new System.Windows.Forms.CheckBox();
            this.numericReminder = new System.Windows.Forms.NumericUpDown();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericReminder)).BeginInit();
            this.SuspendLayout();
            // 
            // labelName
            // 
            this.labelName.AutoSize = true;
            this.labelName.Location = new System.Drawing.Point(12, 15);
            this.labelName.Name = "labelName";
            this.labelName.Text = "Name";
            // 
            // txtFavoriteName
            // 
            this.txtFavoriteName.Location = new System.Drawing.Point(100, 12);
            this.txtFavoriteName.Name = "txtFavoriteName";
            this.txtFavoriteName.Size = new System.Drawing.Size(300, 20);
            // 
            // labelDescription
            // 
            this.labelDescription.AutoSize = true;
            this.labelDescription.Location = new System.Drawing.Point(12, 41);
            this.labelDescription.Name = "labelDescription";
            this.labelDescription.Text = "Description";
            // 
            // txtDescription
            // 
            this.txtDescription.Location = new System.Drawing.Point(100, 38);
            this.txtDescription.Multiline = true;
            this.txtDescription.Name = "txtDescription";
            this.txtDescription.Size = new System.Drawing.Size(300, 50);
            // 
            // allUsersCheckBox
            // 
            this.allUsersCheckBox.AutoSize = true;
            this.allUsersCheckBox.Location = new System.Drawing.Point(12, 96);
            this.allUsersCheckBox.Name = "allUsersCheckBox";
            this.allUsersCheckBox.Text = "All users";
            this.allUsersCheckBox.CheckedChanged += new System.EventHandler(this.allUsersCheckBox_CheckedChanged);
            // 
            // treeUsers
            // 
            this.treeUsers.CheckBoxes = true;
            this.treeUsers.Location = new System.Drawing.Point(12, 119);
            this.treeUsers.Name = "treeUsers";
            this.treeUsers.Size = new System.Drawing.Size(190, 160);
            // 
            // allCompaniesCheckBox
            // 
            this.allCompaniesCheckBox.AutoSize = true;
            this.allCompaniesCheckBox.Location = new System.Drawing.Point(210, 96);
            this.allCompaniesCheckBox.Name = "allCompaniesCheckBox";
            this.allCompaniesCheckBox.Text = "All companies";
            this.allCompaniesCheckBox.CheckedChanged += new System.EventHandler(this.allCompaniesCheckBox_CheckedChanged);
            // 
            // treeCompanies
            // 
            this.treeCompanies.CheckBoxes = true;
            this.treeCompanies.Location = new System.Drawing.Point(210, 119);
            this.treeCompanies.Name = "treeCompanies";
            this.treeCompanies.Size = new System.Drawing.Size(190, 160);
            // 
            // reminderCheckBox
            // 
            this.reminderCheckBox.AutoSize = true;
            this.reminderCheckBox.Location = new System.Drawing.Point(12, 289);
            this.reminderCheckBox.Name = "reminderCheckBox";
            this.reminderCheckBox.Text = "Remind me when the records number more than";
            // 
            // numericReminder
            // 
            this.numericReminder.Location = new System.Drawing.Point(310, 287);
            this.numericReminder.Maximum = int.MaxValue;
            this.numericReminder.Name = "numericReminder";
            this.numericReminder.Size = new System.Drawing.Size(90, 20);
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(244, 320);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(75, 23);
            this.buttonSave.Text = "Save";
            this.buttonSave.Click += new System.EventHandler(this.buttonSave_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.Location = new System.Drawing.Point(325, 320);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 23);
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // AddFavoriteDialog
            // 
            this.AcceptButton = this.buttonSave;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(412, 355);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.txtFavoriteName);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.txtDescription);
            this.Controls.Add(this.allUsersCheckBox);
            this.Controls.Add(this.treeUsers);
            this.Controls.Add(this.allCompaniesCheckBox);
            this.Controls.Add(this.treeCompanies);
            this.Controls.Add(this.reminderCheckBox);
            this.Controls.Add(this.numericReminder);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AddFavoriteDialog";
            this.Text = "Favorite";
            ((System.ComponentModel.ISupportInitialize)(this.numericReminder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
