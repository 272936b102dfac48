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
        private int _level;
        private Rect _region;
        private byte[] _pixels;

        /// <summary>
        /// Presents an IBitmapContract as a Bitmap view for the host side.
        /// </summary>
        public BitmapC2VAdapter(IBitmapContract contract)
        {
            _contract = contract;
            // The ContractHandle holds a lifetime token on the contract, so the add-in side stays
            // alive as long as this view does.
            _handle = new ContractHandle(_contract);
        }
        public static IBitmapContract V2CAdapter(Bitmap view)
        {
        	return new BitmapV2CAdapter(view);
        }

        /// <summary>
        /// Always builds a new wrapper; two calls with one contract give two distinct Bitmap
        /// objects.
        /// </summary>
        public static Bitmap C2VAdapter(IBitmapContract contract)
        {
        	Bitmap view = new BitmapC2VAdapter(contract);
            return view;
        }
        
        internal IBitmapContract Contract
        {
            get { return _contract; }
        }
        
        /// <summary>
        /// Getters go to the contract on every read; nothing is cached here.
        /// </summary>
        public override bool Status
        {
            get { return (bool)_contract.GetStatus(); }
			// The setter takes its value from the unwrapped contract, so it needs the contract to
			// be a BitmapV2CAdapter.
			set { _status = BitmapV2CAdapter.C2VAdapter(this._contract).Status; }
        }
        
        public override int Level
        {
            get { return (int)_contract.GetLevel(); }
			set { _level = BitmapV2CAdapter.C2VAdapter(this._contract).Level; }
        }
        
       public override Rect Region
        {
            get { return (Rect)_contract.GetRegion(); }
			set { _region = BitmapV2CAdapter.C2VAdapter(this._contract).Region; }
        }
        
       public override byte[] Pixels
        {
            get { return (byte[])_contract.GetPixels(); }
			set { _pixels = BitmapV2CAdapter.C2VAdapter(this._contract).Pixels; }
        }
    }

}
