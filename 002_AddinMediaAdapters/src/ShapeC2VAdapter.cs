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
        private string _type;
        private int _level;
        private Point _offset;
        private PathGeometry _vectorpath;
        private Pen _linepen;
        private Brush _fillbrush;

        /// <summary>
        /// Presents an IShapeContract as a Shape view for the host side.
        /// </summary>
        public ShapeC2VAdapter(IShapeContract contract)
        {
            _contract = contract;
            // The ContractHandle keeps the remote contract alive as long as this view object
            // lives.
            _handle = new ContractHandle(_contract);
        }
        public static IShapeContract V2CAdapter(Shape view)
        {
        	return new ShapeV2CAdapter(view);
        }

        /// <summary>
        /// Always allocates a new wrapper, so the same contract yields distinct Shape instances on
        /// each call.
        /// </summary>
        public static Shape C2VAdapter(IShapeContract contract)
        {
        	Shape view = new ShapeC2VAdapter(contract);
            return view;
        }
        
        internal IShapeContract Contract
        {
            get { return _contract; }
        }
        
        /// <summary>
        /// Each getter makes a call through the contract on every access; repeated reads across the
        /// boundary cost a call each.
        /// </summary>
        public override bool Status
        {
            get { return (bool)_contract.GetStatus(); }
			// Every setter unwraps the contract with ShapeV2CAdapter.C2VAdapter, which throws
			// InvalidCastException unless the contract was created by ShapeV2CAdapter.
			set { _status = ShapeV2CAdapter.C2VAdapter(this._contract).Status; }
        }
        
        public override string Type
        {
            get { return (string)_contract.GetTyp(); }
			set { _type = ShapeV2CAdapter.C2VAdapter(this._contract).Type; }
        }
        
        public override int Level
        {
            get { return (int)_contract.GetLevel(); }
			set { _level = ShapeV2CAdapter.C2VAdapter(this._contract).Level; }
        }
        
       public override Point Offset
        {
            get { return (Point)_contract.GetOffset(); }
			set { _offset = ShapeV2CAdapter.C2VAdapter(this._contract).Offset; }
        }
        
       /// <summary>
       /// The geometry, pen and brush are WPF objects passed through the contract as returned.
       /// </summary>
       public override PathGeometry VectorPath
        {
            get { return (PathGeometry)_contract.GetPathGeometry(); }
			set { _vectorpath = ShapeV2CAdapter.C2VAdapter(this._contract).VectorPath; }
        }
        
       public override Pen LinePen
        {
            get { return (Pen)_contract.GetLinePen(); }
			set { _linepen = ShapeV2CAdapter.C2VAdapter(this._contract).LinePen; }
        }
        
       public override Brush FillBrush
        {
            get { return (Brush)_contract.GetFillBrush(); }
			set { _fillbrush = ShapeV2CAdapter.C2VAdapter(this._contract).FillBrush; }
        }
    }
}
