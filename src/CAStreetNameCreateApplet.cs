/*
 * Drives a modal dialog that adds a street-name record through the component registered under the
 * ID "CAAddressStreetName". SetDefaultValues puts the component in the list,
 * GetMainBusObjPageCollection binds the page to that ID, and UpdateRule takes the component back.
 * Inside one transaction, UpdateRule first looks for a matching record and adds only when none
 * exists; a successful commit closes the dialog.
 */
namespace Welririx.Property
{
	using Welririx.Core;
	using Welririx.UI.Web.Controls;
	using Welririx.UI.Web;

	/// <summary>
	/// Description of CAStreetNameCreateApplet.
	/// </summary>
	public class CAStreetNameCreateApplet : Welririx.UI.Web.VisualApplet
	{
		#region Constructors		
		public CAStreetNameCreateApplet()
			: base()
		{
		}


		#endregion

		#region Overridden Applet Methods
		
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/AddrCAStreetNameCreate.aspx" ;
			}
		}
			
		/// <summary>
		/// Runs only after the base defaults succeed; clearing the list first leaves this component
		/// as its only entry.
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
				CompList.Add("Welririx.Property.CAAddressStreetName", "CAAddressStreetName");
			}
			return result;
		}

		public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
		{
			Result result = Result.Success;

			IAddress compAddress = (IAddress)NewComponent ("Welririx.Property.Address");
 

			BusObjColl = new BusObjPageCollection() ;

			
			BusObjColl.Add( new BusObjPageItem("AddrCAStreetNameCreate.aspx", "Welririx.Property", "CAAddressStreetName") ) ;
			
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
			Result result = Result.NoDataFound ;
								
			ICAAddressStreetName componentAddrStName = ( ICAAddressStreetName )CompList.GetByID("CAAddressStreetName") ;

			if( null != componentAddrStName )
			{
				result = componentAddrStName.BeginTransaction() ;

				if ( result.IsSuccess)
				{
					// LoadByID runs inside the open transaction. A NoDataFound outcome means no
					// matching record exists, and that is the only case that goes on to Add.
					bool noDupFound = componentAddrStName.LoadByID().IsNoDataFound;
						
					if (noDupFound) // check for duplicate in load by id
					{
						// Call the Add method of the base business object
						result = componentAddrStName.Add() ;	
						// A failed Add is rolled back, and += merges the rollback result into the
						// Add failure; a failed commit leaves the dialog open.
						if ( result.IsSuccess  )
						{	
							result = componentAddrStName.CommitTransaction() ;
							if ( result.IsSuccess )
								this.CloseModalView();
						} 
						else
						{
							result += componentAddrStName.RollBackTransaction() ;
						}
					}
					else
					{
						// LoadByID found a duplicate
						result += componentAddrStName.RollBackTransaction() ;
						// The transaction is rolled back first. The localized
						// "DuplicateStreetName" text is then shown in an OK/exclamation message
						// box, and the dialog stays open.
						string errMsg = this.LoadLocalString("DuplicateStreetName");
						this.OpenMessageBox(errMsg, CmdShowMessageBox.MessageBoxType.OKExclamation);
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
