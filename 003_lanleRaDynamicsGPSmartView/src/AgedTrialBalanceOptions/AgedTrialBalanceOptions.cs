/*
 * A UserControl that exposes an aging date picker and three check boxes as properties and forwards
 * their change events as its own. The properties read and write the controls directly, so the
 * host's values always match what is on screen. The fourth check box stays hidden until
 * DisplayExcludeUnpostedAppliedCredits is set. Setting it also changes PanelHeight and raises
 * PanelHeightChanged, so the host can resize the panel.
 */
using System;
using System.Windows.Forms;

namespace lanleRa.SmartView.AgedTrialBalanceOptions
{
    /// <summary>
    /// The options panel above the field lists for the aged trial balance lists: aging date, show
    /// details, exclude fully paid and, where the list offers it, exclude unposted applied credits.
    /// A change to any of them, by the user or in code, raises its event.
    /// </summary>
    public class AgedTrialBalanceOptions : UserControl
    {
        /// <summary>
        /// Each option takes a row of this height; PanelHeight is the rows shown plus a margin.
        /// </summary>
        private const int RowHeight = 24;
        private const int PanelMargin = 8;

        private Label labelAgingDate;
        private DateTimePicker dateAgingDate;
        private CheckBox checkShowDetails;
        private CheckBox checkExcludeFullyPaid;
        private CheckBox checkExcludeCredits;

        /// <summary>
        /// Starts false, matching the check box's Visible = false in InitializeComponent.
        /// </summary>
        private bool _displayExcludeUnpostedAppliedCredits;

        public event EventHandler AgingDateChanged;
        public event EventHandler ShowDetailsChanged;
        public event EventHandler ExclusionChanged;
        public event EventHandler PanelHeightChanged;

        public AgedTrialBalanceOptions()
        {
            InitializeComponent();
        }

        public DateTime AgingDate
        {
            // Only the date part is returned; any time of day held by the picker is dropped.
            get { return dateAgingDate.Value.Date; }
            // The designer writes DateTime(0), which lies before the picker's earliest date; it
            // stands for no date and shows today.
            set { dateAgingDate.Value = value < DateTimePicker.MinimumDateTime ? DateTime.Today : value; }
        }

        public bool ShowDetails
        {
            get { return checkShowDetails.Checked; }
            set { checkShowDetails.Checked = value; }
        }

        public bool ExcludeFullyPaid
        {
            get { return checkExcludeFullyPaid.Checked; }
            set { checkExcludeFullyPaid.Checked = value; }
        }

        public bool ExcludeUnpostedAppliedCredits
        {
            get { return checkExcludeCredits.Checked; }
            set { checkExcludeCredits.Checked = value; }
        }

        public bool DisplayExcludeUnpostedAppliedCredits
        {
            get { return _displayExcludeUnpostedAppliedCredits; }
            set
            {
                // Setting the same value again returns here, so PanelHeightChanged fires only on a
                // real change.
                if (value == _displayExcludeUnpostedAppliedCredits)
                {
                    return;
                }

                _displayExcludeUnpostedAppliedCredits = value;
                checkExcludeCredits.Visible = value;
                PanelHeightChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public int PanelHeight
        {
            // Three rows give 3 * 24 + 8 = 80; four rows give 4 * 24 + 8 = 104, the height the
            // designer gives the control.
            get { return (_displayExcludeUnpostedAppliedCredits ? 4 : 3) * RowHeight + PanelMargin; }
        }

        /// <summary>
        /// Each assignment raises its event only if the value actually changes, so one call can
        /// raise no events or several; the credits box is cleared even while it is hidden.
        /// </summary>
        public void SetDefaults()
        {
            AgingDate = DateTime.Today;
            ShowDetails = false;
            ExcludeFullyPaid = false;
            ExcludeUnpostedAppliedCredits = false;
        }

        private void dateAgingDate_ValueChanged(object sender, EventArgs e)
        {
            AgingDateChanged?.Invoke(this, EventArgs.Empty);
        }

        private void checkShowDetails_CheckedChanged(object sender, EventArgs e)
        {
            ShowDetailsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Both exclusion check boxes share this handler, so ExclusionChanged does not say which
        /// one changed.
        /// </summary>
        private void checkExclusion_CheckedChanged(object sender, EventArgs e)
        {
            ExclusionChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// The rows sit at y 3, 27, 51 and 75, 24 apart, which matches RowHeight.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelAgingDate = new System.Windows.Forms.Label();
            this.dateAgingDate = new System.Windows.Forms.DateTimePicker();
            this.checkShowDetails = new System.Windows.Forms.CheckBox();
            this.checkExcludeFullyPaid = new System.Windows.Forms.CheckBox();
            this.checkExcludeCredits = new System.Windows.Forms.CheckBox();
            this.SuspendLayout();
            // 
            // labelAgingDate
            // 
            this.labelAgingDate.AutoSize = true;
            this.labelAgingDate.Location = new System.Drawing.Point(3, 7);
            this.labelAgingDate.Name = "labelAgingDate";
            this.labelAgingDate.Text = "Aging date";
            // 
            // dateAgingDate
            // 
            this.dateAgingDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dateAgingDate.Location = new System.Drawing.Point(75, 3);
            this.dateAgingDate.Name = "dateAgingDate";
            this.dateAgingDate.Size = new System.Drawing.Size(110, 20);
            this.dateAgingDate.Value = System.DateTime.Today;
            this.dateAgingDate.ValueChanged += new System.EventHandler(this.dateAgingDate_ValueChanged);
            // 
            // checkShowDetails
            // 
            this.checkShowDetails.AutoSize = true;
            this.checkShowDetails.Location = new System.Drawing.Point(3, 27);
            this.checkShowDetails.Name = "checkShowDetails";
            this.checkShowDetails.Text = "Show details";
            this.checkShowDetails.CheckedChanged += new System.EventHandler(this.checkShowDetails_CheckedChanged);
            // 
            // checkExcludeFullyPaid
            // 
            this.checkExcludeFullyPaid.AutoSize = true;
            this.checkExcludeFullyPaid.Location = new System.Drawing.Point(3, 51);
            this.checkExcludeFullyPaid.Name = "checkExcludeFullyPaid";
            this.checkExcludeFullyPaid.Text = "Exclude fully paid documents";
            this.checkExcludeFullyPaid.CheckedChanged += new System.EventHandler(this.checkExclusion_CheckedChanged);
            // 
            // checkExcludeCredits
            // 
            this.checkExcludeCredits.AutoSize = true;
            this.checkExcludeCredits.Location = new System.Drawing.Point(3, 75);
            this.checkExcludeCredits.Name = "checkExcludeCredits";
            this.checkExcludeCredits.Text = "Exclude unposted applied credits";
            this.checkExcludeCredits.Visible = false;
            this.checkExcludeCredits.CheckedChanged += new System.EventHandler(this.checkExclusion_CheckedChanged);
            // 
            // AgedTrialBalanceOptions
            // 
            this.Controls.Add(this.labelAgingDate);
            this.Controls.Add(this.dateAgingDate);
            this.Controls.Add(this.checkShowDetails);
            this.Controls.Add(this.checkExcludeFullyPaid);
            this.Controls.Add(this.checkExcludeCredits);
            this.Name = "AgedTrialBalanceOptions";
            this.Size = new System.Drawing.Size(193, 104);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
