/*
 * Shrinks an image to fit MaxWidth and MaxHeight, fades its edges toward a color and re-encodes it
 * with a chosen encoder and quality, as an ASP.NET control that renders nothing. Every overload
 * leads into Optimize(Image), which does the resizing and fading, and adds a stamp when
 * ActivationManager reports no activation. The byte array, posted file and path overloads wrap
 * that call, decoding the input first and encoding the result through GetCodecInfo and
 * GetEncoderParams. The path overload also compares file sizes and keeps the original bytes when
 * re-encoding grows the file. Settings are plain fields read on each call, so they must be set
 * before Optimize runs.
 */
using System;
using System.Drawing;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using System.Web.UI.WebControls;
using System.Text;
using System.IO;
using System.Drawing.Imaging;
using System.Web;
using ImageOptimizer.Desktop;
using Image = System.Drawing.Image;
using ImageFormat = ImageOptimizer.Desktop.ImageFormat;
namespace Seltavan
{
    [ToolboxBitmap(typeof(System.Web.UI.WebControls.Image))]
	internal class ImageOptimizer : Control
	{
        [Description("Maximum width of optimized image. Image will be resized so that its width doesn't exceed this value."), Category("Appearance"), Bindable(true)]
        internal int MaxWidth
        {
            get
            {
                return _MaxWidth;
            }
            set
            {
                _MaxWidth = value;
            }
        }
        [Description("Maximum height of optimized image. Image will be resized so that its height doesn't exceed this value."), Category("Appearance"), Bindable(true)]
        internal int MaxHeight
        {
            get
            {
                return _MaxHeight;
            }
            set
            {
                _MaxHeight= value;
            }
        }
        [Bindable(true), Description("Maximum quality of optimized image."),Category("Appearance")]
        internal int ImgQuality
        {
            get
            {
                return _ImgQuality;
            }
            set
            {
                // Out-of-range values fall back to 60 rather than being clamped, so 1 and 150 both
                // store 60.
                if (value<2||value > 100)
                {
                    _ImgQuality = 60;
                }
                else
                {
                    _ImgQuality = value;
                }
            }
        }
       
        private int _MaxWidth = 800;
        private int _MaxHeight = 800;
        private int _ImgQuality = 50;

        [Bindable(true), Description("the fade color of the final optimized image"), Category("Appearance")]
        internal System.Drawing.Color FadeAround_Color
        {
            get
            {
                return _FadeAround_Color;
            }
            set
            {
                _FadeAround_Color = value;
            }
        }
        
        [Description("the percentage that the optimized image will be faded around between 0-100."), Category("Appearance"), Bindable(true)]
        internal int FadeWidthPercent
        {
            get
            {
                return _FadeWidthPercent;
            }
            // Clamps into 0..100, so -3 stores 0 and 140 stores 100.
            set
            {
                if (value < 0)
                {
                    _FadeWidthPercent = 0;
                }
                else if (value > 100)
                {
                    _FadeWidthPercent = 100;
                }
                else
                {
                    _FadeWidthPercent = value;
                }
            }
        }
        private System.Drawing.Color _FadeAround_Color = System.Drawing.Color.White;
        private int _FadeWidthPercent = 5;
        /// <summary>
        /// The enum value chooses the encoder in GetCodecInfo, so Jpeg is the default output
        /// encoder.
        /// </summary>
        private ImageFormat _OutputFormat = ImageFormat.Jpeg;
		internal ImageOptimizer()
		{
            // The label is only a child control; Render below writes nothing, so it never reaches
            // the page.
            Label l = new Label();
            l.Text = @"<i>Image Optimizer component</i>";
            this.Controls.Add(l);
		}

