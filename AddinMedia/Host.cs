using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using AddinMediaViews;

namespace AddinMedia
{
    /// <summary>
    /// The host's containers: a name to a list of items, shared by its bitmap and create objects.
    /// </summary>
    public class Containers : Dictionary<string, ArrayList>
    {
        // The container that CreateShape and CreateBitmap of a create tool add to.
        public const string Default = "Drawing";

        public Containers()
        {
            Add(Default, new ArrayList());
        }

        public List<T> Items<T>(string container)
        {
            return this[container].OfType<T>().ToList();
        }
    }

    /// <summary>
    /// The host object of a bitmap tool: hands out one image and takes back what the tool makes
    /// of it.
    /// </summary>
    public class BitmapHost : BitmapObject1
    {
        private byte[] pixels;
        private Rect region;
        private Containers containers;
        private StackPanel toolPanel = new StackPanel();
        private Dictionary<string, Slider> sliders = new Dictionary<string, Slider>();

        public BitmapHost(byte[] pixels, Rect region, Containers containers)
        {
            this.pixels = pixels;
            this.region = region;
            this.containers = containers;
        }

        /// <summary>
        /// The image as the tool last put it back with SetBitmap.
        /// </summary>
        public byte[] Pixels { get { return pixels; } }

        /// <summary>
        /// A slider that the tool created, or null.
        /// </summary>
        public Slider FindSlider(string name)
        {
            Slider slider;
            sliders.TryGetValue(name, out slider);
            return slider;
        }

        public override byte[] GetBitmap(out Rect region)
        {
            region = this.region;
            return pixels;
        }

        public override bool SetBitmap(byte[] pixels, Rect region)
        {
            if (region != this.region || pixels.Length != this.pixels.Length)
                return false;
            // A copy, so the array the tool keeps working on is not the host's image.
            this.pixels = (byte[])pixels.Clone();
            return true;
        }

        public override bool CreateBitmap(Bitmap bitmap, string container)
        {
            if (!containers.ContainsKey(container))
                return false;
            containers[container].Add(bitmap);
            return true;
        }

        public override void SetColor(Color color, bool isFill)
        {
            Console.WriteLine((isFill ? "Fill colour: " : "Line colour: ") + color);
        }

        public override void StatusBarText(string text)
        {
            Console.WriteLine(text);
        }

        public override void CreateSlider(string name, string caption, double val, double min, double max, string tooltips, bool updateOnMove)
        {
            Slider slider = new Slider();
            slider.Minimum = min;
            slider.Maximum = max;
            slider.Value = val;
            slider.ToolTip = tooltips;
            sliders[name] = slider;
            toolPanel.Children.Add(slider);
        }

        public override StackPanel GetToolPanel()
        {
            return toolPanel;
        }

        public override string[] GetContainer()
        {
            return containers.Keys.ToArray();
        }

        public override Shape FetchShape(string container, int index)
        {
            return containers.Items<Shape>(container)[index];
        }

        public override IList<Shape> FetchShapes(string container)
        {
            return containers.Items<Shape>(container);
        }

        public override Path FetchPath(string container, int index)
        {
            return containers.Items<Path>(container)[index];
        }

        public override IList<Path> FetchPaths(string container)
        {
            return containers.Items<Path>(container);
        }

        public override Bitmap FetchBitmap(string container, int index)
        {
            return containers.Items<Bitmap>(container)[index];
        }

        public override IList<Bitmap> FetchBitmaps(string container)
        {
            return containers.Items<Bitmap>(container);
        }

        public override Text FetchText(string container, int index)
        {
            return containers.Items<Text>(container)[index];
        }

        public override IList<Text> FetchTexts(string container)
        {
            return containers.Items<Text>(container);
        }
    }

    /// <summary>
    /// The host object of a create tool: what the tool creates or saves goes into the host's
    /// containers.
    /// </summary>
    public class CreateHost : CreateObject1
    {
        private Containers containers;

        public CreateHost(Containers containers)
        {
            this.containers = containers;
        }

        public override string[] GetContainer()
        {
            return containers.Keys.ToArray();
        }

        public override void CreateShape(Shape shape)
        {
            containers[Containers.Default].Add(shape);
        }

        public override void CreateBitmap(Bitmap bitmap)
        {
            containers[Containers.Default].Add(bitmap);
        }

        public override bool Save(ArrayList list, string container)
        {
            containers[container] = list;
            return true;
        }
    }
}
