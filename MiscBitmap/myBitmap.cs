/*
 * A plain holder whose overrides store and return the Bitmap members unchanged: status flag,
 * level, region and pixel array. Pixels keeps the array reference it is given, so the caller and
 * this object share one buffer.
 */
using System.Windows;
using Views;

namespace MiscBitmap
{
    public class myBitmap : Bitmap
    {
        private bool _status;
        private int _level;
        private Rect _region;
        private byte[] _pixels;

        override public bool Status
        {
            set { _status = value; }
            get { return _status; }
        }

        override public int Level
        {
            set { _level = value; }
            get { return _level; }
        }

        override public Rect Region
        {
            set { _region = value; }
            get { return _region; }
        }

        override public byte[] Pixels
        {
            set { _pixels = value; }
            get { return _pixels; }
        }
    }
}
