using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;

namespace ImageOptimizer.Desktop
{
    class OptimizerEngine
    {
        /// <summary>
        /// Loaded once, when the type is first used.
        /// </summary>
        internal static System.Drawing.Bitmap PromoImage = ImageOptimizer.Desktop.Properties.Resources.promo;

        #region Internal Methods
        /// <summary>
        /// Gets a list of image file names
        /// </summary>
        /// <param name="folder">The folder full address</param>
        /// <returns>A list of image full address</returns>
        internal static List<string> GetImageFiles(string folder)
        {
            List<string> ImageList = new List<string>();
            // Only the top level of the folder is listed; subfolders are not searched.
            string[] FileNameList = Directory.GetFiles(folder);
            foreach (string file in FileNameList)
            {
                if (IsImage(file))
                    ImageList.Add(file);
            }
            return ImageList;
        }

        /// <summary>
        /// Determines if a file is an image
        /// </summary>
        /// <param name="file">The file to evaluate</param>
        /// <returns>true if the file is an image, otherwise false</returns>
        static bool IsImage(string file)
        {
            // The comparison ignores case because the extension is lowercased. Files are chosen by
            // extension only, and their contents are never checked.
            List<string> ImageExtensions = new List<string>(new string[] { ".jpg", ".jpeg", ".bmp", ".png", ".tiff", ".gif" });
            return ImageExtensions.Contains(Path.GetExtension(file).ToLower());
        }
        /// <summary>
        /// Gets the size of a file in bytes
        /// </summary>
        /// <param name="path">The full address of the file</param>
        /// <returns>The file size as an Long integer</returns>
        internal static long GetFileSize(string path)
        {
            return new FileInfo(path).Length;
        }
        /// <summary>
        /// Calls the Seltavan.ImageOptimizer.Optimize Methods
        /// </summary>
        /// <param name="par">The OptimizationParameters which are the arguments for the Seltavan.ImageOptimizer</param>
        /// <returns>True if the optimized copy would be larger than the original, otherwise false</returns>
        internal static bool OptimizeImage(OptimizationParameter par)
        {
            bool noFurtherGain = false;
            // A new optimizer is built for every call from the limits stored in par.
            Seltavan.ImageOptimizer optimizer = new Seltavan.ImageOptimizer(par.MaximumWidth, par.MaximumHeight, par.Quality);
            try
            {
                noFurtherGain = optimizer.Optimize(par.OriginalAddress, par.DestinationAddress);
            }
            catch (Exception exc)
            {
                Program.ShowError(exc.Message);
            }
            return noFurtherGain;
        }
        #endregion
    }
}
