/*
 * Defines the contract between a drawing host and its add-ins as abstract classes, plus two
 * concrete data holders. An add-in derives from Create1 or Bitmap1 and receives, through
 * Initialize, a host object (CreateObject1 or BitmapObject1). That host's abstract methods are the
 * add-in's only way back into the host: reading and writing pixels, adding shapes or bitmaps, and
 * fetching items by container. Shape and Bitmap are abstract item types an add-in implements,
 * while Path and Text are plain property bags with no logic of their own.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

//********** IMPORTANT
//
// This source code does not use the System.Windows.Forms
// framework namespace
//
//**********
namespace AddinMediaViews
{
    //new public use
    public abstract class Create1
    {
        /// <summary>
        /// No other member of Create1 supplies the host, so an implementation must keep this
        /// reference to create shapes, create bitmaps or save later.
        /// </summary>
        public abstract void Initialize(CreateObject1 host);
    }

    //new public use
    public abstract class CreateObject1
    {
        public abstract string[] GetContainer();
        public abstract void CreateShape(Shape shape);
        public abstract void CreateBitmap(Bitmap bitmap);
        public abstract bool Save(ArrayList list, string container);
    }

    //public interface use
    public abstract class Bitmap1
    {
        public abstract void Initialize(BitmapObject1 host);
        public abstract void SliderChanged(string name, double val);
        public abstract void ColorUpdate(Color color, bool isFill);
        public abstract void Shutdown();
    }

    //public interface use
    public abstract class BitmapObject1
    {
        /// <summary>
        /// The pixels come back as the return value and the area they cover comes back through the
        /// out parameter; SetBitmap takes the same pair back in.
        /// </summary>
        public abstract byte[] GetBitmap(out Rect region);
        public abstract bool SetBitmap(byte[] pixels, Rect region);
        public abstract bool CreateBitmap(Bitmap bitmap, string container);
        public abstract void SetColor(Color color, bool isFill);
        public abstract void StatusBarText(string text);
        public abstract void CreateSlider(string name, string caption, double val, double min, double max, string tooltips, bool updateOnMove);
        public abstract StackPanel GetToolPanel();

        //new public use
        public abstract string[] GetContainer();

        //new public use
        public abstract Shape FetchShape(string container, int index);
        public abstract IList<Shape> FetchShapes(string container);

        //new public use
        public abstract Path FetchPath(string container, int index);
        public abstract IList<Path> FetchPaths(string container);

        //new public use
        public abstract Bitmap FetchBitmap(string container, int index);
        public abstract IList<Bitmap> FetchBitmaps(string container);

        //new public use
        public abstract Text FetchText(string container, int index);
        public abstract IList<Text> FetchTexts(string container);
    }

    //add-ins derive from this class
    public abstract class Shape
    {
        /// <summary>
        /// Every member is an abstract property, so the deriving add-in decides how each value is
        /// stored and whether setting it has side effects.
        /// </summary>
        public abstract bool Status { get; set; }
        public abstract string Type { get; set; }
        public abstract int Level { get; set; }
        public abstract Point Offset { get; set; }
        public abstract PathGeometry VectorPath { get; set; }
        public abstract Pen LinePen { get; set; }
        public abstract Brush FillBrush { get; set; }
    }

    //consider this a concrete default platform class
    public class Path
    {
        /// <summary>
        /// Fields start at language defaults: false, null, 0 and (0,0). A Path built with the
        /// parameterless constructor therefore has no type, plots or figure until they are
        /// assigned.
        /// </summary>
        private bool _status;
        private string _type; //blind container
        private int _level;
        private Point _offset;
        private Point[] _plots;
        private PathFigure _figure;

        public Path(){}
        /// <summary>
        /// Only the status can be given at construction; every other field is filled through its
        /// property afterwards.
        /// </summary>
        public Path(bool status){ _status = status; }

        //expose only so that parent object may modify directly
        public bool Status{ get{ return _status; } set{ _status = value; } }
        public string Type { get{ return _type; } set{ _type = value; } }
        public int Level { get{return _level; } set{ _level = value; } }
        public Point Offset { get{ return _offset; } set{ _offset = value; } }
        /// <summary>
        /// The getter returns the stored array itself, so changing its elements through this
        /// property changes this Path's plots without the setter running.
        /// </summary>
        public Point[] Plots { get{ return _plots; } set{ _plots = value; } }
        public PathFigure Figure { get{ return _figure; } set{ _figure = value; } }
    }

    //add-ins derive from this class
    public abstract class Bitmap
    {
        public abstract bool Status { get; set; }
        public abstract int Level { get; set; }
        public abstract Rect Region { get; set; }
        /// <summary>
        /// Pixels is an array, so whatever the getter returns can be modified in place by the
        /// caller unless the implementation hands out its own separate array.
        /// </summary>
        public abstract byte[] Pixels { get; set; }
    }

    //consider this a concrete default platform class
    public class Text
    {
        /// <summary>
        /// As in Path, a new Text has a null pen and null formatted text until they are assigned,
        /// so readers must allow for null.
        /// </summary>
        private bool _status;
        private int _level;
        private Point _offset;
        private Pen _linepen;
        private FormattedText _format;

        public Text(){}
        public Text(bool status){ _status = status; }

        public bool Status { get{ return this._status; } set{ _status = value; } }
        public int Level { get{return _level; } set{ _level = value; } }
        public Point Offset { get{ return _offset; } set{ _offset = value; } }
        public Pen LinePen { get{ return _linepen; } set{ _linepen = value; } }
        public FormattedText Format { get{ return _format; } set{ _format = value; } }
    }
}
