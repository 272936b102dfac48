/*
 * Exposes a view-side Bitmap through IBitmapContract so it can cross the add-in boundary. Each Get
 * method reads the matching view property at the time of the call.
 */
using System.Windows;
using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using AddinMediaViews;
using Contracts;

namespace AddinMediaAdapters
{
    public partial class BitmapV2CAdapter : ContractBase, IContract, IBitmapContract
    {
        private Bitmap _view;

        public BitmapV2CAdapter(Bitmap view)
        {
            _view = view;
        }

        public static IBitmapContract V2CAdapter(Bitmap view)
        {
            return new BitmapV2CAdapter(view);
        }

        public static Bitmap C2VAdapter(IBitmapContract contract)
        {
            // Unwrapping is a cast, so any non-null contract not created by this class throws
            // InvalidCastException.
            return ((BitmapV2CAdapter)contract)._view;
        }

        public bool GetStatus()
        {
            return _view.Status;
        }
        public int GetLevel()
        {
            return _view.Level;
        }
        public Rect GetRegion()
        {
            return _view.Region;
        }
        public byte[] GetPixels()
        {
            return _view.Pixels;
        }
    }
}
