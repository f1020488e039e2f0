/*
 * Wraps a text box and a "..." button into one path field. The button opens an open-file,
 * save-file or folder dialog chosen by Mode, seeded with the current text, and copies the chosen
 * path back into the box. Any change to the box text raises TextModified with this control as
 * sender, whether the change is typed, set through Value or written by a dialog.
 */
using System;
using System.Windows.Forms;

namespace CALLEMEX.Common.UI.Controls
{
    public partial class FilePicker : UserControl
    {
        private FilePickerMode m_mode;

        public FilePicker()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Setting the filter writes it to both file dialogs so open and save modes match; reading
        /// returns the open dialog's copy.
        /// </summary>
        public String FileFilter
        {
            get { return openFileDialog.Filter; }
            set { openFileDialog.Filter = saveFileDialog.Filter = value; }
        }

        public String DefaultExt
        {
            get { return openFileDialog.DefaultExt; }
            set { openFileDialog.DefaultExt = saveFileDialog.DefaultExt = value; }
        }

        public FilePickerMode Mode
        {
            get { return m_mode; }
            set { m_mode = value; }
        }

        public String Value
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // Modes other than these three throw NotImplementedException carrying the mode name,
            // so any further FilePickerMode member needs its own case here.
            switch (m_mode)
            {
                case FilePickerMode.OpenFile:
                    BrowseOpenFile();
                    break;
                case FilePickerMode.SaveFile:
                    BrowseSaveFile();
                    break;
                case FilePickerMode.PickDirectory:
                    BrowsePickDirectory();
                    break;
                default:
                    throw new NotImplementedException(m_mode.ToString());
            }
        }

        private void BrowsePickDirectory()
        {
            folderBrowserDialog.SelectedPath = txtValue.Text;
            // Cancelling leaves the text unchanged; only OK writes the selected path back, which
            // in turn raises TextModified.
            if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
            {
                txtValue.Text = folderBrowserDialog.SelectedPath;
            }
        }

        private void BrowseSaveFile()
        {
            saveFileDialog.FileName = txtValue.Text;
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtValue.Text = saveFileDialog.FileName;
            }
        }

        /// <summary>
        /// Hides UserControl.KeyPress and attaches handlers to the inner text box, so keys typed
        /// into the field reach subscribers.
        /// </summary>
        public new virtual event KeyPressEventHandler KeyPress
        {
            add { txtValue.KeyPress += value; }
            remove { txtValue.KeyPress -= value; }
        }

        private void BrowseOpenFile()
        {
            openFileDialog.FileName = txtValue.Text;
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                txtValue.Text = openFileDialog.FileName;
            }
        }

        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            OnTextModified(this, EventArgs.Empty);
        }

        public event EventHandler TextModified;

        protected virtual void OnTextModified(object sender, EventArgs e)
        {
            if (TextModified != null)
            {
                TextModified(sender, e);
            }
        }
    }
}
