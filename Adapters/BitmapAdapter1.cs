/*
 * Connects an add-in's Bitmap1 view to the host across the add-in pipeline. BitmapAdapter1 is the
 * contract the host calls. It forwards slider changes, color updates and Shutdown straight to the
 * view. On Initialize it wraps the host's object contract in a BitmapObjectAdapter1 and hands that
 * to the view. The view calls the host back through that object, which forwards each call to the
 * host contract and converts shapes, paths, bitmaps and texts between contract and view form with
 * the per-type adapters.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

using Contracts;
using Views;

namespace Adapters
{

   /// <summary>
   /// Bitmap object manager.
   /// </summary>
   [AddInAdapter]
   public class BitmapAdapter1 : ContractBase, IBitmapContract1
   {
      private Bitmap1 view;

      public BitmapAdapter1(Bitmap1 view)
      {
         this.view = view;
      }

      public void Initialize(IBitmapObjectContract1 hostObj)
      {
         // Wraps the host contract in a view-side object so the add-in never handles the contract
         // type; each call makes a new wrapper with its own lifetime handle.
         view.Initialize(new BitmapObjectAdapter1(hostObj));
      }

      public void SliderChanged(string name, double val)
      {
         view.SliderChanged(name, val);
      }

      public void ColorUpdate(Color color,  Boolean isFill)
      {
         view.ColorUpdate(color, isFill);
      }

      public void Shutdown()
      {
         view.Shutdown();
      }
      
  } // class

   public class BitmapObjectAdapter1 : BitmapObject1
   {
      private IBitmapObjectContract1 contract;
      /// <summary>
      /// Held only for its effect: the ContractHandle takes a lifetime token on the host contract,
      /// keeping it alive while this adapter is reachable.
      /// </summary>
      private ContractHandle handle;

      public BitmapObjectAdapter1(IBitmapObjectContract1 contract)
      {
         this.contract = contract;
         handle = new ContractHandle(contract);
      }

      public override byte[] GetBitmap(out Rect region)
      {
         return contract.GetBitmap(out region);
      }

      public override bool SetBitmap(byte[] pixels, Rect region)
      {
         return contract.SetBitmap(pixels, region);
      }

      public override bool CreateBitmap(Views.Bitmap bitmap, string container)
      {
         // The add-in's Bitmap view is wrapped in a new BitmapV2CAdapter so the host receives it
         // as an IBitmapContract.
         return contract.CreateBitmap(BitmapV2CAdapter.V2CAdapter(bitmap), container);
      }

      public override void SetColor(Color color, Boolean isFill)
      {
         contract.SetColor(color, isFill);
      }

      public override void StatusBarText(string text)
      {
         contract.StatusBarText(text);
      }

      public override void CreateSlider(string name, string caption, double val, 
      double min, double max, string tooltips, Boolean updateOnMove)
      {
         contract.CreateSlider(name, caption, val, min, max, tooltips, updateOnMove);
      }

      public override StackPanel GetToolPanel()
      {
         return contract.GetToolPanel();
      }

      public override string[] GetContainers()
      {
         return contract.GetContainers();
      }

      public override Shape FetchShape(string container, int index)
      {
         return ShapeC2VAdapter.C2VAdapter(contract.FetchShape(container, index));
      }

      public override System.Collections.Generic.IList<Shape> FetchShapes(string container)
      {
         // The list converts both ways: items read out become ShapeC2VAdapter views, and items put
         // in are wrapped by ShapeV2CAdapter.V2CAdapter.
         return CollectionAdapters.ToIList<IShapeContract, Shape>(
             contract.FetchShapes(container),
             ShapeC2VAdapter.C2VAdapter,
             ShapeV2CAdapter.V2CAdapter);
      }

      public override Views.Path FetchPath(string container, int index)
      {
         // PathAdapters.C2VAdapter yields null when the path contract reports a false status, so
         // the result may be null.
         return PathAdapters.C2VAdapter(contract.FetchPath(container, index));
      }

      public override System.Collections.Generic.IList<Views.Path> FetchPaths(string container)
      {
         // Items written into this list must be PathC2VAdapter instances, because
         // PathAdapters.V2CAdapter casts to that type.
         return CollectionAdapters.ToIList<IPathContract, Views.Path>(
             contract.FetchPaths(container),
             PathAdapters.C2VAdapter,
             PathAdapters.V2CAdapter);
      }

      public override Views.Bitmap FetchBitmap(string container, int index)
      {
         return BitmapC2VAdapter.C2VAdapter(contract.FetchBitmap(container, index));
      }

      public override System.Collections.Generic.IList<Views.Bitmap> FetchBitmaps(string container)
      {
         return CollectionAdapters.ToIList<IBitmapContract, Views.Bitmap>(
             contract.FetchBitmaps(container),
             BitmapC2VAdapter.C2VAdapter,
             BitmapV2CAdapter.V2CAdapter);
      }
      public override Views.Text FetchText(string container, int index)
      {
         return TextAdapters.C2VAdapter(contract.FetchText(container, index));
      }

      public override System.Collections.Generic.IList<Views.Text> FetchTexts(string container)
      {
         return CollectionAdapters.ToIList<ITextContract, Views.Text>(
             contract.FetchTexts(container),
             TextAdapters.C2VAdapter,
             TextAdapters.V2CAdapter);
      }
      
   } // class

} // namespace
