/*
 * Defines abstract views for two kinds of add-in loaded through the System.AddIn pipeline, plus
 * the host objects they receive and the drawing items they exchange. An add-in deriving from
 * Create1 or Bitmap1 is given a host object in Initialize and calls back through it to list
 * containers, fetch items or submit new ones. Bitmap1 also receives slider, color and shutdown
 * notifications. Shape and Bitmap have settable members, while Path and Text are read-only.
 */
using System;
using System.AddIn.Pipeline;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using System.Windows.Controls;

namespace Views
{
    /// <summary>
    /// AddInBase marks Create1 as a base that add-ins derive from, and Initialize is where such an
    /// add-in receives its CreateObject1.
    /// </summary>
    [AddInBase]
    public abstract class Create1
    {
        abstract public void Initialize(CreateObject1 host);
    }

    public abstract class CreateObject1
    {
        abstract public string[] GetContainers();
        abstract public void CreateShape(Shape shape);
        abstract public void CreateBitmap(Bitmap bitmap);
        /// <summary>
        /// Save takes a non-generic ArrayList, so the types of its elements are not checked at
        /// compile time.
        /// </summary>
        abstract public bool Save(ArrayList list, string container);
    }

    [AddInBase]
    public abstract class Bitmap1
    {
        //interface
        abstract public void Initialize(BitmapObject1 host);
        //callbacks
        abstract public void SliderChanged(string name, double val);
        abstract public void ColorUpdate(Color color, bool isFill);
        abstract public void Shutdown();
    }

    public abstract class BitmapObject1
    {
        //host interface
        abstract public byte[] GetBitmap(out Rect region);
        /// <summary>
        /// SetBitmap takes the same pixel-and-region pair that GetBitmap returns, with the region
        /// coming back through an out parameter.
        /// </summary>
        abstract public bool SetBitmap(byte[] pixels, Rect region);
        abstract public bool CreateBitmap(Bitmap bitmap, string container);
        abstract public void SetColor(Color color, bool isFill);
        abstract public void StatusBarText(string text);
        abstract public void CreateSlider(string name, string caption, 
            double val, double min, double max, string tooltips, 
            bool updateOnMove);
        abstract public StackPanel GetToolPanel();

        //containers
        abstract public string[] GetContainers();

        /// <summary>
        /// Each item kind has an index-based fetch and a whole-list fetch, both scoped to a
        /// container name.
        /// </summary>
        abstract public Shape FetchShape(string container, int index);
        abstract public IList<Shape> FetchShapes(string container);

        abstract public Path FetchPath(string container, int index);
        abstract public IList<Path> FetchPaths(string container);

        abstract public Bitmap FetchBitmap(string container, int index);
        abstract public IList<Bitmap> FetchBitmaps(string container);

        abstract public Text FetchText(string container, int index);
        abstract public IList<Text> FetchTexts(string container);
    }

    #region Shapes
    /// <summary>
    /// Every Shape member has a setter, unlike Path and Text, which expose only getters.
    /// </summary>
    public abstract class Shape
    {
        //Common
        abstract public bool Status { get; set; }
        abstract public string Type { get; set; }
        abstract public int Level { get; set; }
        abstract public Point Offset { get; set; }

        abstract public System.Windows.Media.PathGeometry VectorPath { get; set; }
        abstract public Pen LinePen { get; set; }
        abstract public Brush FillBrush { get; set; }
    }
    public abstract class Path
    {
        //Common
        abstract public bool Status { get; }
        abstract public string Type { get; }
        abstract public int Level { get; }
        abstract public Point Offset { get; }

        abstract public Point[] Plots { get; }
        abstract public System.Windows.Media.PathFigure Figure { get; }
    }
    public abstract class Bitmap
    {
        //Common
        abstract public bool Status { get; set; }
        abstract public int Level { get; set; }

        abstract public Rect Region { get; set; }
        /// <summary>
        /// Pixels is a raw byte array paired with Region, and this view does not fix its layout.
        /// </summary>
        abstract public byte[] Pixels { get; set; }
    }
    public abstract class Text
    {
        //Common
        abstract public bool Status { get; }
        abstract public int Level { get; }
        abstract public Point Offset { get; }
        abstract public Pen LinePen { get; }
        abstract public FormattedText Format { get; }
    }
    #endregion Shapes
}
