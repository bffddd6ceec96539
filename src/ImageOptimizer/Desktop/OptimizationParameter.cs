/*
 * Holds the settings for one optimization run: a source file or folder, where the result should
 * go, and the size and quality limits passed to the optimizer. One constructor takes an explicit
 * destination, and the other derives an unused name beside the source by probing the file system
 * until a free name turns up. Existence problems are reported through Program.ShowError instead of
 * being thrown, so an object is still built for a missing source.
 */
using System.IO;

namespace ImageOptimizer.Desktop
{
    class OptimizationParameter
    {
        private string _originalAddress;
        private string _destinationAddress;

        /// <summary>
        /// These defaults apply unless the setters change them, and all three reach the optimizer
        /// as its width limit, height limit and quality.
        /// </summary>
        private int _maximumWidth = 1440;
        private int _maximumHeight = 900;
        private int _quality = 70;



        #region Constructors
        internal OptimizationParameter(string address, string destination)
        {
            _originalAddress = address;
            _destinationAddress = destination;
            // Both fields are assigned before this check, so a missing source still yields a
            // populated object after the error is shown.
            if (!File.Exists(address) && !Directory.Exists(address))
            {
                Program.ShowError("The folder/file you have selected does not exist.\r\nAddress: " + address);
            }
        }

        internal OptimizationParameter(string address)
        {
            _originalAddress = address;
            if (File.Exists(address))
            {
                string folder = Path.GetDirectoryName(address);
                string fileName = Path.GetFileNameWithoutExtension(address);
                string extension = Path.GetExtension(address);
                int version = 0;
                // For C:\Pics\photo.jpg this tries photo-Optimized.jpg first, then
                // photo-Optimized-1.jpg, photo-Optimized-2.jpg and so on until one does not exist.
                string probableName = Path.Combine(folder, fileName + "-Optimized" + extension);

                while (File.Exists(probableName))
                {
                    if (version > 100000)
                    {
                        Program.ShowError("Coule not find a suitable optimized image file name.");
                    }
                    else
                    {
                        version++;
                        probableName = Path.Combine(folder, fileName + "-Optimized-" + version + extension);
                    }
                }
                _destinationAddress = probableName;
            }
            else if (Directory.Exists(address))
            {
                // A folder source gets a sibling folder name, and DestinationAddress stays null
                // when the source is neither a file nor a folder.
                _destinationAddress = GetAvailableFolderName(address);
            }
            else
            {
                Program.ShowError("The folder/file you have selected does not exist anymore!\r\nAddress:" + address);
            }
        }
        #endregion

        #region Public Properties
        internal int MaximumWidth
        {
            get { return _maximumWidth; }
            set { _maximumWidth = value; }
        }
        internal int MaximumHeight
        {
            get { return _maximumHeight; }
            set { _maximumHeight = value; }
        }
        internal int Quality
        {
            get { return _quality; }
            set { _quality = value; }
        }
        internal string OriginalAddress 
        {
            get { return _originalAddress; }
        }
        internal string DestinationAddress 
        {
            get { return _destinationAddress; }
        }
        #endregion
        
        #region Private Methods
        static string GetAvailableFolderName(string folder)
        {
            // version starts at 1 and is incremented before use, so for folder Trip the names
            // tried are "Trip - Optimized Images", then "Trip - Optimized Images - v2", "- v3" and
            // onward.
            int version = 1;
            DirectoryInfo folderInfo = new DirectoryInfo(folder);
            string folderName = folderInfo.Name;
            // A drive root has no parent, so its new folder goes inside the root itself.
            string parentFolder = (folderInfo.Parent ?? folderInfo).FullName;
            string probableName = Path.Combine(parentFolder, folderName + " - Optimized Images");
            while (Directory.Exists(probableName))
            {
                if (version > 100000)
                {
                    Program.ShowError("Coule not find a suitable sub-folder name.");
                }
                else
                {
                    version++;
                    probableName = Path.Combine(parentFolder, folderName + " - Optimized Images" + " - v" + version);
                }
            }
            return probableName;
        }
        #endregion
   
    }
}
