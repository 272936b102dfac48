/*
 * Converts shape data in both directions across the pipeline. ShapeV2CAdapter presents a Shape
 * view as an IShapeContract and answers each Get call from the view's current property values.
 * ShapeC2VAdapter presents an IShapeContract as a Shape whose getters call the contract. Each
 * class's static pair creates a wrapper of its own type or unwraps one, and unwrapping a wrapper
 * of the other class fails the cast. Unlike the path and text adapters, ShapeC2VAdapter.C2VAdapter
 * wraps every contract without checking its status.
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
   /// Contract Adapters for Shapes.
   /// </summary>

   /// <summary>
   /// Adapter for shape data in Host to be used in Views.
   /// </summary>
   public class ShapeV2CAdapter : ContractBase, IShapeContract
   {
      private Shape _view;

      public ShapeV2CAdapter(Shape view)
      {
         _view = view;
      }

      public static IShapeContract V2CAdapter(Shape view)
      {
         return (new ShapeV2CAdapter(view));
      }
      public static Shape C2VAdapter(IShapeContract contract)
      {
         // Valid only for contracts built by V2CAdapter; other IShapeContract instances throw
         // InvalidCastException.
         return ((ShapeV2CAdapter)contract)._view;
      }

      public bool GetStatus() { return _view.Status; }
      public string GetTyp() { return _view.Type; }
      public int GetLevel() { return _view.Level; }
      public Point GetOffset() { return _view.Offset; }

      public PathGeometry GetPathGeometry() { return _view.VectorPath; }
      public Pen GetLinePen() { return _view.LinePen; }
      public Brush GetFillBrush() { return _view.FillBrush; }
   }

   /// <summary>
   /// Adapter for shape data in Contract to be used in Host.
   /// </summary>
   public class ShapeC2VAdapter : Shape
   {
      private IShapeContract _contract;
      private ContractHandle _handle;

      public ShapeC2VAdapter(IShapeContract contract)
      {
         _contract = contract;
         // The ContractHandle keeps the contract alive through a lifetime token while this view is
         // held.
         _handle = new ContractHandle(_contract);
      }

      internal IShapeContract Contract { get { return _contract; } }

      public static Shape C2VAdapter(IShapeContract contract)
      {
         return (new ShapeC2VAdapter(contract));
      }
      public static IShapeContract V2CAdapter(Shape view)
      {
         return ((ShapeC2VAdapter)view)._contract;
      }

      /// <summary>
      /// The setters are empty, so assignments through this view are silently ignored and the next
      /// read still comes from the contract.
      /// </summary>
      public override bool Status { get { return _contract.GetStatus(); } set { /* read only */ } }
      public override string Type { get { return _contract.GetTyp(); } set { /* read only */ } }
      public override int Level { get { return _contract.GetLevel(); } set { /* read only */ } }
      public override Point Offset { get { return _contract.GetOffset(); } set { /* read only */ } }

      public override PathGeometry VectorPath { get { return _contract.GetPathGeometry(); } set { /* read only */ } }
      public override Pen LinePen { get { return _contract.GetLinePen(); } set { /* read only */ } }
      public override Brush FillBrush { get { return _contract.GetFillBrush(); } set { /* read only */ } }

   }

} // namespace
