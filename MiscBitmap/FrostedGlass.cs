using System;
using System.AddIn;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Views;

namespace MiscBitmap
{
    /// <summary>
    /// Plug-in that gives each pixel the averaged colour of a random nearby pixel; works on a copy
    /// of the host bitmap, 4 bytes per pixel read as B, G, R, A.
    /// </summary>
    [AddIn("Frosted Glass", Version = "1.0.0.0")]
    public class FrostedGlass : Bitmap1
    {
        public override void Initialize(BitmapObject1 hostObj)
        {
            host = hostObj;
            // The host fills region; width and height below are its size truncated to whole
            // pixels.
            chunk = host.GetBitmap(out region);
            width = (int)region.Width;
            height = (int)region.Height;

            // Dup the bitmap array
            newchunk = new byte[chunk.Length];
            // newchunk starts as a full copy so any pixel the filter loop never writes keeps its
            // source value.
            for (int i = 0; i < chunk.Length; i++)
                newchunk[i] = chunk[i];

            // Set default radius
            int rad = 5;

            // Kept as a double so width times height is formed in floating point rather than int
            // arithmetic.
            area = width;
            area = area * height;

            // Get Tool panel
            toolPanel = host.GetToolPanel();

            // Progress Bar only if area is large
            progressBar = null;
            // Only regions over 100000 pixels, for example 400 by 300 = 120000, get a progress
            // bar.
            if (area > 100000)
            {
                progressBar = new ProgressBar();
                progressBar.Background = Brushes.LightGray;
                progressBar.Foreground = Brushes.LimeGreen;
                progressBar.Width = 200;
                progressBar.Height = 20;
                progressBar.IsIndeterminate = true;
                progressBar.HorizontalAlignment = HorizontalAlignment.Right;
            }
            // Apply first time
            apply(rad);

            // Add a slider, hold apply based on size
            bool updateOnMove = width * height > 100000 ? false : true;
            // Small regions pass updateOnMove as true and large ones as false; the slider starts
            // at 5, matching the first apply.
            host.CreateSlider("Radius", "Radius", rad, 0, 10, "Radius of Frosting spread", updateOnMove);
        }
        Random random = new Random();
        
