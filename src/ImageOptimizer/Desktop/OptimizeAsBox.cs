using System;
using System.Windows.Forms;

namespace ImageOptimizer.Desktop
{
    /// <summary>
    /// Optimize as...: optimizes an image or a folder with the maximum width, maximum height,
    /// quality and destination that the user picks. They start at a default optimization's values.
    /// </summary>
    partial class OptimizeAsBox : Form
    {
        private string _address;
        private bool _isFolder;

        internal OptimizeAsBox(string address, bool isFolder)
        {
            InitializeComponent();
            _address = address;
            _isFolder = isFolder;
            OptimizationParameter par = new OptimizationParameter(address);
            txtSource.Text = address;
            numWidth.Value = par.MaximumWidth;
            numHeight.Value = par.MaximumHeight;
            numQuality.Value = par.Quality;
            txtDestination.Text = par.DestinationAddress;
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            if (_isFolder)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog())
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtDestination.Text = dialog.SelectedPath;
                }
            }
            else
            {
                using (SaveFileDialog dialog = new SaveFileDialog())
                {
                    dialog.FileName = txtDestination.Text;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                        txtDestination.Text = dialog.FileName;
                }
            }
        }

        internal void btnOptimize_Click(object sender, EventArgs e)
        {
            if (txtDestination.Text.Trim().Length == 0)
            {
                MessageBox.Show("Please choose a destination.", "Optimize as...");
                return;
            }
            OptimizationParameter par = new OptimizationParameter(_address, txtDestination.Text);
            // A source that is gone has already ended the application through ShowError.
            if (IsDisposed)
                return;
            par.MaximumWidth = (int)numWidth.Value;
            par.MaximumHeight = (int)numHeight.Value;
            par.Quality = (int)numQuality.Value;
            if (_isFolder)
            {
                // Shown modeless, in this box's own message loop, which ends when the viewer closes
                // or when ShowError ends the application.
                ProgressViewer viewer = new ProgressViewer(par);
                viewer.FormClosed += delegate { Close(); };
                Hide();
                viewer.Show();
                return;
            }
            if (OptimizerEngine.OptimizeImage(par))
            {
                MessageBox.Show("This image file cannot be further optimized with these settings.", "No further optimization");
            }
            Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
