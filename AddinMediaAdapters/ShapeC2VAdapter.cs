/*
 * Presents an IShapeContract from across the add-in boundary as a Shape view with status, type,
 * level, offset, geometry, pen and brush. Each property pairs a backing field with a flag, and the
 * flag decides whether a read uses the local value or calls the contract. The field's own value
 * plays no part in that choice. The static V2CAdapter and C2VAdapter are not inverses: C2VAdapter
 * always builds a new wrapper, while V2CAdapter builds a ShapeV2CAdapter.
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
    public partial class ShapeC2VAdapter : Shape
    {
        private IShapeContract _contract;
        private ContractHandle _handle;
        private bool _status;
        private bool _statusSet;
        private string _type;
        private bool _typeSet;
        private int _level;
        private bool _levelSet;
        private Point _offset;
        private bool _offsetSet;
        private PathGeometry _vectorpath;
        private bool _vectorpathSet;
        private Pen _linepen;
        private bool _linepenSet;
        private Brush _fillbrush;
        private bool _fillbrushSet;

        public ShapeC2VAdapter(IShapeContract contract)
        {
            _contract = contract;
            // The ContractHandle holds a lifetime token on the contract, so the far-side shape
            // stays alive while this view is in use.
            _handle = new ContractHandle(_contract);
        }
        public static IShapeContract V2CAdapter(Shape view)
        {
        	return new ShapeV2CAdapter(view);
        }

        public static Shape C2VAdapter(IShapeContract contract)
        {
        	return new ShapeC2VAdapter(contract);
        }
        
        internal IShapeContract Contract
        {
            get { return _contract; }
        }
        
        /// <summary>
        /// Until a value is assigned, each getter makes a call through the contract on every access;
        /// repeated reads across the boundary cost a call each. The contract has no setters, so an
        /// assigned value is kept on this side and read from then on.
        /// </summary>
        public override bool Status
        {
            get { return _statusSet ? _status : _contract.GetStatus(); }
			// Setting false still marks Status as set, so reads stop reaching the contract even
			// though the stored value equals the default.
			set { _status = value; _statusSet = true; }
        }
        
        public override string Type
        {
            // The contract method is spelled GetTyp; it returns the far side's Type.
            get { return _typeSet ? _type : _contract.GetTyp(); }
			set { _type = value; _typeSet = true; }
        }
        
        public override int Level
        {
            get { return _levelSet ? _level : _contract.GetLevel(); }
			set { _level = value; _levelSet = true; }
        }
        
       public override Point Offset
        {
            get { return _offsetSet ? _offset : _contract.GetOffset(); }
			set { _offset = value; _offsetSet = true; }
        }
        
       public override PathGeometry VectorPath
        {
            get { return _vectorpathSet ? _vectorpath : _contract.GetPathGeometry(); }
			// Once null is assigned, reads return null from then on and the contract is not asked
			// again; the pen and brush behave the same way.
			set { _vectorpath = value; _vectorpathSet = true; }
        }
        
       public override Pen LinePen
        {
            get { return _linepenSet ? _linepen : _contract.GetLinePen(); }
			set { _linepen = value; _linepenSet = true; }
        }
        
       public override Brush FillBrush
        {
            get { return _fillbrushSet ? _fillbrush : _contract.GetFillBrush(); }
			set { _fillbrush = value; _fillbrushSet = true; }
        }
    }
}