        /// <summary>
        /// Rebuilds newchunk from the untouched chunk, so repeated slider changes never compound; r
        /// is the neighbourhood radius in pixels.
        /// </summary>
        public void apply(int r)
        {
            if (progressBar != null)
                if (!toolPanel.Children.Contains(progressBar))
                    toolPanel.Children.Add(progressBar);

            // Holds one intensity per neighbour; r = 5 gives an 11 by 11 window, 121 slots.
            byte[] pixels = new byte[(1 + r * 2) * (1 + r * 2)];

            // Per-pixel histogram of 256 intensity levels, with colour sums per level so a level's
            // average colour can be taken later.
            const int histlen = 256;
            int[] hist = new int[histlen];
            uint[] B = new uint[histlen];
            uint[] G = new uint[histlen];
            uint[] R = new uint[histlen];
            uint[] A = new uint[histlen];

            // Point spread algorithm
            for (int y = 0; y < height; y++)
            {
                // Pumps the message loop once per row so the progress bar and UI stay responsive
                // during long runs.
                System.Windows.Forms.Application.DoEvents();

                // set up y validation
                int ny1 = y - r;
                // Window end is exclusive, so it is clamped to height.
                int ny2 = y + r + 1;
                if (ny1 < 0) ny1 = 0;
                if (ny2 > height) ny2 = height;

                for (int x = 0; x < width; x++)
                {
                    // src index
                    int srcindex = y * width * 4 + x * 4;

                    // Loop to get or-set values for X and Y
                    // Setup number Xs
                    int nx1 = x - r;
                    // As with rows, the exclusive end is clamped to width.
                    int nx2 = x + r + 1;
                    if (nx1 < 0) nx1 = 0;
                    if (nx2 > width) nx2 = width;

                    // Process the points for intensity
                    int pixelCount = 0;

                    // Initialize the intensity array
                    for (int i = 0; i < histlen; i++) hist[i] = 0;
                    // Sums are cleared for every pixel because each window has its own histogram.
                    for (int i = 0; i < histlen; i++) B[i] = 0;
                    for (int i = 0; i < histlen; i++) G[i] = 0;
                    for (int i = 0; i < histlen; i++) R[i] = 0;
                    for (int i = 0; i < histlen; i++) A[i] = 0;

                    for (int ny = ny1; ny < ny2; ny++)
                    {
                        // Check
                        if (ny >= 0)
                            if (ny < height)
                            {
                                // Src index of new y
                                int nsrcindex = ny * width * 4 + nx1 * 4;
                                for (int nx = nx1; nx < nx2; nx++)
                                {
                                    // get Intensity
                                    byte ii = intensityByte(chunk[nsrcindex + 0], chunk[nsrcindex + 1], chunk[nsrcindex + 2]);

                                    // pixels records the level of each sample, so a random slot
                                    // picks a level in proportion to how many samples share it.
                                    pixels[pixelCount] = ii;
                                    pixelCount++;

                                    // Update the histogram
                                    hist[ii]++;

                                    // uint sums cannot overflow here: at most 121 samples of 255
                                    // each at r = 10.
                                    B[ii] = B[ii] + chunk[nsrcindex + 0];
                                    G[ii] = G[ii] + chunk[nsrcindex + 1];
                                    R[ii] = R[ii] + chunk[nsrcindex + 2];
                                    A[ii] = A[ii] + chunk[nsrcindex + 3];
                                    nsrcindex += 4;
                                }
                            }
                    }

                    // No neighbours, keep the source pixel
                    if (pixelCount == 0)
                    {
                        if (srcindex <= newchunk.Length - 4)
                            for (int i = 0; i < 4; i++) newchunk[srcindex + i] = chunk[srcindex + i];
                        continue;
                    }

                    // Pick a random neighbour
                    int sampleindex = 0;
                    // Random is not thread-safe, so the draw is made under a lock.
                    lock (random)
                        sampleindex = random.Next(pixelCount);

                    // The chosen sample's level has hist of at least 1, so the divisions below
                    // never divide by zero.
                    int level = pixels[sampleindex];

                    if (srcindex <= newchunk.Length - 4)
                    {
                        // set the averaged colour including Alpha
                        newchunk[srcindex + 0] = (byte)(B[level] / hist[level]);
                        newchunk[srcindex + 1] = (byte)(G[level] / hist[level]);
                        newchunk[srcindex + 2] = (byte)(R[level] / hist[level]);
                        newchunk[srcindex + 3] = (byte)(A[level] / hist[level]);
                    }
                    else
                    {
                        // Reached only when the buffer is shorter than the region.
                        break;
                    }

                    // clear pixels
                    for (int i = 0; i < pixelCount; i++) pixels[i] = 0;
                }
            }
            //Chunk has been modified, put back into Host
            host.SetBitmap(newchunk, region);

            // Removed after SetBitmap, so the bar stays visible for the whole pass.
            if (progressBar != null)
                if (toolPanel.Children.Contains(progressBar))
                    toolPanel.Children.Remove(progressBar);
        }

        /// <summary>
        /// Luma with weights in 16.16 fixed point; they add to 65536, so white (255, 255, 255) maps
        /// to exactly 255 and the result always fits a byte.
        /// </summary>
        public byte intensityByte(byte B, byte G, byte R) {
            return (byte)((B * 7471 + G * 38470 + R * 19595) >> 16);
        }

        public override void SliderChanged(string name, double val)
        {
            // The slider value is truncated to a whole radius, for example 3.7 becomes 3.
            apply((int)val);
        }

        public override void ColorUpdate(Color color, bool isFill)
        {
        }

        public override void Shutdown()
        {
        }

        private BitmapObject1 host;
        private byte[] chunk;
        private byte[] newchunk;
        private int width;
        private int height;
        private Rect region;
        private ProgressBar progressBar;
        private StackPanel toolPanel;
        private double area;
    }
}
