/*
 * Exposes the host's CreateObject1 to the add-in as ICreateObjectContract1, forwarding container
 * listing, saving and item creation to the view.
 */
using System.Collections;
using System.Windows;
using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;
using AddinMediaViews;
using Contracts;

namespace AddinMediaAdapters
{
    public partial class CreateObjectAdapter1 : ContractBase, IContract, ICreateObjectContract1
    {
        private CreateObject1 view;
        // Set by CreateAdapter1.Initialize.
        internal ICreateContract1 contract;

        public CreateObjectAdapter1(CreateObject1 view)
        {
            this.view = view;
        }

        public string[] GetContainers()
        {
            return view.GetContainer();
        }
        public bool Save(ArrayList list, string container)
        {
            return view.Save(list, container);
        }

        public void CreateShape(IShapeContract shape)
        {
            // Shape and bitmap contracts from the add-in are wrapped in new C2V adapters, so the
            // view reads their values through the contract until it assigns its own.
            view.CreateShape(AddinMediaAdapters.ShapeC2VAdapter.C2VAdapter(shape));
        }
        public void CreateBitmap(IBitmapContract bitmap)
        {
            view.CreateBitmap(BitmapC2VAdapter.C2VAdapter(bitmap));
        }
    }
}
