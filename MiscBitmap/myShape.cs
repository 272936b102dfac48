/*
 * A plain holder for a shape's members; each override stores and returns its value unchanged, with
 * no checks: status flag, type string, level, offset point, line pen, fill brush and vector path
 * geometry. The pen, brush and geometry are kept by reference, so changes made to those objects
 * after assignment show through the getters.
 */
using System;
using System.Windows;
using System.Windows.Media;
using Views;

namespace MiscBitmap
{
    public class myShape : Shape 
    {
        private bool _status;
        private string _type;
        private int _level;
        private Point _offset;
        private PathGeometry _vectorpath;
        private Pen _linepen;
        private Brush _fillbrush;

        override public bool Status
        {
            set { _status = value; }
            get { return _status; }
        }
        override public string Type
        {
            set { _type = value; }
            get { return _type; }
        }
        override public int Level
        {
            set { _level = value; }
            get { return _level; }
        }
        override public Point Offset
        {
            set { _offset = value; }
            get { return _offset; }
        }
        override public Pen LinePen
        {
            set { _linepen = value; }
            get { return _linepen; }
        }
        override public Brush FillBrush
        {
            set { _fillbrush = value; }
            get { return _fillbrush; }
        }
        override public PathGeometry VectorPath
        {
            set { _vectorpath = value; }
            get { return _vectorpath; }
        }
    }
}
