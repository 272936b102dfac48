/*
 * Wraps a view-side Shape as an IShapeContract so it can cross the add-in boundary. Each Get
 * method reads the matching property at call time, and VectorPath is exposed as GetPathGeometry.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using AddinMediaViews;
using Contracts;

namespace AddinMediaAdapters
{
    public partial class ShapeV2CAdapter : ContractBase, IContract, IShapeContract
    {
        private Shape _view;

        public ShapeV2CAdapter(Shape view)
        {
            _view = view;
        }

        public static IShapeContract V2CAdapter(Shape view)
        {
            return new ShapeV2CAdapter(view);
        }
        public static Shape C2VAdapter(IShapeContract contract)
        {
            // Unwrapping is a cast, so it only succeeds for contracts this class created, and it
            // returns the same Shape instance that was wrapped.
            return ((ShapeV2CAdapter)contract)._view;
        }

        public bool GetStatus()
        {
            return _view.Status;
        }
        public string GetTyp()
        {
            return _view.Type;
        }
        public int GetLevel()
        {
            return _view.Level;
        }
        public Point GetOffset()
        {
            return _view.Offset;
        }
        public PathGeometry GetPathGeometry()
        {
            return _view.VectorPath;
        }
        public Pen GetLinePen()
        {
            return _view.LinePen;
        }
        public Brush GetFillBrush()
        {
            return _view.FillBrush;
        }
    }
}
