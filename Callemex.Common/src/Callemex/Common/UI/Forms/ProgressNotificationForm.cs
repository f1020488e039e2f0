/*
 * Shows a notification message with a progress bar docked at its bottom, whose value and
 * percentage label can be set from any thread, and which turns red while paused.
 */
using System.Windows.Forms;
#pragma warning disable 618,612

namespace CALLEMEX.Common.UI.Forms
{
    public partial class ProgressNotificationForm : NotificationForm
    {
        private CALLEMEX.Common.UI.Controls.LabelProgressBar progress;

        public ProgressNotificationForm(string message)
            : base(message)
        {

            InitializeComponent();
            progress = new CALLEMEX.Common.UI.Controls.LabelProgressBar();
            progress.Name = "progress";
            progress.Dock = DockStyle.Bottom;
            this.Controls.Add(progress);

            // Set after the base constructor has run, so it overrides any value the base set.
            autoDismiss = false;
        }

        public int Progress
        {
            get
            {
                return progress.Value;
            }

            set
            {
                SetProgress(value);
            }
        }

        public bool Paused
        {
            get
            {
                // Any non-null colour counts as paused, not only red.
                return progress.ProgressColor != null;
            }

            set
            {
                progress.ProgressColor = value ? System.Drawing.Color.Red : (System.Drawing.Color?)null;

            }
        }

        private void SetProgress(int value)
        {
            // Invoke blocks until the UI thread has rerun this method with the same value.
            if (InvokeRequired)
            {
                Invoke(new System.Action<int>(SetProgress), value);
                return;
            }

            progress.Value = value;
            // For example, a value of 40 shows as "40%".
            progress.Label = string.Format("{0}%", value);
        }
    }
}
