using System;
using System.Drawing;
using System.IO;
using Xunit;

// The forms run on whichever thread xunit picks; one test at a time keeps Mono's WinForms on one.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ImageOptimizer.Tests
{
    /// <summary>
    /// Images that the tests draw themselves, in a new folder of their own.
    /// </summary>
    static class TestImages
    {
        internal static string NewFolder()
        {
            string folder = Path.Combine(Path.GetTempPath(), "ImageOptimizer.Tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// A busy picture of random rectangles, which no re-encoding at a smaller size can grow.
        /// </summary>
        internal static string DrawBusy(string path, int width, int height, System.Drawing.Imaging.ImageFormat format)
        {
            Random random = new Random(width + height);
            using (Bitmap bitmap = new Bitmap(width, height))
            using (Graphics g = Graphics.FromImage(bitmap))
            {
                for (int i = 0; i < 4000; i++)
                {
                    using (Brush brush = new SolidBrush(Color.FromArgb(random.Next(256), random.Next(256), random.Next(256))))
                        g.FillRectangle(brush, random.Next(width), random.Next(height), random.Next(1, 60), random.Next(1, 60));
                }
                bitmap.Save(path, format);
            }
            return path;
        }

        internal static Bitmap Plain(int width, int height, Color color)
        {
            Bitmap bitmap = new Bitmap(width, height);
            using (Graphics g = Graphics.FromImage(bitmap))
                g.Clear(color);
            return bitmap;
        }
    }
}
