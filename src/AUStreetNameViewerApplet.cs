/*
 * Shows one street-name record in a viewer window and saves edits back to it. InitView stores the
 * incoming key in page state, loads the record for that key and opens the viewer. UpdateRule later
 * reads the stored key back as the primary key for an Update inside a transaction, and
 * CleanUpStateSettings removes the stored key. Every member refers to the component by the ID
 * "AddressStreetName".
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	/// Description of AUStreetNameViewerApplet.
	/// </summary>
	public class AUStreetNameViewerApplet : Welririx.UI.Web.InfoViewerApplet
	{
		/// <summary>
		/// Page-state key shared by InitView, which saves the key, UpdateRule, which reads it, and
		/// CleanUpStateSettings, which clears it.
		/// </summary>
		private const string InitialKey = "initialKey";
		public AUStreetNameViewerApplet() : base()
		{
		}
		
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/AddrAUStreetNameViewer.aspx" ;
			}
		}
		
		protected override Result SetDefaultValues() 
		{
			Result result = base.SetDefaultValues();
			if( result.IsSuccess )
			{ 
				if (CompList != null)
				{	
					CompList.Clear();
				}
				// Add in subordinate vCompList
				CompList.Add("Welririx.Property.AddressStreetName", "AddressStreetName");	
			}
			return result;
		}
		
		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			Result result = Result.Success;

			IAddress compAddress = (IAddress)NewComponent ("Welririx.Property.Address");
			BusObjColl = new BusObjPageCollection() ;
			BusObjColl.Add( new BusObjPageItem("AddrAUStreetNameViewer.aspx", "Welririx.Property", "AddressStreetName") ) ;
			return result;
		}
		
		protected override Result InitialLoad()
		{
			return base.InitialLoad();
		}
		
		public override Result InitView(object objKey)
		{
			Result result = Result.Success;
			// Load Default Primary Key.
			int defaultKey = 1;
			this.SaveStateValue(InitialKey, objKey);
			
			result = this.InitInfoViewer(objKey,"AddressStreetName");
			
			IAUAddressStreetName AddrStNameComponent  = (IAUAddressStreetName)CompList.GetByID("AddressStreetName");
			// A string key must parse as an integer or int.Parse throws, so "42" gives 42; a key
			// of any other type, null included, leaves defaultKey at 1.
			if (objKey is string)
				defaultKey = int.Parse((string)objKey);
			else if (objKey is int)
				defaultKey = (int)objKey;
				
			// A key above 1 loads the record with its collections and opens the 650 by 236 viewer
			// only if that load succeeds. A key of exactly 1 opens the viewer and starts edit mode
			// without calling LoadByKey. A key of 0 or less opens nothing and returns
			// InitInfoViewer's result.
			if(result.IsSuccess && AddrStNameComponent != null && defaultKey > 1)
			{
				AddrStNameComponent.AddressStreetNameKey = defaultKey;

				AddrStNameComponent.ProcessCollectionsRecursively = true;
				
				result = AddrStNameComponent.LoadByKey();
				
				if (result.IsSuccess)
				{
					result = this.OpenWindow(PagePath + "/AddrAUStreetNameViewer.aspx", 650, 236) ;
				}
			}else if(result.IsSuccess && AddrStNameComponent != null && defaultKey == 1){
				result = this.OpenWindow(PagePath + "/AddrAUStreetNameViewer.aspx", 650, 236) ;
				this.InfoEditButtonClicked("EditProcess");	
			}
			return result;
		}
		
		public Result	InitView(string action, object key)
		{
			//Load Default view, text search, or empty view.
			return this.InitView(key);
		}
			      
		protected override void CleanUpStateSettings()
		{
			this.ClearStateValue(InitialKey);
			base.CleanUpStateSettings();
		}

		/// <summary>
		/// The applet rule which  executed with update.
		/// </summary>
		/// <returns></returns>
		public Result UpdateRule ()
		{
			Result result = Result.NoDataFound ;
			IAUAddressStreetName IAddrStNameComponent = ( IAUAddressStreetName )CompList.GetByID("AddressStreetName") ;
			if( null != IAddrStNameComponent )
			{
				int iKey = this.GetStateValue<int>(InitialKey);
				// The key is the value InitView saved, so the Update targets the record the viewer
				// was opened for.
				IAddrStNameComponent.PrimaryKey = iKey ;
				result = IAddrStNameComponent.BeginTransaction() ;

				if ( result.IsSuccess )
				{
					// Call the Update method of the base business object
					result = IAddrStNameComponent.Update() ;	
					if ( result.IsSuccess )
					{	
						result = IAddrStNameComponent.CommitTransaction() ;
						if ( result.IsSuccess )
							this.Page.AddCommand(new CmdUpdateRecordSuccess());
					}
					else
					{
						result += IAddrStNameComponent.RollBackTransaction() ;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Close the form leaving no interruption
		/// </summary>
		/// <returns></returns>
		public Result CloseRule ()
		{
			return this.DefaultCloseRule();
		}
	}
}
