using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.BusinessDomain;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	///<summary>
	///	AddressJoin web applet.
    ///</summary>
	public class AddressJoinApplet : ChildVisualApplet
    {
        /// <summary>
        /// This ID is decorated with GetDecoratedName before it is looked up in ControlValues, so
        /// it must match the grid ID in AddressJoin.aspx.
        /// </summary>
        private const string m_Grid_ID = "gdJoinCandidates";

        /// <summary>
        /// Join address page (see this class).
        /// </summary>
        protected override string PageUrl { get { return base.PagePath + "/AddressJoin.aspx"; } }
         

		/// <summary>
		/// This function is called by client method OnGenerateXMLForApplet and
		/// creates empty data sets that will be filled in by InitView and sent
		/// to the view
		/// </summary>
		/// <returns>Result object indicate success or failure of set up</returns>
        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;
            // The collection is created before the try block and added to CompList only after
            // base.SetDefaultValues succeeds.
            IAddressCollection newAddresses = NewComponent<IAddressCollection>();
            try
            {
                result = base.SetDefaultValues();
                if (result.IsSuccess)
                {
                    // Empty the comp list
                    if (CompList != null)
                        CompList.Clear();

                    // InitView and OnOKJoinAddresses look up this key in CompList, so the name
                    // must stay "Addresses".
                    CompList.Add("Addresses", newAddresses);
                }
            }
            catch (Exception e)
            {
                // An exception opens an error box but does not change result, so the caller can
                // still get Success back.
                OpenErrorBox(e);
            }

            return result;
        }

        /// <summary>
        /// This function is passed a collection of keys to load components. It is called
        /// by the server visual applet object.
        /// </summary>
        /// <param name="keys">this applet collection of keys.</param>
        /// <returns>Result object.</returns>
		public Result InitView(ICollection keys)
		{
			Result result = Result.Success;
            // This expects SetDefaultValues to have run first; otherwise GetByID("Addresses")
            // finds no collection.
            IAddressCollection comps = (IAddressCollection)CompList.GetByID("Addresses");
            foreach (int key in keys)
            {
                //Try to load the whole object
                IAddress comp = NewComponent<IAddress>();
                comp.AddressKey = key;
                // A key that fails to load is skipped, and result is overwritten on each pass, so
                // load failures never reach the caller.
                result = comp.LoadByKey();
                if (result.IsSuccess)
                {
                    comps.Add(comp);
                }
            }

            // Whatever happened while loading, the popup opens and its result becomes the return
            // value.
            result = InitView();

			return result;
		}

        /// <summary>
        /// This function is used to initialize the create view (i.e. the Join Addresses local page, AddressJoin.aspx).
        /// </summary>
        /// <returns>Result object.</returns>
		public override Result InitView()
		{
			Result result = Result.Success;

            // Display view in pop-up window
            result = OpenModalPopupWindow(PageUrl, 750, 385, "Address Join");

			return result;
		}

        /// <summary>
        /// Call Join Address method on base Address component.
        /// </summary>
        /// <returns>Result object.</returns>
		public Result OnOKJoinAddresses()
		{
			Result result = Result.Success;
			// The selection state arrives from the client under the decorated grid ID; a missing
			// or wrong-typed value becomes null.
			GridState gState = ControlValues[GetDecoratedName(m_Grid_ID)] as GridState;
            if (gState != null && gState.SelectedRows.Count > 0)
            {
                if (result.IsSuccess)
                {
                    ICollection selectedKeys = gState.GetSelectedList().Keys;
                    // Exactly one row must be selected and it becomes the address that is kept.
                    if (selectedKeys != null && selectedKeys.Count == 1)
                    {
                        IAddress address = NewComponent<IAddress>();
                        // The loop runs once, because the count check above allows only one key.
                        foreach (int key in selectedKeys)
                        {
                            address.AddressKey = key;      // load requested address component
                            result = address.LoadByKey();
                        }

                        IAddressCollection duplicateAddressesCollection = NewComponent<IAddressCollection>();
                        if (result.IsSuccess)
                        {
                            IAddressCollection addresses = (IAddressCollection)CompList.GetByID("Addresses");
                            foreach (IAddress duplicateAddress in addresses)
                            {
                                // Every loaded address except the chosen one counts as a
                                // duplicate. For example, with loaded keys 4, 7 and 9 and key 7
                                // chosen, keys 4 and 9 are passed to JoinAddresses.
                                if (duplicateAddress.AddressKey != address.AddressKey)
                                {
                                   duplicateAddressesCollection.Add(duplicateAddress);
                                }
                            }

                            //Start the duplicate address join process
                            result = address.JoinAddresses(duplicateAddressesCollection.Cast<IAddress>());
                        }
                    }
                    else
                    {
                        result = new Result(0, -1, ResultSeverity.Fatal, LoadLocalString("SelectionError"));
                    }
                }
            }
            else
            {
                string message = LoadLocalString("SelectionError");
                // No selection at all gives a Fatal result, which keeps the popup open.
                result = new Result(0, -1, ResultSeverity.Fatal, message);
            }
            

            // The modal view closes only on success, so after a failed join the user still sees
            // the selection.
            if(result.IsSuccess)
            {
                // Close modal view
                result += CloseModalView();
            }

			return result;
		}
	}
}
