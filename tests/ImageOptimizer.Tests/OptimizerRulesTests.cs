/*
 * Feeds plain in-memory bitmaps straight through Seltavan.ImageOptimizer.Optimize(Image) and
 * checks the pixels and sizes of the result, with no files involved. The helper disposes each
 * source once the call returns, so every assertion reads only the returned bitmap.
 */
using System;
using System.Drawing;
using Xunit;

namespace ImageOptimizer.Tests
{
    /// <summary>
    /// The resize, fade and stamp rules of Seltavan.ImageOptimizer that every job goes through.
    /// </summary>
    public class OptimizerRulesTests
    {
        static Bitmap Optimize(Seltavan.ImageOptimizer optimizer, Bitmap source)
        {
            using (source)
                return (Bitmap)optimizer.Optimize(source);
        }

        [Fact]
        public void Fade_LightensTheEdgesEvenlyAndLeavesTheCentre()
        {
            Color grey = Color.FromArgb(128, 128, 128);

            using (Bitmap faded = Optimize(new Seltavan.ImageOptimizer(1440, 900, 70, Color.White, 10), TestImages.Plain(200, 200, grey)))
            {
                // With the last argument at 10, the edge pixel rises above the grey's 128 while R,
                // G and B stay equal, so the blend toward white lightens all channels alike.
                Assert.True(faded.GetPixel(0, 100).R > 128);
                // 10 percent of 200 pixels: every pixel of the band stays grey.
                for (int x = 0; x < 20; x++)
                {
                    Color pixel = faded.GetPixel(x, 100);
                    Assert.True(pixel.R == pixel.G && pixel.G == pixel.B, "pixel " + x + " is " + pixel);
                }
                Assert.Equal(grey.ToArgb(), faded.GetPixel(100, 100).ToArgb());
            }
            // A value of 0 leaves the edge exactly grey, and a value of 101 is rejected with
            // ApplicationException.
            using (Bitmap unfaded = Optimize(new Seltavan.ImageOptimizer(1440, 900, 70, Color.White, 0), TestImages.Plain(200, 200, grey)))
                Assert.Equal(grey.ToArgb(), unfaded.GetPixel(0, 100).ToArgb());

            Assert.Throws<ApplicationException>(() => Optimize(new Seltavan.ImageOptimizer(1440, 900, 70, Color.White, 101), TestImages.Plain(200, 200, grey)));
        }

        [Theory]
        [InlineData(1600, 1200, 800, 600)]
        [InlineData(1000, 2000, 400, 800)]
        [InlineData(3000, 2, 800, 1)]
        public void Resize_FitsTheLimitsAndKeepsAPixelASide(int width, int height, int expectedWidth, int expectedHeight)
        {
            // Each case scales by the smaller of 800/width and 800/height. 1600x1200 scales by 0.5
            // to 800x600, and 1000x2000 scales by 0.4 to 400x800. 3000x2 scales by about 0.267,
            // where the height of 0.53 is kept at 1 pixel rather than 0.
            using (Bitmap optimized = Optimize(new Seltavan.ImageOptimizer(800, 800, 70), TestImages.Plain(width, height, Color.Black)))
                Assert.Equal(new Size(expectedWidth, expectedHeight), optimized.Size);
        }

        [Theory]
        [InlineData(700, 300, true)]
        [InlineData(699, 300, false)]
        [InlineData(700, 299, false)]
        public void DemoStamp_IsDrawnBottomRightOnAnUnactivatedCopyOfAtLeast700x300(int width, int height, bool stamped)
        {
            using (Bitmap optimized = Optimize(new Seltavan.ImageOptimizer(1440, 900, 70), TestImages.Plain(width, height, Color.Black)))
            {
                // Inside the 250x50 stamp 5 pixels in from the corner, and beyond the faded edges.
                Color pixel = optimized.GetPixel(width - 130, height - 40);
                // At 700x300 the sampled point is (570, 260), inside a stamp spanning x 445 to 695
                // and y 245 to 295. One pixel less on either side means no stamp is drawn, so the
                // point stays black.
                Assert.Equal(stamped, pixel.R > 250 && pixel.G > 250 && pixel.B > 250);
            }
        }
    }
}
