/*
 * Lets add-in views read path data held behind an IPathContract. PathC2VAdapter forwards every
 * property read to the contract. PathAdapters builds such views from contracts and recovers the
 * contract from a view.
 */
using System;
using System.Windows;
using System.Windows.Media;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

using Contracts;
using Views;

namespace Adapters
{
   /// <summary>
   /// Contract Adapters for Paths.
   /// </summary>
   /// 
   internal static class PathAdapters
   {
      internal static IPathContract V2CAdapter(Path view)
      {
         // Throws InvalidCastException unless the view is a PathC2VAdapter, since only that type
         // carries a contract.
         return ((PathC2VAdapter)view).Contract;
      }

      internal static Path C2VAdapter(IPathContract contract)
      {
         Path view = new PathC2VAdapter(contract);
         // A path whose contract reports a false status is dropped: the wrapper is discarded and
         // null returned, so callers get no view for it.
         if(view.Status) { return view;} 
         return null;
      }
   }

   /// <summary>
   /// Adapter for path data in contract to be used in View.
   /// </summary>
   public class PathC2VAdapter : Path
   {
      private IPathContract _contract;
      private ContractHandle _handle;

      public PathC2VAdapter(IPathContract contract)
      {
         _contract = contract;
         _handle = new ContractHandle(_contract);
      }

      internal IPathContract Contract { get { return _contract; } }

      public override bool Status { get { return _contract.GetStatus(); } }
      public override string Type { get { return _contract.GetTyp(); } }
      public override int Level { get { return _contract.GetLevel(); } }
      public override Point Offset { get { return _contract.GetOffset(); } }

      public override Point[] Plots { get { return _contract.GetPlots(); } }
      public override PathFigure Figure { get { return _contract.GetFigure(); } }
   }


} // namespace
