/*
 * Registers the add-ins in the Pipeline folder beside the executable and runs the one named by the
 * first argument, or lists them all when no argument is given. A bitmap tool gets an image decoded
 * to BGRA32 bytes inside a BitmapHost, then one SliderChanged call per Name=value argument, then
 * Shutdown, and afterwards the host's pixels are written out as PNG. A create tool is initialized
 * with a CreateHost over the same Containers, and then each container's item count is printed. The
 * exit code is 1 for bad usage or an unknown name, and 0 otherwise.
 */
using System;
using System.AddIn.Hosting;
using System.Collections.ObjectModel;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using AddinMediaViews;

namespace AddinMedia
{
    /// <summary>
    /// Console host: finds the tools in the Pipeline folder beside the exe and runs one of them.
    /// STA, since the tools build WPF controls on the host's thread.
    /// </summary>
    public static class Program
    {
        private const string Usage = "usage: AddinMedia [\"bitmap tool\" in.png out.png [Name=value ...] | \"create tool\"]";

        [STAThread]
        public static int Main(string[] args)
        {
            string pipeline = System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Pipeline");
            // Update rebuilds the pipeline cache and returns its warnings; it must run before
            // FindAddIns, or add-ins added since the last run are not found.
            foreach (string warning in AddInStore.Update(pipeline))
                Console.WriteLine(warning);
            Collection<AddInToken> bitmapTools = AddInStore.FindAddIns(typeof(Bitmap1), pipeline);
            Collection<AddInToken> createTools = AddInStore.FindAddIns(typeof(Create1), pipeline);

            if (args.Length == 0)
            {
                List(bitmapTools, createTools);
                return 0;
            }

            Containers containers = new Containers();
            // Bitmap tools are searched first, so a name that exists in both lists always runs as
            // a bitmap tool.
            AddInToken token = Find(bitmapTools, args[0]);
            if (token != null)
            {
                // The tool name, input path and output path are all required, so ["Blur",
                // "in.png", "out.png"] with Length 3 is the smallest valid call.
                if (args.Length < 3)
                {
                    Console.WriteLine(Usage);
                    return 1;
                }
                RunBitmapTool(token, args, containers);
                return 0;
            }
            token = Find(createTools, args[0]);
            if (token != null)
            {
                // The tool lives in the host's own domain, as the bitmap tools do.
                Create1 tool = token.Activate<Create1>(AppDomain.CurrentDomain);
                tool.Initialize(new CreateHost(containers));
                foreach (string name in containers.Keys)
                    Console.WriteLine(name + ": " + containers[name].Count + " items");
                return 0;
            }

            Console.WriteLine("No tool named \"" + args[0] + "\".");
            List(bitmapTools, createTools);
            return 1;
        }

        private static void RunBitmapTool(AddInToken token, string[] args, Containers containers)
        {
            // GetFullPath makes a relative argument usable as an absolute Uri, and OnLoad decodes
            // the whole image at once rather than on first use.
            BitmapFrame frame = BitmapFrame.Create(new Uri(System.IO.Path.GetFullPath(args[1])),
                BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
            // Converting to Bgra32 fixes the size at 4 bytes per pixel: a 10×5 image gives a
            // stride of 40 and a buffer of 200 bytes.
            BitmapSource image = new FormatConvertedBitmap(frame, PixelFormats.Bgra32, null, 0);
            int width = image.PixelWidth;
            int height = image.PixelHeight;
            byte[] pixels = new byte[width * height * 4];
            image.CopyPixels(pixels, width * 4, 0);
            // The region starts at the origin and covers the whole image, matching the buffer's
            // dimensions.
            BitmapHost host = new BitmapHost(pixels, new Rect(0, 0, width, height), containers);

            // Activated in the host's own domain: the tool panel and the tool's progress bar must
            // stay on one thread and domain.
            Bitmap1 tool = token.Activate<Bitmap1>(AppDomain.CurrentDomain);
            tool.Initialize(host);
            for (int i = 3; i < args.Length; i++)
            {
                // The count of 2 keeps any later '=' inside the value; "Radius" with no '=' yields
                // one element, which the check below skips.
                string[] pair = args[i].Split(new char[] { '=' }, 2);
                Slider slider = host.FindSlider(pair[0]);
                double val;
                // The null and length tests come before pair[1] is read, and the invariant culture
                // makes "1.5" parse the same under every locale.
                if (slider == null || pair.Length < 2
                    || !double.TryParse(pair[1], NumberStyles.Float, CultureInfo.InvariantCulture, out val))
                {
                    Console.WriteLine("Skipped " + args[i] + ": the tool has no slider by that name, or no number was given.");
                    continue;
                }
                // The slider keeps the value within its range.
                slider.Value = val;
                // The tool gets the value read back from the slider, so "Radius=50" on a slider
                // whose maximum is 10 arrives as 10.
                tool.SliderChanged(pair[0], slider.Value);
            }
            // host.Pixels is read only after Shutdown, so the saved image includes everything the
            // tool did up to that point.
            tool.Shutdown();

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(
                BitmapSource.Create(width, height, 96, 96, PixelFormats.Bgra32, null, host.Pixels, width * 4)));
            // File.Create replaces any existing file at the output path.
            using (FileStream stream = File.Create(args[2]))
                encoder.Save(stream);
        }

        /// <summary>
        /// Returns the first token whose name matches exactly, case included, or null when none
        /// does.
        /// </summary>
        private static AddInToken Find(Collection<AddInToken> tokens, string name)
        {
            foreach (AddInToken token in tokens)
                if (token.Name == name)
                    return token;
            return null;
        }

        private static void List(Collection<AddInToken> bitmapTools, Collection<AddInToken> createTools)
        {
            Console.WriteLine("Bitmap tools:");
            foreach (AddInToken token in bitmapTools)
                Console.WriteLine("  " + token.Name);
            Console.WriteLine("Create tools:");
            foreach (AddInToken token in createTools)
                Console.WriteLine("  " + token.Name);
        }
    }
}
