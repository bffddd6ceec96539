using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace ImageOptimizer.Desktop
{
    /// <summary>
    /// Optimizes every image at the top level of a folder into par.DestinationAddress, each under its
    /// own file name. The work runs on the UI thread, one image at a time, because OptimizeImage
    /// reports a failure through Program.ShowError.
    /// </summary>
    partial class ProgressViewer : Form
    {
        private OptimizationParameter _par;

        internal ProgressViewer(OptimizationParameter par)
        {
            InitializeComponent();
            _par = par;
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            OptimizeFolder();
        }

        internal void OptimizeFolder()
        {
            List<string> files;
            try
            {
                files = OptimizerEngine.GetImageFiles(_par.OriginalAddress);
                Directory.CreateDirectory(_par.DestinationAddress);
            }
            catch (Exception exc)
            {
                Program.ShowError(exc.Message);
                return;
            }
            progressBar.Maximum = files.Count;
            foreach (string file in files)
            {
                // ShowError ends the application and disposes this window; the images left are skipped.
                if (IsDisposed)
                    return;
                lblStatus.Text = "Optimizing " + Path.GetFileName(file) + "...";
                Application.DoEvents();
                OptimizationParameter par = new OptimizationParameter(file, Path.Combine(_par.DestinationAddress, Path.GetFileName(file)));
                par.MaximumWidth = _par.MaximumWidth;
                par.MaximumHeight = _par.MaximumHeight;
                par.Quality = _par.Quality;
                OptimizerEngine.OptimizeImage(par);
                progressBar.PerformStep();
            }
            lblStatus.Text = files.Count + " images were optimized into " + _par.DestinationAddress;
            btnClose.Enabled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
