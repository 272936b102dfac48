/*
 * Exposes a view-side Path through IPathContract for the add-in boundary. Each Get method returns
 * the view's current property when called, and the static pair converts list items in both
 * directions.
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
    public partial class PathV2CAdapter : ContractBase, IContract, IPathContract
    {
        private Path _view;

        public PathV2CAdapter(Path view)
        {
            _view = view;
        }

        public static IPathContract V2CAdapter(Path view)
        {
            return new PathV2CAdapter(view);
        }
        public static Path C2VAdapter(IPathContract contract)
        {
            // This casts, so it only works on contracts created by this class; any other non-null
            // IPathContract throws InvalidCastException.
            return ((PathV2CAdapter)contract)._view;
        }

        public bool GetStatus()
        {
            return _view.Status;
        }
        /// <summary>
        /// The contract method is spelled GetTyp but reads the view's Type property.
        /// </summary>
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
        public Point[] GetPlots()
        {
            return _view.Plots;
        }
        public PathFigure GetFigure()
        {
            return _view.Figure;
        }
    }
}