        /// <summary>
        /// Fields are assigned directly rather than through the properties, so the range rules of
        /// ImgQuality and FadeWidthPercent do not apply to values passed here.
        /// </summary>
        internal ImageOptimizer( int maxwidth, int maxheight, int imgquality)
            : this()
        {
            _MaxHeight = maxheight;
            _MaxWidth = maxwidth;
            _ImgQuality = imgquality;
        }
        internal ImageOptimizer( int maxwidth, int maxheight, int imgquality, System.Drawing.Color fadecolor, int fadewidthpercent)
            : this()
        {
            _MaxHeight = maxheight;
            _MaxWidth = maxwidth;
            _ImgQuality = imgquality;
            _FadeAround_Color = fadecolor;
            _FadeWidthPercent = fadewidthpercent;
        }
        /// <summary>
        /// Returns a new image owned by the caller; sourceImage is only read and still belongs to
        /// the caller.
        /// </summary>
        internal System.Drawing.Image Optimize(System.Drawing.Image sourceImage)
        {
           
                // Works on a copy so that fading and stamping never draw on the caller's image.
                Image image = new Bitmap(sourceImage);

                int width = sourceImage.Width;
                int height = sourceImage.Height;

                // Width is fitted first, then height, keeping the aspect ratio with integer
                // division: 1600x1200 with limits 800x800 gives 800x600, and 1000x3000 gives
                // 266x800.
                if (width > this.MaxWidth)
                {
                    height = height * this.MaxWidth / width;
                    width = this.MaxWidth;
                }
                if (height > this.MaxHeight)
                {
                    width = width * this.MaxHeight / height;
                    height = this.MaxHeight;
                }
                // A very thin image can round down to zero, e.g. 5000x2 becomes 800x0 and then
                // 800x1, which the Bitmap constructor accepts.
                width = width < 1 ? 1 : width;
                height = height < 1 ? 1 : height;
            
                // The copy is rebuilt at the new size only when a limit applied; otherwise the
                // unscaled copy is kept.
                if (width!=sourceImage.Width||height!=sourceImage.Height)
                {
                    image.Dispose();
                    image = new Bitmap(sourceImage, width, height);
                }

                // The fade runs before the stamp, so the stamp isn't faded.
                ImageRoundFader fader = new ImageRoundFader((Bitmap)image);
                fader.FadeAroundTo(FadeAround_Color, FadeWidthPercent, 30);
                // The resized bitmap is disposed and the fader's Picture takes its place as the
                // result.
                image.Dispose();
                image = fader.Picture;

                if (!ActivationManager.IsActivated())
                {
                    AddDemoSignTo(image);
                }

                return image;
            
        }
       
        /// <summary>
        /// Decodes the bytes, optimizes them and encodes the result into a new array; the input
        /// array is not changed.
        /// </summary>
        internal byte[] Optimize(byte[] sourceImage)
        {
          
            using (Image sourceimg = Image.FromStream(new MemoryStream(sourceImage)))
            {
                using (Image derivedImage = Optimize(sourceimg))
                {
                    MemoryStream s = new MemoryStream();
                    derivedImage.Save(s, GetCodecInfo(), GetEncoderParams());
                    // Saving leaves the stream at its end, so it is rewound before the bytes are
                    // read back.
                    s.Position = 0;
                    byte[] newimg = new byte[s.Length];
                    s.Read(newimg, 0, newimg.Length);
                    return newimg;
                }
            }
        }

