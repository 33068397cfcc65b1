/*
 * Shows one street-name record from the "CAAddressStreetName" component in a viewer window and
 * saves edits to it. InitView keeps the incoming key in page state, loads the record when the key
 * is above 1, and opens the window. UpdateRule refuses an update when a matching record is found;
 * otherwise it updates the record under the saved key in a transaction. CleanUpStateSettings drops
 * the saved key before the base cleanup.
 */
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	/// Description of CAStreetNameViewerApplet.
	/// </summary>
	public class CAStreetNameViewerApplet : Welririx.UI.Web.InfoViewerApplet
	{
		#region ErrorCode
		/// <summary>
		/// 
		///  Application fatal code. messages not found.
		/// </summary>
		public enum AppletErrorCode
		{
			/// <summary>
			/// The codes start at 1, so DUPFound is 2 and INVALIDStreetName is 3; UpdateRule puts
			/// DUPFound into its duplicate result.
			/// </summary>
			CANNOTOpenSelectForm = 1,
			DUPFound,
			INVALIDStreetName
		};
		#endregion
		private const string InitialKey = "initialKey";
		public CAStreetNameViewerApplet() : base()
		{
		}
		
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/AddrCAStreetNameViewer.aspx" ;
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
				CompList.Add("Welririx.Property.CAAddressStreetName", "CAAddressStreetName");
			}
			return result;
		}
		
		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			Result result = Result.Success;

			IAddress compAddress = (IAddress)NewComponent ("Welririx.Property.Address");
			BusObjColl = new BusObjPageCollection() ;
			BusObjColl.Add( new BusObjPageItem("AddrCAStreetNameViewer.aspx", "Welririx.Property", "CAAddressStreetName") ) ;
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
			result = this.InitInfoViewer(objKey,"CAAddressStreetName");
			ICAAddressStreetName AddrStNameComponent  = (ICAAddressStreetName)CompList.GetByID("CAAddressStreetName");
			
			// A string key goes through int.Parse, which throws if the string is not numeric, and
			// an int is used as is. Anything else, null included, keeps the default of 1.
			if (objKey is string)
				defaultKey = int.Parse((string)objKey);
			else if (objKey is int)
				defaultKey = (int)objKey;
				
			// A key such as 17 loads that record with its collections, and the window opens only
			// if the load succeeds. A key of 1 opens the window and switches to edit mode without
			// LoadByKey. A key of 0 or less opens nothing.
			if(result.IsSuccess && AddrStNameComponent != null && defaultKey > 1)
			{
				AddrStNameComponent.AddressStreetNameKey = defaultKey;

				AddrStNameComponent.ProcessCollectionsRecursively = true;
				
				result = AddrStNameComponent.LoadByKey();
				
				if (result.IsSuccess)
				{
					result = this.OpenWindow(PagePath + "/AddrCAStreetNameViewer.aspx", 650, 236) ;
				}
			}else if(result.IsSuccess && AddrStNameComponent != null && defaultKey == 1){
				result = this.OpenWindow(PagePath + "/AddrCAStreetNameViewer.aspx", 650, 236) ;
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
			Result result = Result.NoDataFound;
			
			ICAAddressStreetName CAAddressStreetNameComponent = (ICAAddressStreetName)CompList.GetByID("CAAddressStreetName");
			if (null != CAAddressStreetNameComponent)
			{
				// just find whether a record with the same key has been loaded
				result = CAAddressStreetNameComponent.LoadByID();
				
				// A successful load that finds data is treated as a duplicate and yields a
				// Critical result before any transaction starts; a failed load is returned
				// unchanged.
				if (result.IsSuccess && ! result.IsNoDataFound)
				{
					result = new Result ( this, ((int)AppletErrorCode.DUPFound), ResultSeverity.Critical, "Update of this Street Name would create a duplicate record.");
						
				}
				else if( result.IsSuccess)
				{
					// Only a result that is both a success and NoDataFound reaches this branch. A
					// failed Update is rolled back, with the rollback result merged in by +=.
					int iKey = this.GetStateValue<int>(InitialKey);

					CAAddressStreetNameComponent.PrimaryKey = iKey ;
					result = CAAddressStreetNameComponent.BeginTransaction();
					
					if ( result.IsSuccess )
					{
						result = CAAddressStreetNameComponent.Update() ;	
						if ( result.IsSuccess )
						{	
							result = CAAddressStreetNameComponent.CommitTransaction() ;
							if ( result.IsSuccess )
								this.Page.AddCommand(new CmdUpdateRecordSuccess());
						}
						else
						{
							result += CAAddressStreetNameComponent.RollBackTransaction() ;
						}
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
