/*
 * Wraps the host's BitmapObject1 as an IBitmapObjectContract1 so the add-in can call back into the
 * host. The add-in can read and write the bitmap, set colour, write status text, add sliders, get
 * the tool panel and fetch drawing items by container and index. Each call goes straight to the
 * view. Results that are views are wrapped in V2C adapters, and contracts coming in are wrapped in
 * C2V adapters, so neither side handles the other's types.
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
    public partial class BitmapObjectAdapter1 : ContractBase, IContract, IBitmapObjectContract1
    {
        private BitmapObject1 view;
        // Set by BitmapAdapter1.Initialize.
        internal IBitmapContract1 contract;

        public BitmapObjectAdapter1(BitmapObject1 view)
        {
            this.view = view;
        }

        public byte[] GetBitmap(out Rect region)
        {
            // The view fills region through the out parameter, and it reaches the add-in alongside
            // the pixel bytes.
            return view.GetBitmap(out region);
        }
        public bool SetBitmap(byte[] pixels, Rect region)
        {
            return view.SetBitmap(pixels, region);
        }
        public bool CreateBitmap(IBitmapContract bitmap, string container)
        {
            // The incoming contract is wrapped in a new BitmapC2VAdapter, so the host view
            // receives a Bitmap whose properties read through that contract.
            return view.CreateBitmap(BitmapC2VAdapter.C2VAdapter(bitmap), container);
        }

        public void SetColor(System.Windows.Media.Color color, bool isFill)
        {
            view.SetColor(color, isFill);
        }
        public void StatusBarText(string text)
        {
            view.StatusBarText(text);
        }
        public void CreateSlider(string name, string caption, double val, double min, double max, string tooltips, bool updateOnMove)
        {
            view.CreateSlider(name, caption, val, min, max, tooltips, updateOnMove);
        }
        public System.Windows.Controls.StackPanel GetToolPanel()
        {
            return view.GetToolPanel();
        }

        public string[] GetContainers()
        {
            return view.GetContainer();
        }

        public IShapeContract FetchShape(string container, int index)
        {
            // Each call builds a fresh adapter, so fetching the same item twice yields two
            // distinct contract objects over one view.
            return new ShapeV2CAdapter(view.FetchShape(container, index));
        }
        public IListContract<IShapeContract> FetchShapes(string container)
        {
            // The list contract converts items both ways: reads wrap views with V2CAdapter, and
            // items added through the contract are unwrapped with C2VAdapter, which casts, so only
            // ShapeV2CAdapter instances can be added.
            return CollectionAdapters.ToIListContract<Shape, IShapeContract>(view.FetchShapes(container),
                ShapeV2CAdapter.V2CAdapter, ShapeV2CAdapter.C2VAdapter);
        }
        public IPathContract FetchPath(string container, int index)
        {
            return new PathV2CAdapter(view.FetchPath(container, index));
        }
        public IListContract<IPathContract> FetchPaths(string container)
        {
            return CollectionAdapters.ToIListContract<Path, IPathContract>(view.FetchPaths(container),
                PathV2CAdapter.V2CAdapter, PathV2CAdapter.C2VAdapter);
        }
        public IBitmapContract FetchBitmap(string container, int index)
        {
            return new BitmapV2CAdapter(view.FetchBitmap(container, index));
        }
        public IListContract<IBitmapContract> FetchBitmaps(string container)
        {
            return CollectionAdapters.ToIListContract<Bitmap, IBitmapContract>(view.FetchBitmaps(container),
                BitmapV2CAdapter.V2CAdapter, BitmapV2CAdapter.C2VAdapter);
        }
        public ITextContract FetchText(string container, int index)
        {
            return new TextV2CAdapter(view.FetchText(container, index));
        }
        public IListContract<ITextContract> FetchTexts(string container)
        {
            return CollectionAdapters.ToIListContract<Text, ITextContract>(view.FetchTexts(container),
                TextV2CAdapter.V2CAdapter, TextV2CAdapter.C2VAdapter);
        }
    }
}
