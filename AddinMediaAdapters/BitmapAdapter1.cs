/*
 * Host-side adapter that lets host code drive an add-in behind IBitmapContract1 through the
 * Bitmap1 view, forwarding each override's arguments unchanged to the contract. Initialize comes
 * first: it hands the add-in a BitmapObjectAdapter1 wrapping the host object, and the add-in calls
 * back through that.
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
    [HostAdapter]
    public partial class BitmapAdapter1 : Bitmap1
    {
        private IBitmapContract1 contract;
        private ContractHandle handle;

        public BitmapAdapter1(IBitmapContract1 contract)
        {
            this.contract = contract;
            // The ContractHandle takes a lifetime token on the contract, so the add-in side stays
            // alive while this adapter is in use.
            this.handle = new ContractHandle(contract);
        }

        public override void Initialize(BitmapObject1 host)
        {
            BitmapObjectAdapter1 hostAdapter = new BitmapObjectAdapter1(host);
            // Set before Initialize so the callback adapter already holds the contract when the
            // add-in receives it.
            hostAdapter.contract = this.contract;
            contract.Initialize(hostAdapter);
        }
        public override void SliderChanged(string name, double val)
        {
            contract.SliderChanged(name, val);
        }
        public override void ColorUpdate(Color color, bool isFill)
        {
            contract.ColorUpdate(color, isFill);
        }

        public override void Shutdown()
        {
            contract.Shutdown();
        }
    }
}