        private void AddDemoSignTo(System.Drawing.Image source)
        {
            
            // Images smaller than 700x300 in either direction are left without a stamp.
            if (source.Width < 700 || source.Height < 300)
            {
                return;
            }
            Bitmap stamp = OptimizerEngine.PromoImage;
            Graphics g = Graphics.FromImage(source);
            // The stamp is a quarter of the image width clamped to 250..500, e.g. 1200 wide gives
            // 300 and 2400 wide gives 500; its height keeps the stamp's aspect ratio, and it sits
            // 5 pixels from the bottom-right corner.
            float stampWidth = source.Width / 4.0f;
            stampWidth = stampWidth < 250 ? 250 : stampWidth;
            stampWidth = stampWidth > 500 ? 500 : stampWidth;
            float stampHeight = (stampWidth / stamp.Width) * stamp.Height;
            g.DrawImage(stamp, source.Width - stampWidth - 5, source.Height - stampHeight - 5, stampWidth, stampHeight);
            g.Dispose();
        }
        internal ImageFormat OutputFormat
        {
            get {
                return _OutputFormat; }
            set { _OutputFormat = value; }
        }
        /// <summary>
        /// Writes the optimized image to OptimizedImagePath and returns true when the original was
        /// smaller and was copied back unchanged.
        /// </summary>
        internal bool Optimize(string OriginalImagePath, string OptimizedImagePath)
        {
            Image originalimg;
            
                try
                {
                    originalimg = System.Drawing.Image.FromFile(OriginalImagePath);
                }
                catch
                {
                    // A failed load is reported as either a missing file or an unreadable or
                    // invalid image, depending on whether the path exists.
                    if (!File.Exists(OriginalImagePath))
                    {
                        throw new Exception("File " + OriginalImagePath + " doesn't exist, optimization failed.");
                    }
                    else
                    {
                        throw new Exception("File " + OriginalImagePath + " is not a valid image file or No read permission on that file, optimization failed.");
                    }
                }
                Image optimizedimg = Optimize(originalimg);
                // The source is disposed before saving so that the file is no longer held open
                // when the output path is the same file.
                originalimg.Dispose();
                bool noFurtherGain = false;
                try
                {
                    // The original bytes are kept before saving, because the output may be the
                    // source file itself, as in Optimize(string).
                    byte[] originalbytes = File.ReadAllBytes(OriginalImagePath);
                    optimizedimg.Save(OptimizedImagePath, GetCodecInfo(), GetEncoderParams());
                    // Returns true when the re-encoded file is larger than the original. In that
                    // case the original bytes are written over the output, so the result is never
                    // bigger than the source.
                    noFurtherGain = originalbytes.Length < OptimizerEngine.GetFileSize(OptimizedImagePath);
                    if (noFurtherGain)
                    {
                        File.WriteAllBytes(OptimizedImagePath, originalbytes);
                    }
                    // The source file's attributes are copied to the output after the possible
                    // write back, which a read-only attribute would refuse.
                    File.SetAttributes(OptimizedImagePath, new FileInfo(OriginalImagePath).Attributes);

                }
                catch (Exception exp)
                {

                    // Any failure while saving is rethrown with the account name in the message;
                    // if the name can't be read or is empty, generic service account names are
                    // used instead.
                    string username; 
                    try
                    {
                        username = System.Environment.UserName;
                    }
                    catch
                    { 
                        username=null; 
                    }
                    if (username==null||username.Length==0)
                    {
                        username = "'ASPNET' or 'Network Service'";
                    }
                    username = username + " windows account";
                    throw new Exception("Could not save optimized image to " + OptimizedImagePath + ", optimization failed.\r\n" + exp.Message + "\nTry the following:\r\n1. Ensure that " + OptimizedImagePath + " is a valid file path.\r\n2. Ensure that the file " + OptimizedImagePath + " is not already being used by another process.\r\n3. Ensure that " + username + " has write/modify permission on " + OptimizedImagePath + " file.\r\nIf the problem still exists please contact info@photo-tools.example.");
                }
                finally
                {
                    // The optimized image is disposed whether saving succeeded or failed.
                    optimizedimg.Dispose();
                }
            
            
            return noFurtherGain;


        }

        /// <summary>
        /// Only the quality parameter is set, taken from ImgQuality at the time of the call.
        /// </summary>
        private EncoderParameters GetEncoderParams()
        {
            EncoderParameters eparams = new System.Drawing.Imaging.EncoderParameters(1);
            eparams.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, ImgQuality);
            return eparams;
        }

        private ImageCodecInfo GetCodecInfo()
        {
            // The enum's numeric value is used directly as an index into the array of installed
            // encoders.
            return ImageCodecInfo.GetImageEncoders()[(int)OutputFormat];
        }

        internal byte[] Optimize(HttpPostedFile postedFile)
        {
            // An empty upload gives an empty array without trying to decode anything.
            if (postedFile.ContentLength == 0)
                return new byte[0];
            Image originalimg = System.Drawing.Image.FromStream(postedFile.InputStream);
            Image optimizedimg = Optimize(originalimg);
            originalimg.Dispose();
            MemoryStream s = new MemoryStream();
            optimizedimg.Save(s, GetCodecInfo(), GetEncoderParams());
            // ToArray copies the whole written buffer whatever the stream position, so no rewind
            // is needed here.
            byte[] newimg = s.ToArray();
            optimizedimg.Dispose();
            s.Close();
            return newimg;
        }

        /// <summary>
        /// Optimizes the file in place; the size comparison in the two-path overload still restores
        /// the original bytes when they are smaller, but its result is discarded.
        /// </summary>
        internal void Optimize(string ImagePath)
        {
            Optimize(ImagePath, ImagePath);
        }
        internal void Optimize(HttpPostedFile postedFile, string OptimizedImagePath)
        {
            // The upload is written to disk first and then optimized in place at that path, so the
            // file holds the raw upload if optimization throws.
            postedFile.SaveAs(OptimizedImagePath);
            Optimize(OptimizedImagePath);
        }

        /// <summary>
        /// Nothing is written, including child controls, so the control produces no markup on the
        /// page.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            //don't render any thing
        }
	}
}
