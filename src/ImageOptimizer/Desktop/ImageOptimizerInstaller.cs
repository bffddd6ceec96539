/*
 * Once an installation has been committed, opens the "How to use.htm" page that sits beside the
 * installed executable. The RunInstaller attribute lets installer tooling find the class, and the
 * component container is created in the constructor and released in Dispose.
 */
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;

namespace ImageOptimizer.Desktop
{
    [RunInstaller(true)]
    public class ImageOptimizerInstaller : Installer
    {
        IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        public ImageOptimizerInstaller()
        {
            InitializeComponent();
        }

        protected override void OnCommitted(IDictionary savedState)
        {
            base.OnCommitted(savedState);
            // The install context supplies assemblyPath; without it there is no folder to look in,
            // so nothing is opened.
            string exePath = Context.Parameters["assemblyPath"];
            if (string.IsNullOrEmpty(exePath))
            {
                return;
            }
            string exeFolder = Path.GetDirectoryName(exePath);
            string helpPath = Path.Combine(exeFolder, "How to use.htm");
            Process.Start(helpPath);
        }
    }
}
