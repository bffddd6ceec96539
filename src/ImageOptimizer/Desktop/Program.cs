/*
 * Entry point that picks a mode from the command-line arguments. A single path sends a folder to a
 * progress window or optimizes a single file directly, two arguments open the OptimizeAsBox
 * dialog, and any other count does nothing. ShowError gives the other classes one way to report a
 * failure and ask the application to exit.
 */
using System;
using System.Windows.Forms;
using System.IO;

namespace ImageOptimizer.Desktop
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (args.Length == 1)
            {
                string address = args[0];
                OptimizationParameter par = new OptimizationParameter(address);
                if (Directory.Exists(address))
                    Application.Run(new ProgressViewer(par));
                else if (File.Exists(address))
                {
                    bool noFurtherGain = OptimizerEngine.OptimizeImage(par);
                    if (noFurtherGain)
                    {
                        // When the optimizer reports no gain, the copy it just wrote is deleted,
                        // leaving only the original, before the advanced dialog is offered.
                        File.Delete(par.DestinationAddress);
                        if (DialogResult.Yes == MessageBox.Show("This image file cannot be further optimized with default settings. \r\nDo you want to optimize it in advanced?", "No further optimization", MessageBoxButtons.YesNo))
                        {
                            OptimizeAsBox opt = new OptimizeAsBox(par.OriginalAddress, false);
                            opt.ShowDialog();
                            opt.Dispose();
                        }
                    }
                    return;
                }
            }
            else if (args.Length == 2)
            {
                // The second argument must parse as an integer, and only the value 1 sets the
                // dialog flag to true; non-numeric text makes int.Parse throw.
                Application.Run(new OptimizeAsBox(args[0], int.Parse(args[1]) == 1));
            }
        }
        internal static void ShowError(string error)
        {
            MessageBox.Show(error, "Image optimization failed.");
            Application.Exit();
        }

    }
}
