/*
 * Shows one street-name record in a viewer window and saves edits to it, working through the
 * component registered under the ID "GBAddressStreetName". InitView turns the key into an int and
 * either loads that record or opens the viewer straight into edit mode. UpdateRule keeps no key in
 * page state and sets no primary key; it updates the component with the values it holds, inside a
 * transaction, and reports success to the page after the commit.
 */
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	/// Description of GBStreetNameViewerApplet.
	/// </summary>
	public class GBStreetNameViewerApplet : Welririx.UI.Web.InfoViewerApplet
	{
		public GBStreetNameViewerApplet() : base()
		{
		}
		
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/AddrGBStreetNameViewer.aspx" ;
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
				CompList.Add("Welririx.Property.AddressStreetName", "GBAddressStreetName");	
			}
			return result;
		}
		
		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			Result result = Result.Success;

			IAddress compAddress = (IAddress)NewComponent ("Welririx.Property.Address");
			BusObjColl = new BusObjPageCollection() ;
			BusObjColl.Add( new BusObjPageItem("AddrGBStreetNameViewer.aspx", "Welririx.Property", "GBAddressStreetName") ) ;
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
			result = this.InitInfoViewer(objKey,"GBAddressStreetName");
			
			IGBAddressStreetName AddrStNameComponent  = (IGBAddressStreetName)CompList.GetByID("GBAddressStreetName");
			// int.Parse throws on a non-numeric string, and an int passes through as is; null or
			// any other type keeps the value 1.
			if (objKey is string)
				defaultKey = int.Parse((string)objKey);
			else if (objKey is int)
				defaultKey = (int)objKey;
				
			// A key of 5, say, loads record 5 with its collections and opens the 650 by 236 window
			// if the load succeeds. A key of 1 opens the window and starts edit mode without
			// LoadByKey. A key of 0 or less returns InitInfoViewer's result with no window.
			if(result.IsSuccess && AddrStNameComponent != null && defaultKey > 1)
			{
				AddrStNameComponent.AddressStreetNameKey = defaultKey;

				AddrStNameComponent.ProcessCollectionsRecursively = true;
				
				result = AddrStNameComponent.LoadByKey();
				
				if (result.IsSuccess)
				{
					result = this.OpenWindow(PagePath + "/AddrGBStreetNameViewer.aspx", 650, 236) ;
				}
			}else if(result.IsSuccess && AddrStNameComponent != null && defaultKey == 1){
				result = this.OpenWindow(PagePath + "/AddrGBStreetNameViewer.aspx", 650, 236) ;
				this.InfoEditButtonClicked("EditProcess");	
			}
			return result;
		}
		
		public Result	InitView(string action, object key)
		{
			//Load Default view, text search, or empty view.
			return this.InitView(key);
		}
		      

		/// <summary>
		/// The applet rule which  executed with update.
		/// </summary>
		/// <returns></returns>
		public Result UpdateRule ()
		{
			Result result = Result.NoDataFound ;
			IGBAddressStreetName IAddrStNameComponent = ( IGBAddressStreetName )CompList.GetByID("GBAddressStreetName") ;
			if( null != IAddrStNameComponent )
			{
				result = IAddrStNameComponent.BeginTransaction() ;

				if ( result.IsSuccess )
				{
					// Call the Update method of the base business object
					result = IAddrStNameComponent.Update() ;	
					// A commit follows only a successful Update, and CmdUpdateRecordSuccess is
					// queued on the page only after a successful commit. A failed Update is rolled
					// back, with the rollback result merged in by +=.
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
