/*
 * Presents an IBitmapContract from across the add-in boundary as a Bitmap view with status, level,
 * region and pixels. Each property reads through the contract until it is assigned, and from then
 * on uses a local copy; the setters only store values here.
 */
using System.Windows;
using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

using AddinMediaViews;
using Contracts;

namespace AddinMediaAdapters
{
    public partial class BitmapC2VAdapter : Bitmap
    {
        private IBitmapContract _contract;
        private ContractHandle _handle;
        private bool _status;
        private bool _statusSet;
        private int _level;
        private bool _levelSet;
        private Rect _region;
        private bool _regionSet;
        private byte[] _pixels;
        private bool _pixelsSet;

        public BitmapC2VAdapter(IBitmapContract contract)
        {
            _contract = contract;
            // The handle's lifetime token keeps the far-side bitmap alive while this view exists.
            _handle = new ContractHandle(_contract);
        }
        public static IBitmapContract V2CAdapter(Bitmap view)
        {
        	return new BitmapV2CAdapter(view);
        }

        /// <summary>
        /// This always builds a new wrapper, so two calls on one contract give two views, each with
        /// its own locally assigned values.
        /// </summary>
        public static Bitmap C2VAdapter(IBitmapContract contract)
        {
        	return new BitmapC2VAdapter(contract);
        }
        
        internal IBitmapContract Contract
        {
            get { return _contract; }
        }
        
        /// <summary>
        /// Getters go to the contract on every read until a value is assigned; the contract has no
        /// setters, so an assigned value is kept here and read from then on.
        /// </summary>
        public override bool Status
        {
            get { return _statusSet ? _status : _contract.GetStatus(); }
			set { _status = value; _statusSet = true; }
        }
        
        public override int Level
        {
            get { return _levelSet ? _level : _contract.GetLevel(); }
			set { _level = value; _levelSet = true; }
        }
        
       public override Rect Region
        {
            get { return _regionSet ? _region : _contract.GetRegion(); }
			set { _region = value; _regionSet = true; }
        }
        
       public override byte[] Pixels
        {
            // Assigning null still marks Pixels as set, so later reads return null rather than
            // asking the contract.
            get { return _pixelsSet ? _pixels : _contract.GetPixels(); }
			set { _pixels = value; _pixelsSet = true; }
        }
    }

}
