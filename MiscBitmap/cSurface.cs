/*
 * Wraps a 32-bit pixel buffer for a rectangular region, stored four bytes per pixel in B, G, R, A
 * order, and provides image operations on it. getBilinear samples at fractional coordinates by
 * reading up to four neighbours through getColor and mixing them in BlendColors with integer
 * weights. getShape turns the first and last points of a path into a line across the region and
 * builds the polygon on one side of it, reporting where the line meets the region's edges.
 * adjustOffset rebuilds a buffer by copying each pixel from a per-pixel source coordinate.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using Views;

namespace MiscBitmap
{
    public class cSurface
    {
        // Base class the holds the raw image data, perform ops

        private int width;
        private int height;
        /// <summary>
        /// Bytes per row; rows are packed with no padding, so this is four times the width.
        /// </summary>
        private int rowstride;
        /// <summary>
        /// Holds the caller's array itself, not a copy, so later writes to that array are seen
        /// here.
        /// </summary>
        private byte[] chunk;
        private Rect region;

        public cSurface(byte[] chunk, Rect region)
        {
            this.chunk = chunk;
            this.region = region;

            // Fractional region sizes are truncated, so a region 10.7 wide gives a width of 10
            // pixels.
            this.width = (int)region.Width;
            this.height = (int)region.Height;
            this.rowstride = this.width * 4;
        }

        // given a sub pixel position get a pixel color
        public System.Windows.Media.Color getBilinear(float x, float y)
        {
            // Coordinates outside the pixel grid give fully transparent; a point at exactly x ==
            // width is already outside.
            if (x < 0 || y < 0 || x >= width || y >= height)
            {
                return Colors.Transparent;
            }

            int x0 = (int)Math.Floor(x);
            // Fractional parts become weights out of 256; for x = 2.25, x0 = 2, xa = 64 and nxa =
            // 192.
            uint xa = (uint)(256f * (x - x0));
            uint nxa = (uint)(256f - xa);

            int y0 = (int)Math.Floor(y);
            uint ya = (uint)(256f * (y - y0));
            uint nya = (uint)(256f - ya);

            // The four corner weights always sum to 65536; for x = 2.25 and y = 3.5 they are
            // 24576, 8192, 24576 and 8192.
            uint f1 = nxa * nya;
            uint f2 = xa * nya;
            uint f3 = nxa * ya;
            uint f4 = xa * ya;

            int nx = x0 + 1;
            // The last column or row has no next pixel, so the sample repeats the edge pixel
            // instead of reading past it.
            if (x0 == width - 1) nx = x0;

            int ny = y0 + 1;
            if (y0 == height - 1) ny = y0;

            System.Windows.Media.Color c1 = getColor(x0, y0, 0);
            // The offset argument is 0 or 1 whole pixels to the right, so c2 and c4 are the
            // right-hand neighbours of c1 and c3.
            System.Windows.Media.Color c2 = getColor(x0, y0, nx - x0);
            System.Windows.Media.Color c3 = getColor(x0, ny, 0);
            System.Windows.Media.Color c4 = getColor(x0, ny, nx - x0);
            return BlendColors(c1, f1, c2, f2, c3, f3, c4, f4);

        }

        private System.Windows.Media.Color getColor(int x, int y, int offset)
        {
            // Byte position of the pixel, moved offset whole pixels to the right.
            int index = y * this.rowstride + x * 4 + offset * 4;
            // An index beyond Length - 2 gives the default Color, with all four channels zero.
            if (index > chunk.Length - 2)
            {
                return new System.Windows.Media.Color();
            }
            else
                return System.Windows.Media.Color.FromArgb(chunk[index + 3], chunk[index + 2], chunk[index + 1], chunk[index + 0]);
        }

        private System.Windows.Media.Color BlendColors(System.Windows.Media.Color c1, uint f1,
            System.Windows.Media.Color c2, uint f2,
            System.Windows.Media.Color c3, uint f3,
            System.Windows.Media.Color c4, uint f4)
        {
            // Get the alpha - it will be used in any case
            uint a = c1.A * f1 + c2.A * f2 + c3.A * f3 + c4.A * f4;
            // The alpha sum is in units of 1/65536; adding half a unit before the shift rounds it,
            // so four opaque samples give 255 * 65536 and na = 255.
            uint na = (a + 32768) >> 16;

            uint iR, iG, iB;
            // A rounded alpha of zero sets the colour to black; this also keeps the division by a
            // from running when the alpha sum is zero.
            if (na == 0)
            {
                iB = 0;
                iG = 0;
                iR = 0;
            }
            else
            {
                // Channels are weighted by alpha so transparent samples do not pull the colour;
                // dividing by a (not na) drops the 65536 scale.
                iB = (uint)((c1.A * c1.B * f1) + (c2.A * c2.B * f2) + (c3.A * c3.B * f3) + (c4.A * c4.B * f4)) / a;
                // With weights summing to 65536, each weighted sum peaks at 255 * 255 * 65536 =
                // 4,261,478,400, which still fits in a uint before the division.
                iG = (uint)((c1.A * c1.G * f1) + (c2.A * c2.G * f2) + (c3.A * c3.G * f3) + (c4.A * c4.G * f4)) / a;
                iR = (uint)((c1.A * c1.R * f1) + (c2.A * c2.R * f2) + (c3.A * c3.R * f3) + (c4.A * c4.R * f4)) / a;
            }
            // The channels are alpha-weighted averages divided by the alpha sum, so the result is
            // straight colour paired with the rounded alpha.
            return System.Windows.Media.Color.FromArgb((byte)na, (byte)iR, (byte)iG, (byte)iB);
        }

        /// <summary>
        /// Uses only the first and last entries of path.Plots, so the path needs at least one
        /// point. start and end begin as the region's top-left and bottom-right corners and are
        /// replaced by the rounded points where the line crosses the region's edges.
        /// </summary>
        private System.Windows.Media.Geometry getShape(Path path, out System.Windows.Point start, out System.Windows.Point end)
        {
            start = new System.Windows.Point(region.Left, region.Top);
            end = new System.Windows.Point(region.Right, region.Bottom);


            double left, right, top, bot;

            PathGeometry geo = new PathGeometry();
            Point p1 = path.Plots[0];
            Point p2 = path.Plots[path.Plots.Length - 1];

            // Determine which point is left.
            if (p1.X < p2.X)
            {
                // After this, top and bot are the Y values of the left and right points, not the
                // smaller and larger Y.
                left = p1.X;
                top = p1.Y;
                right = p2.X;
                bot = p2.Y;
            }
            else
            {
                left = p2.X;
                top = p2.Y;
                right = p1.X;
                bot = p1.Y;
            }

            // Gradient simulation given portion is not top or bottom rect.
            // Along region Top hypotenuse H = b/ (cos theta)
            // Distance from line to the adjacent 'a' = Cos theta * H
            // so x1 = a + cos theta * b / cos theta

            double a = Math.Abs(region.Top - top);
            // Together with a, this is the vertical distance from the left point's Y to the
            // region's bottom edge.
            double c = Math.Abs(region.Bottom - top);
            double H = Math.Sqrt((right - left) * (right - left) + (bot - top) * (bot - top));
            // theta is the line's angle from the vertical, since its cosine is the vertical rise
            // over the length; a vertical line gives theta = 0.
            double theta = Math.Acos(Math.Abs(bot - top) / H);

            // tan theta times a vertical distance gives the sideways shift along the line, so x1
            // and x2 are the horizontal moves to the top and bottom edges. Example: points (0,0)
            // and (10,10) give tan theta = 1, so a region spanning Y 5 to 20 gives x1 = 5 and x2 =
            // 20.
            double x1 = Math.Tan(theta) * a;
            double x2 = Math.Tan(theta) * c;

            // With Y growing downward, this branch is a line falling from left to right; the
            // figure follows the line and closes along the right side, covering the upper-right
            // part of the region.
            if (top < bot)
            {
                // P1 is top point
                PathFigure halfarea = new PathFigure();

                // The left point is above the region, so the line meets the top edge x1 to its
                // right.
                if (top < region.Top)
                {
                    halfarea.StartPoint = new Point(left + x1, region.Top);
                    start = new Point(Math.Round(left + x1), region.Top);
                }
                else
                {
                    // Here the top crossing lies x1 to the left; if that is past the left edge,
                    // the line enters through the left side, x3 below the top corner.
                    if (left - x1 < region.Left)
                    {
                        double x3 = Math.Abs(left - x1 - region.Left) / Math.Tan(theta);
                        halfarea.StartPoint = new Point(region.Left, region.Top);
                        start = new Point(region.Left, Math.Round(region.Top + x3, MidpointRounding.ToEven));
                        halfarea.Segments.Add(new LineSegment(new Point(region.Left, region.Top + x3), true));
                    }
                    else
                    {
                        halfarea.StartPoint = new Point(left - x1, region.Top);
                        start = new Point(Math.Round(left - x1, MidpointRounding.ToEven), region.Top);
                    }
                }
                // If the bottom crossing lies past the right edge, the line leaves through the
                // right side, x4 above the bottom corner.
                if (left + x2 > region.Right)
                {
                    double x4 = Math.Abs((left + x2 - region.Right) / Math.Tan(theta));
                    end = new Point(region.Right, Math.Round(region.Bottom - x4, MidpointRounding.ToEven));
                    halfarea.Segments.Add(new LineSegment(new Point(region.Right, region.Bottom - x4), true));
                }
                else
                {
                    end = new Point(Math.Round(left + x2, MidpointRounding.ToEven), region.Bottom);
                    halfarea.Segments.Add(new LineSegment(new Point(left + x2, region.Bottom), true));
                    halfarea.Segments.Add(new LineSegment(new Point(region.Right, region.Bottom), true));
                }
                halfarea.Segments.Add(new LineSegment(new Point(region.Right, region.Top), true));
                geo.Figures.Add(halfarea);
            }
            else
            {
                // A line rising from left to right: the figure follows it and closes along the
                // left side, covering the upper-left part of the region.
                PathFigure halfarea = new PathFigure();
                if (left + x1 > region.Right)
                {
                    double x6 = Math.Abs(left + x1 - region.Right) / Math.Tan(theta);
                    halfarea.StartPoint = new Point(region.Right, region.Top);
                    start = new Point(region.Right, Math.Round(region.Top + x6, MidpointRounding.ToEven));
                    halfarea.Segments.Add(new LineSegment(new Point(region.Right, region.Top + x6), true));
                }
                else
                {
                    halfarea.StartPoint = new Point(left + x1, region.Top);
                    start = new Point(Math.Round(left + x1, MidpointRounding.ToEven), region.Top);
                }
                // The left point is below the region, so the bottom crossing is x2 to its right.
                if (top > region.Bottom)
                {
                    end = new Point(Math.Round(left + x2, MidpointRounding.ToEven), region.Bottom);
                    halfarea.Segments.Add(new LineSegment(new Point(left + x2, region.Bottom), true));
                    halfarea.Segments.Add(new LineSegment(new Point(region.Left, region.Bottom), true));

                }
                else if (left - x2 < region.Left)
                {
                    // The bottom crossing is past the left edge, so the line leaves through the
                    // left side, x7 above the bottom corner.
                    double x7 = Math.Abs((left - x2 - region.Left) / Math.Tan(theta));
                    end = new Point(region.Left, Math.Round(region.Bottom - x7, MidpointRounding.ToEven));
                    halfarea.Segments.Add(new LineSegment(new Point(region.Left, region.Bottom - x7), true));
                }
                else
                {
                    end = new Point(Math.Round(left - x2, MidpointRounding.ToEven), region.Bottom);
                    halfarea.Segments.Add(new LineSegment(new Point(left - x2, region.Bottom), true));
                    halfarea.Segments.Add(new LineSegment(new Point(region.Left, region.Bottom), true));
                }

                halfarea.Segments.Add(new LineSegment(new Point(region.Left, region.Top), true));
                geo.Figures.Add(halfarea);
            }
            return geo;
        }


        /// <summary>
        /// Builds a buffer of the same length in which pixel (x, y) is copied from source pixel
        /// offset[x, y]; offset must be at least w by h and is indexed [x, y]. Coordinates are
        /// truncated to whole pixels, and a source point outside the w by h grid leaves that pixel
        /// zero, so fully transparent.
        /// </summary>
        private byte[] adjustOffset(byte[] srcchunk, Point[,] offset, int w, int h, int rs)
        {
            byte[] dest = new byte[srcchunk.Length];
            int L = 0;
            // L moves four bytes per pixel even when the copy is skipped, so destination rows are
            // packed at w * 4 while the source is read with stride rs.
            for (int y = 0; y < h; y++)
            {
                for (int x = 0; x < w; x++)
                {
                    if (offset[x, y].Y >= 0 && offset[x, y].Y < h && offset[x, y].X >= 0 && offset[x, y].X < w)
                    {
                        dest[L] = srcchunk[(int)offset[x, y].Y * rs + (int)offset[x, y].X * 4];
                        dest[L + 1] = srcchunk[(int)offset[x, y].Y * rs + (int)offset[x, y].X * 4 + 1];
                        dest[L + 2] = srcchunk[(int)offset[x, y].Y * rs + (int)offset[x, y].X * 4 + 2];
                        dest[L + 3] = srcchunk[(int)offset[x, y].Y * rs + (int)offset[x, y].X * 4 + 3];
                    }
                    L = L + 4;
                }
            }
            return dest;
        }
    }
}
