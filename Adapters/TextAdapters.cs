/*
 * Lets add-in views read text data held behind an ITextContract, with every property read
 * forwarded to the contract. TextAdapters wraps a contract in a TextC2VAdapter, or returns null
 * when the contract's status is false. It also unwraps a TextC2VAdapter back to its contract.
 */
using System.Windows;
using System.Windows.Media;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using Contracts;
using Views;

namespace Adapters
{
   /// <summary>
   /// Contract Adapters for Text.
   /// </summary>
   /// 
   internal static class TextAdapters
   {
      internal static ITextContract V2CAdapter(Text view)
      {
         // Only a TextC2VAdapter can be unwrapped; any other Text view throws
         // InvalidCastException.
         return ((TextC2VAdapter)view).Contract;
      }

      internal static Text C2VAdapter(ITextContract contract)
      {
         Text view = new TextC2VAdapter(contract);
         if(view.Status) { return view;} 
         return null;
      }
   }

   /// <summary>
   /// Adapter for text data in contract to be used in View.
   /// </summary>
   public class TextC2VAdapter : Text
   {
      private ITextContract _contract;
      private ContractHandle _handle;

      public TextC2VAdapter(ITextContract contract)
      {
         _contract = contract;
         // Holds a lifetime token on the contract for as long as this view lives.
         _handle = new ContractHandle(_contract);
      }

      internal ITextContract Contract { get { return _contract; } }

      public override bool Status { get { return _contract.GetStatus(); } }
      public override int Level { get { return _contract.GetLevel(); } }
      public override Point Offset { get { return _contract.GetOffset(); } }
      public override Pen LinePen { get { return _contract.GetLinePen(); } }

      public override FormattedText Format { get { return _contract.GetFormat(); } }
   }


} // namespace
