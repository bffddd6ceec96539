/*
 * Runs the desktop jobs end to end on real files that TestImages draws in a fresh temporary
 * folder. It covers single-image optimization through OptimizerEngine, the error messages of
 * Seltavan.ImageOptimizer, the installer's commit step, the folder job of ProgressViewer and the
 * OptimizeAsBox handler. Forms are built but never shown: the tests call their internal methods
 * and set their internal controls directly, so no dialog or message loop is involved. Each test
 * checks its output by file name, format, pixel size or bytes.
 */
using System;
using System.Collections;
using System.Configuration.Install;
using System.Drawing;
using System.IO;
using System.Linq;
using ImageOptimizer.Desktop;
using Xunit;
using DrawingFormat = System.Drawing.Imaging.ImageFormat;

namespace ImageOptimizer.Tests
{
    /// <summary>
    /// The jobs as Program joins them, with no click and no MessageBox.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void OptimizeImage_WritesAScaledJpegBesideTheImage_AndANewNameOnTheSecondRun()
        {
            string file = TestImages.DrawBusy(Path.Combine(TestImages.NewFolder(), "name.jpg"), 2000, 1500, DrawingFormat.Jpeg);

            // A false result means the output came out smaller, as a busy 2000x1500 picture does.
            // The second call finds name-Optimized.jpg already there, so it must pick another name
            // rather than overwrite it.
            Assert.False(OptimizerEngine.OptimizeImage(new OptimizationParameter(file)));
            OptimizerEngine.OptimizeImage(new OptimizationParameter(file));

            string folder = Path.GetDirectoryName(file);
            using (Image optimized = Image.FromFile(Path.Combine(folder, "name-Optimized.jpg")))
            {
                Assert.Equal(DrawingFormat.Jpeg, optimized.RawFormat);
                // The result is a 0.6 scale on both sides: height 1500 becomes 900, and width 2000
                // keeps the aspect ratio at 1200.
                Assert.Equal(new Size(1200, 900), optimized.Size);
            }
            Assert.True(File.Exists(Path.Combine(folder, "name-Optimized-1.jpg")));
        }

        [Fact]
        public void OptimizeImage_OnASmallPlainImage_ReportsNoGainAndKeepsTheOriginalBytes()
        {
            string file = Path.Combine(TestImages.NewFolder(), "small.png");
            using (Bitmap small = TestImages.Plain(50, 50, Color.White))
                small.Save(file, DrawingFormat.Png);
            OptimizationParameter par = new OptimizationParameter(file);

            // True means no gain: a 50x50 single-colour PNG cannot shrink, so the destination
            // receives the source bytes unchanged.
            Assert.True(OptimizerEngine.OptimizeImage(par));
            Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(par.DestinationAddress));

            // In place, the output is the source itself.
            byte[] original = File.ReadAllBytes(file);
            new Seltavan.ImageOptimizer(1440, 900, 70).Optimize(file);
            Assert.Equal(original, File.ReadAllBytes(file));
        }

        [Fact]
        public void Optimize_AMissingFileOrAFileThatIsNoImage_ThrowsItsOwnMessage()
        {
            string folder = TestImages.NewFolder();
            string text = Path.Combine(folder, "notes.jpg");
            File.WriteAllText(text, "not an image");
            Seltavan.ImageOptimizer optimizer = new Seltavan.ImageOptimizer(1440, 900, 70);

            // Both failures must throw the base Exception type itself, because Assert.Throws
            // matches the exact type. Only the message tells the two apart.
            Exception missing = Assert.Throws<Exception>(() => optimizer.Optimize(Path.Combine(folder, "missing.jpg"), Path.Combine(folder, "a.jpg")));
            Exception notImage = Assert.Throws<Exception>(() => optimizer.Optimize(text, Path.Combine(folder, "b.jpg")));

            Assert.Contains("doesn't exist", missing.Message);
            Assert.Contains("is not a valid image file", notImage.Message);
        }

        [Fact]
        public void Installer_ShipsTheHelpPage_AndSkipsItWithoutAnAssemblyPath()
        {
            // CodeBase is where the exe was built, not xunit's shadow copy of it.
            string exeFolder = Path.GetDirectoryName(new Uri(typeof(OptimizerEngine).Assembly.CodeBase).LocalPath);
            Assert.True(File.Exists(Path.Combine(exeFolder, "How to use.htm")));

            // The subclass exists to reach the protected OnCommitted. An empty InstallContext
            // carries no parameters, so the test passes only if the commit returns without
            // throwing.
            CommittingInstaller installer = new CommittingInstaller();
            installer.Context = new InstallContext();
            installer.Commit();
        }

        class CommittingInstaller : ImageOptimizerInstaller
        {
            internal void Commit()
            {
                OnCommitted(new Hashtable());
            }
        }

        [Fact]
        public void ProgressViewer_OptimizesTheFolderIntoANewSiblingFolderEachRun()
        {
            string folder = TestImages.NewFolder();
            TestImages.DrawBusy(Path.Combine(folder, "large.jpg"), 2000, 1500, DrawingFormat.Jpeg);
            TestImages.DrawBusy(Path.Combine(folder, "upper.PNG"), 400, 300, DrawingFormat.Png);
            File.WriteAllText(Path.Combine(folder, "readme.txt"), "not an image");

            // The first run writes into the sibling folder "<folder> - Optimized Images", and the
            // second run finds it existing and writes into "... - v2". OptimizeFolder is called
            // directly because the form is never shown, so OnShown never starts it.
            for (int run = 0; run < 2; run++)
            {
                using (ProgressViewer viewer = new ProgressViewer(new OptimizationParameter(folder)))
                    viewer.OptimizeFolder();
            }

            string optimized = folder + " - Optimized Images";
            // readme.txt is left out while upper.PNG is kept, so the filter ignores the case of
            // the extension. Ordinal order puts "large.jpg" first.
            Assert.Equal(new[] { "large.jpg", "upper.PNG" }, Directory.GetFiles(optimized).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
            foreach (string file in Directory.GetFiles(optimized))
            {
                using (Image image = Image.FromFile(file))
                    Assert.True(image.Width <= 1440 && image.Height <= 900);
            }
            Assert.Equal(2, Directory.GetFiles(optimized + " - v2").Length);
        }

        [Fact]
        public void OptimizeAsBox_WritesTheChosenLimitsToTheChosenDestination()
        {
            string folder = TestImages.NewFolder();
            string source = TestImages.DrawBusy(Path.Combine(folder, "picture.bmp"), 2000, 1500, DrawingFormat.Bmp);
            byte[] sourceBytes = File.ReadAllBytes(source);
            string destination = Path.Combine(folder, "chosen.jpg");

            // Passing false selects the single-file path, so the handler optimizes synchronously
            // and then closes the box. The values 300 and 40 lie within the controls' ranges,
            // because NumericUpDown throws on a value outside them.
            using (OptimizeAsBox box = new OptimizeAsBox(source, false))
            {
                box.numWidth.Value = 300;
                box.numHeight.Value = 300;
                box.numQuality.Value = 40;
                box.txtDestination.Text = destination;
                box.btnOptimize_Click(null, EventArgs.Empty);
            }

            using (Image optimized = Image.FromFile(destination))
            {
                // A .bmp source still comes out as JPEG within the chosen 300x300 limits, and the
                // source file keeps its exact bytes.
                Assert.Equal(DrawingFormat.Jpeg, optimized.RawFormat);
                Assert.True(optimized.Width <= 300 && optimized.Height <= 300);
            }
            Assert.Equal(sourceBytes, File.ReadAllBytes(source));
        }
    }
}
