/*
 * Wraps a view-side Text as an ITextContract, reading status, level, offset, pen and formatting
 * from the view on each call. The static pair converts list items in both directions.
 */
using System.Windows;
using System.Windows.Media;
using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using AddinMediaViews;
using Contracts;


namespace AddinMediaAdapters
{
    public partial class TextV2CAdapter : ContractBase, IContract, ITextContract
    {
        private Text _view;

        public TextV2CAdapter(Text view)
        {
            _view = view;
        }

        public static ITextContract V2CAdapter(Text view)
        {
            return new TextV2CAdapter(view);
        }

        public static Text C2VAdapter(ITextContract contract)
        {
            // The cast throws InvalidCastException for any non-null ITextContract not made by this
            // class.
            return ((TextV2CAdapter)contract)._view;
        }

        public bool GetStatus()
        {
            return _view.Status;
        }
        public int GetLevel()
        {
            return _view.Level;
        }
        public Point GetOffset()
        {
            return _view.Offset;
        }
        public Pen GetLinePen()
        {
            return _view.LinePen;
        }
        public FormattedText GetFormat()
        {
            return _view.Format;
        }
    }
}
