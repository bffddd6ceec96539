/*
 * Blends a border band of a bitmap copy toward a solid color, at full strength along the outer
 * edge and dropping off quadratically inward. FadeAroundTo walks the four edges in turn, and each
 * loop sets the shared x and y fields that SetColor reads, so the loops and SetColor must stay in
 * step. The result stays in Picture, and the input bitmap is left unchanged.
 */
using System;
using System.Drawing;

namespace Seltavan
{
    class ImageRoundFader
    {
        internal Bitmap Picture = null;

        #region Private Fields
        int FadeWidth = 0;
        int ImageWidth;
        int ImageHeight;
        Color FadeToColor;
        int x, y;
        Color CurrentPixel = new Color();
        enum eSide
        {
            Left = 0,
            Right = 1,
            Top = 2,
            Buttom = 3
        }
        #endregion

        internal ImageRoundFader(Bitmap img)
        {
            Picture = new Bitmap(img);
            ImageHeight = img.Height;
            ImageWidth = img.Width;
        }

        internal void FadeAround()
        {
            FadeAroundTo(Color.White, 5, 30);
        }

        internal void FadeAroundTo(Color FadeTo_Color, int FadeWidthPercent, int MaxFadeWidth)
        {
            if (FadeWidthPercent == 0)
                return;

            if(FadeWidthPercent < 1 || FadeWidthPercent > 100)
                throw new ApplicationException("FadeWidthPercent for ImageRoundFader should be between 0 and 100");

            FadeWidth = Math.Min(ImageWidth,ImageHeight);
            // Band width is a percentage of the shorter side, capped by MaxFadeWidth. For 800x600
            // at 5% with a cap of 30, 5*600/100 = 30, giving 30 pixels; for 200x100 it gives 5.
            FadeWidth = Math.Min(Convert.ToInt32((double)(FadeWidthPercent * FadeWidth)/100),MaxFadeWidth);
            FadeToColor = FadeTo_Color;

            int MaxY;
            
            for(x=0; x<FadeWidth; x++)
            {
                // Nearity is 1 in the outermost column, so that pixel takes FadeToColor
                // completely, and it falls toward 0 at the inner edge of the band; at x = 15 of 30
                // it is 1 - 0.25 = 0.75.
                double Nearity = 1 - Math.Pow(((double)x)/FadeWidth,2);

                MaxY = ImageHeight - x;
                // Starting y at x and stopping before ImageHeight - x makes this band a trapezoid,
                // so it and the top band, which starts x at y, split the top-left corner along its
                // diagonal.
                for(y = x; y < MaxY; y++)
                {
                    SetColor(Nearity);
                }
            }
            
            for(x=ImageWidth-FadeWidth; x < ImageWidth; x++)
            {
                double Nearity = 1 - Math.Pow(((double)(ImageWidth - x))/FadeWidth,2);

                MaxY = ImageHeight - (ImageWidth - x) + 1;
                for(y = ImageWidth - x; y < MaxY; y++)
                {
                    SetColor(Nearity);
                }
            }
            
            for(y=0; y < FadeWidth; y++)
            {
                double Nearity = 1 - Math.Pow(((double)y)/FadeWidth, 2);

                int MaxX = ImageWidth - y;
                for(x = y; x < MaxX; x++)
                {
                    SetColor(Nearity);
                }
            }
            
            for(y = ImageHeight-FadeWidth; y < ImageHeight; y++)
            {
                double Nearity = 1 - Math.Pow(((double)(ImageHeight - y))/FadeWidth,2);

                int MaxX = ImageWidth - (ImageHeight - y);
                for(x = ImageHeight - y; x < MaxX; x++)
                {
                    SetColor(Nearity);
                }
            }
        }

        void SetColor(double Nearity)
        {
            CurrentPixel = Picture.GetPixel(x,y);

            byte red = (byte)(CurrentPixel.R + Nearity * (FadeToColor.R - CurrentPixel.R));
            byte green = (byte)(CurrentPixel.G + Nearity * (FadeToColor.G - CurrentPixel.G));
            byte blue = (byte)(CurrentPixel.B + Nearity * (FadeToColor.B - CurrentPixel.B));

            // FromArgb with three components produces an opaque color, so any transparency in the
            // band is lost.
            CurrentPixel=Color.FromArgb(red,green,blue);
            Picture.SetPixel(x,y,CurrentPixel);
        }
    }
}
