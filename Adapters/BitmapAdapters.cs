/*
 * Converts bitmap data both ways across the pipeline boundary. BitmapV2CAdapter presents a Bitmap
 * view as an IBitmapContract, and BitmapC2VAdapter presents an IBitmapContract as a Bitmap view.
 * In each class, one static method builds a wrapper of that class and the other unwraps one.
 */
using System.Windows;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

using Contracts;
using Views;

namespace Adapters
{
   /// <summary>
   /// Adapters for Bitmap and Contract Interface.
   /// </summary>

   /// <summary>
   /// Bitmap host adapter.
   /// </summary>
   public class BitmapV2CAdapter : ContractBase, IBitmapContract
   {
      private Bitmap _view;

      public BitmapV2CAdapter(Bitmap view)
      {
         _view = view;
      }

      public static IBitmapContract V2CAdapter(Bitmap view)
      {
         return (new BitmapV2CAdapter(view));
      }
      public static Bitmap C2VAdapter(IBitmapContract contract)
      {
         // Only a contract made by this class can be unwrapped; any other IBitmapContract throws
         // InvalidCastException.
         return ((BitmapV2CAdapter)contract)._view;
      }

      public bool GetStatus() { return _view.Status; }
      public int GetLevel() { return _view.Level; }
      public Rect GetRegion() { return _view.Region; }
      public byte[] GetPixels() { return _view.Pixels; }

   }

   /// <summary>
   /// Bitmap view adapter.
   /// </summary>
   public class BitmapC2VAdapter : Bitmap
   {
      private IBitmapContract _contract;
      private ContractHandle _handle;

      public BitmapC2VAdapter(IBitmapContract contract)
      {
         _contract = contract;
         // The handle holds a lifetime token on the contract while this view lives.
         _handle = new ContractHandle(_contract);
      }

      internal IBitmapContract Contract { get { return _contract; } }

      public static Bitmap C2VAdapter(IBitmapContract contract)
      {
         return (new BitmapC2VAdapter(contract));
      }
      public static IBitmapContract V2CAdapter(Bitmap view)
      {
         return ((BitmapC2VAdapter)view)._contract;
      }

      /// <summary>
      /// Each getter asks the contract anew with nothing cached, and the setters discard the
      /// assigned value.
      /// </summary>
      public override bool Status { get { return _contract.GetStatus(); } set { /* read only */ } }
      public override int Level { get { return _contract.GetLevel(); } set { /* read only */ } }
      public override Rect Region { get { return _contract.GetRegion(); } set { /* read only */ } }
      public override byte[] Pixels { get { return _contract.GetPixels(); } set { /* read only */ } }

   }


} // namespace
