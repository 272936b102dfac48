/*
 * Bridges the host and an add-in's Create1 tool view. Initialize wraps the host's
 * ICreateObjectContract1 in a CreateObjectAdapter1. Through it the view lists containers, sends
 * shapes and bitmaps to the host as new contract wrappers, and saves lists.
 */
using System.AddIn.Contract;
using System.AddIn.Pipeline;

using Contracts;
using Views;

namespace Adapters
{
   /// <summary>
   /// Tool for drawing a shape.
   /// </summary>
   [AddInAdapter]
   public class CreateAdapter1 : ContractBase, ICreateContract1
   {
      private Create1 view;

      public CreateAdapter1(Create1 view)
      {
         this.view = view;
      }

      public void Initialize(ICreateObjectContract1 hostObj)
      {
         view.Initialize(new CreateObjectAdapter1(hostObj));
      }


   } // class

   public class CreateObjectAdapter1 : CreateObject1
   {
      private ICreateObjectContract1 contract;
      private ContractHandle handle;

      public CreateObjectAdapter1(ICreateObjectContract1 contract)
      {
         this.contract = contract;
         // Keeps a lifetime token on the host contract for the life of this adapter.
         this.handle = new ContractHandle(contract);
      }

      public override string[] GetContainers()
      {
         return contract.GetContainers();
      }

      public override void CreateShape(Shape shape)
      {
         // Each call wraps the shape in a new ShapeV2CAdapter; no existing wrapper is reused.
         contract.CreateShape(ShapeV2CAdapter.V2CAdapter(shape));
      }

      public override void CreateBitmap(Bitmap bitmap)
      {
         contract.CreateBitmap(BitmapV2CAdapter.V2CAdapter(bitmap));
      }

      public override bool Save(System.Collections.ArrayList list, string container)
      {
         return contract.Save(list, container);
      }

   } // class

} // namespace
