/*
 * Shows a borderless, topmost "please wait" form on its own background STA thread, which runs its
 * own message loop. ShowProgress, SetMessage and CloseForm act on one shared static instance. A
 * timer fades the form in after it starts. CloseForm makes the timer fade it out, and the form
 * closes itself once it is fully transparent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace lanleRa.Dynamics.GP.LibraryImport
{
    public class Progress : Form
    {
        private const int MaxMessageChars = 30;
        private static Progress _progress;
        private static Thread _thread;
        private static string _message;
        private const double FadeDecrement = 0.08;
        private const int TimerInterval = 50;
        private TableLayoutPanel tableLayoutPanel1;
        private Label lblPleaseWait;
        private Label lblMessage;
        private PictureBox pictureBox1;
        private double _fadeIncrement = 0.05;
        private System.Windows.Forms.Timer UpdateTimer;
        private IContainer components = null;


        public Progress()
        {
            InitializeComponent();
            Opacity = 0;
            UpdateTimer.Interval = TimerInterval;
            UpdateTimer.Start();
            lblMessage.Text = _message;
        }

        public static void ShowProgress(string message = "")
        {
            // Only one form at a time: a call made while one is showing is ignored.
            if (_progress != null)
                return;
            // A 35-character message becomes its first 30 characters plus "...", so 33 characters
            // in all.
            _message = message.Length > MaxMessageChars
                ? $"{message.Substring(0, MaxMessageChars)}..."
                : message;

            _thread = new Thread(ShowForm) {IsBackground = true};
            _thread.SetApartmentState(ApartmentState.STA);
            _thread.Start();

            // Blocks until the new thread has created the form and its handle, so that a
            // SetMessage call made right after this can Invoke onto it.
            while (_progress == null || !_progress.IsHandleCreated)
                Thread.Sleep(TimerInterval);
        }

        public static void SetMessage(string message)
        {
            if (_progress == null)
                return;
            // The label is written on the form's own thread, which runs its message loop.
            _progress.Invoke((MethodInvoker)(() =>
            {
                _progress.lblMessage.Text = message.Length > MaxMessageChars
                    ? $"{message.Substring(0, MaxMessageChars)}..."
                    : message;
                _progress.Refresh();
            }));
        }

        public static void CloseForm()
        {
            // The form is not closed here. Flipping the step to -0.08 lets the timer fade it out
            // from full opacity in about 13 ticks of 50 ms, and then the timer calls Close on the
            // form's own thread.
            if (_progress != null && !_progress.IsDisposed)
                _progress._fadeIncrement = -FadeDecrement;
            _thread = null;
            // The statics are cleared at once, so a later ShowProgress can start a new form while
            // the old one is still fading.
            _progress = null;
        }


        private static void ShowForm()
        {
            // Assigning _progress here is what the polling loop in ShowProgress waits for;
            // Application.Run then blocks this thread until the form closes.
            _progress = new Progress();
            Application.Run(_progress);
        }

        public static Progress GetProgress()
        {
            return _progress;
        }

        private void UpdateTimer_Tick(object sender, EventArgs e)
        {
            // While the step is positive, each tick fades the form in; at 0.05 per 50 ms tick it
            // reaches full opacity after about 20 ticks, roughly one second.
            if (_fadeIncrement > 0)
            {
                if (Opacity < 1) Opacity += _fadeIncrement;
            }
            else
            {
                if (Opacity > 0)
                {
                    Opacity += _fadeIncrement;
                }
                else
                {
                    // Stopping the timer before Close keeps further ticks from running on the
                    // closing form.
                    UpdateTimer.Stop();
                    Close();
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            UpdateTimer = new System.Windows.Forms.Timer(components);
            tableLayoutPanel1 = new TableLayoutPanel();
            lblPleaseWait = new Label();
            lblMessage = new Label();
            pictureBox1 = new PictureBox();
            tableLayoutPanel1.SuspendLayout();
            ((ISupportInitialize)(pictureBox1)).BeginInit();
            SuspendLayout();
            UpdateTimer.Tick += new EventHandler(UpdateTimer_Tick);
            tableLayoutPanel1.BackColor = Color.Transparent;
            tableLayoutPanel1.BackgroundImage = Properties.Resources.progress_back;
            tableLayoutPanel1.BackgroundImageLayout = ImageLayout.Center;
            tableLayoutPanel1.ColumnCount = 4;
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 25F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 70F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 200F));
            tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 75F));
            tableLayoutPanel1.Controls.Add(lblPleaseWait, 2, 1);
            tableLayoutPanel1.Controls.Add(lblMessage, 2, 2);
            tableLayoutPanel1.Controls.Add(pictureBox1, 1, 1);
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.Location = new Point(0, 0);
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.RowCount = 4;
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 40F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 40F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 60F));
            tableLayoutPanel1.Size = new Size(474, 99);
            tableLayoutPanel1.TabIndex = 0;
            lblPleaseWait.AutoSize = true;
            lblPleaseWait.Dock = DockStyle.Bottom;
            lblPleaseWait.Font = new Font("Segoe UI", 14F, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblPleaseWait.Location = new Point(124, 23);
            lblPleaseWait.Margin = new Padding(3);
            lblPleaseWait.Name = "lblPleaseWait";
            lblPleaseWait.Size = new Size(194, 25);
            lblPleaseWait.TabIndex = 0;
            lblPleaseWait.Text = "Please wait...";
            lblPleaseWait.TextAlign = ContentAlignment.MiddleLeft;
            lblMessage.AutoSize = true;
            lblMessage.Font = new Font("Segoe UI", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            lblMessage.Location = new Point(124, 51);
            lblMessage.Name = "lblMessage";
            lblMessage.Size = new Size(0, 13);
            lblMessage.TabIndex = 1;
            pictureBox1.Dock = DockStyle.Fill;
            pictureBox1.Image = Properties.Resources.ajax_loader__1_;
            pictureBox1.Location = new Point(67, 29);
            pictureBox1.Margin = new Padding(16, 18, 16, 16);
            pictureBox1.Name = "pictureBox1";
            tableLayoutPanel1.SetRowSpan(pictureBox1, 2);
            pictureBox1.Size = new Size(38, 36);
            pictureBox1.TabIndex = 2;
            pictureBox1.TabStop = false;
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode =AutoScaleMode.Font;
            BackColor = Color.White;
            ClientSize = new Size(474, 99);
            Controls.Add(tableLayoutPanel1);
            FormBorderStyle = FormBorderStyle.None;
            Name = "Progress";
            ShowIcon = false;
            ShowInTaskbar = false;
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "Progress";
            TopMost = true;
            tableLayoutPanel1.ResumeLayout(false);
            tableLayoutPanel1.PerformLayout();
            ((ISupportInitialize)(pictureBox1)).EndInit();
            ResumeLayout(false);
        }
    }
}
