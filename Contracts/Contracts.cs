/*
 * Declares the interfaces that cross the add-in boundary, all derived from IContract as the
 * System.AddIn pipeline requires. Two tool contracts marked AddInContract each receive a host
 * object contract through Initialize. The shape, path, bitmap and text contracts carry drawing
 * items between the host's named containers and the tools.
 */
using System.Collections;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

namespace Contracts
{
    /// <summary>
    /// Contract of tools that create new items; the host hands its create object in through
    /// Initialize.
    /// </summary>
    [AddInContract]
    public interface ICreateContract1 : IContract
    {
        /// <summary>
        /// This is the first call after activation, and the host object passed here is the tool's
        /// only route back to the host.
        /// </summary>
        void Initialize(ICreateObjectContract1 hostObj);
    }

    public interface ICreateObjectContract1 : IContract
    {
        string[] GetContainers();
        void CreateShape(IShapeContract shape);
        void CreateBitmap(IBitmapContract bitmap);
        /// <summary>
        /// Stores the given items under the named container and reports through the bool whether it
        /// succeeded.
        /// </summary>
        bool Save(ArrayList list, string container);
    }

    /// <summary>
    /// Contract of tools that edit bitmap pixels; the host hands its bitmap object in through
    /// Initialize and calls the tool back through the other members.
    /// </summary>
    [AddInContract]
    public interface IBitmapContract1 : IContract
    {
        /// <summary>
        /// Program calls Initialize, then SliderChanged once for each accepted argument, then
        /// Shutdown, in that order.
        /// </summary>
        void Initialize(IBitmapObjectContract1 hostObj);
        /// <summary>
        /// The value has already been kept within the slider's range by the host.
        /// </summary>
        void SliderChanged(string name, double val);
        void ColorUpdate(Color color, bool isFill);
        void Shutdown();
    }

    public interface IBitmapObjectContract1 : IContract
    {
        /// <summary>
        /// The out region reports the area the bytes cover; Program supplies the whole image at 4
        /// bytes per pixel.
        /// </summary>
        byte[] GetBitmap(out Rect region);
        bool SetBitmap(byte[] pixels, Rect region);
        bool CreateBitmap(IBitmapContract bitmap, string container);
        void SetColor(Color color, bool isFill);
        void StatusBarText(string text);
        /// <summary>
        /// The host later finds sliders created here by name so that command-line values can be
        /// applied to them.
        /// </summary>
        void CreateSlider(string name, string caption, double val, double min, double max, string tooltips, bool updateOnMove);
        /// <summary>
        /// This returns a WPF StackPanel rather than a contract, so it works only when the tool
        /// shares the host's domain and thread.
        /// </summary>
        StackPanel GetToolPanel();

        string[] GetContainers();

        /// <summary>
        /// Each item kind can be fetched by index or as a whole list, per container name as
        /// returned by GetContainers.
        /// </summary>
        IShapeContract FetchShape(string container, int index);
        IListContract<IShapeContract> FetchShapes(string container);

        IPathContract FetchPath(string container, int index);
        IListContract<IPathContract> FetchPaths(string container);

        IBitmapContract FetchBitmap(string container, int index);
        IListContract<IBitmapContract> FetchBitmaps(string container);

        ITextContract FetchText(string container, int index);
        IListContract<ITextContract> FetchTexts(string container);
    }

    public interface IShapeContract : IContract
    {
        bool GetStatus();
        string GetTyp();
        int GetLevel();
        Point GetOffset();
        PathGeometry GetPathGeometry();
        Pen GetLinePen();
        Brush GetFillBrush();
    }

    public interface IPathContract : IContract
    {
        bool GetStatus();
        string GetTyp();
        int GetLevel();
        Point GetOffset();
        Point[] GetPlots();
        PathFigure GetFigure();
    }

    public interface IBitmapContract : IContract
    {
        bool GetStatus();
        int GetLevel();
        Rect GetRegion();
        byte[] GetPixels();
    }

    public interface ITextContract : IContract
    {
        bool GetStatus();
        int GetLevel();
        Point GetOffset();
        Pen GetLinePen();
        FormattedText GetFormat();
    }
}
