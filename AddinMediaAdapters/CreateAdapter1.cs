/*
 * Host-side adapter for an add-in behind ICreateContract1. Initialize wraps the host's
 * CreateObject1 in a CreateObjectAdapter1 and passes it to the add-in, which calls back through
 * it.
 */
using System.Windows;
using System.AddIn;
using System.AddIn.Contract;
using System.AddIn.Pipeline;

using AddinMediaViews;
using Contracts;

namespace AddinMediaAdapters
{
    [HostAdapter]
    public partial class CreateAdapter1 : AddinMediaViews.Create1
    {
        private ICreateContract1 contract;
        private ContractHandle handle;
        
        public CreateAdapter1(Contracts.ICreateContract1 contract)
        {
            this.contract = contract;
            this.handle = new ContractHandle(contract);
        }

        public override void Initialize(CreateObject1 host)
        {
            CreateObjectAdapter1 hostAdapter = new CreateObjectAdapter1(host);
    		// Assigned before Initialize so the adapter already holds the contract when the add-in
    		// gets it.
    		hostAdapter.contract = this.contract;
            this.contract.Initialize(hostAdapter);
        }
    }
}
