namespace ImageOptimizer.Desktop
{
    /// <summary>
    /// The numbers are encoder-list positions used by ImageOptimizer.GetCodecInfo, so changing them
    /// changes which encoder is used.
    /// </summary>
    internal enum ImageFormat
    {
        /// <summary>
        /// Bmp
        /// </summary>
        Bmp = 0,
        /// <summary>
        /// Jpeg
        /// </summary>
        Jpeg=1,
        /// <summary>
        /// GIF
        /// </summary>
        Gif=2,
        /// <summary>
        /// PNG
        /// </summary>
        Png=4,
    }
}
