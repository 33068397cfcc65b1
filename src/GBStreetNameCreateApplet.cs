/*
 * Drives a modal dialog that adds a street-name record. The component type
 * "Welririx.Property.AddressStreetName" is registered under the ID "GBAddressStreetName", and the
 * page collection and UpdateRule use that same ID, with UpdateRule casting the component to
 * IGBAddressStreetName. UpdateRule adds inside a transaction and closes the dialog only after a
 * successful commit.
 */
namespace Welririx.Property
{
	using Welririx.Core;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web;

	/// <summary>
	/// Description of GBStreetNameCreateApplet.
	/// </summary>
	public class GBStreetNameCreateApplet : Welririx.UI.Web.VisualApplet
	{
		#region Constructors		
		public GBStreetNameCreateApplet()
			: base()
		{
		}


		#endregion

		#region Overridden Applet Methods
		
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/AddrGBStreetNameCreate.aspx" ;
			}
		}
			
		/// <summary>
		/// Clears the list only after the base defaults succeed, so the registered component is the
		/// list's only entry.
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
				CompList.Add("Welririx.Property.AddressStreetName", "GBAddressStreetName");
			}
			return result;
		}

		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			Result result = Result.Success;

			IAddress compAddress = (IAddress)NewComponent ("Welririx.Property.Address");
 

			BusObjColl = new BusObjPageCollection() ;

			
			BusObjColl.Add( new BusObjPageItem("AddrGBStreetNameCreate.aspx", "Welririx.Property", "GBAddressStreetName") ) ;
			
			return result;
		}

		protected override Result InitialLoad()
		{
			return base.InitialLoad();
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
			IGBAddressStreetName IAddrStNameComponent = ( IGBAddressStreetName )CompList.GetByID("GBAddressStreetName") ;
			if( null != IAddrStNameComponent )
			{
				result = IAddrStNameComponent.BeginTransaction() ;

				if ( result.IsSuccess )
				{
					// Call the Add method of the base business object
					result = IAddrStNameComponent.Add() ;	
					// A failed Add is rolled back, and += merges the rollback result into the
					// failure; a failed commit is returned as is and leaves the dialog open.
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
		
		#region Initialise Methods
		public override Result InitView()
		{
			Result result = Result.Success;
			this.IsClean = true;
			result = this.OpenModalWindow( this.PageUrl, 790, 461,"Create Street Name");
			return result;
		}
		#endregion
	}
}
