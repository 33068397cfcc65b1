/*
 * Drives a modal dialog that adds one street-name record. SetDefaultValues registers the component
 * under the ID "AddressStreetName", GetMainBusObjPageCollection binds the page to that same ID,
 * and UpdateRule fetches the component back by it, so the three strings must stay in step.
 * UpdateRule adds the record inside a transaction and closes the dialog once the commit succeeds.
 */
namespace Welririx.Property
{
	using Welririx.Core;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web;

	public class AUStreetNameCreateApplet : Welririx.UI.Web.VisualApplet
	{
		#region Constructors		
			public AUStreetNameCreateApplet()
				: base()
			{
			}


		#endregion

		#region Overridden Applet Methods
		
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/AddrAUStreetNameCreate.aspx" ;
			}
		}
			
		/// <summary>
		/// Rebuilds the component list only after the base defaults succeed; it clears the list
		/// first so that this component is its only entry.
		/// </summary>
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

			
			BusObjColl.Add( new BusObjPageItem("AddrAUStreetNameCreate.aspx", "Welririx.Property", "AddressStreetName") ) ;
			
			return result;
		}

		protected override Result InitialLoad()
		{
			return base.InitialLoad();
		}

		#endregion
		
		#region Initialise Methods
		public override Result InitView()
		{
			Result result = Result.Success;
			this.IsClean = true;
			result = this.OpenModalWindow( this.PageUrl, 790, 461,"Create Street Name");
			return result;
		}
		#endregion
		
		#region Applet Rule

		/// <summary>
		/// The applet rule which  executed with update.
		/// </summary>
		/// <returns></returns>
		public Result UpdateRule ()
		{
			// The caller gets NoDataFound when the list has no entry under the ID; otherwise it
			// gets the outcome of the last step that ran.
			Result result = Result.NoDataFound ;
			IAUAddressStreetName IAddrStNameComponent = ( IAUAddressStreetName )CompList.GetByID("AddressStreetName") ;
			if( null != IAddrStNameComponent )
			{
				result = IAddrStNameComponent.BeginTransaction() ;

				if ( result.IsSuccess )
				{
					// Call the Add method of the base business object
					result = IAddrStNameComponent.Add() ;	
					// A commit follows only a successful Add, and the dialog closes only after a
					// successful commit; a failed Add is rolled back, and += merges the rollback
					// result into the failure.
					if ( result.IsSuccess )
					{	
						result = IAddrStNameComponent.CommitTransaction() ;
						if ( result.IsSuccess )
							this.CloseModalView();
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
			return DefaultCloseRule();
		}
		#endregion

		#region Button Events
		#endregion
	}
}
