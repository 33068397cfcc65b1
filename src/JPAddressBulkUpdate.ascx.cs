using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	/// Bulk-update user control for Japanese addresses. It only declares controls; the SearchEdit_
	/// fields hold Japanese address parts.
	/// </summary>
	public class JPAddressBulkUpdate : System.Web.UI.UserControl
	{
		protected NavigationBar Navigationbar1;
		protected Grid grdAddressPopup;
		protected EditBox StreetebStNum;
		protected EditBox EditBox1;
		protected EditBox StreetebStName;
		protected EditBox StreetebSuffix;
		protected EditBox StreetebIsectStName;
		protected EditBox StreetebIsectSuffix;
		protected EditBox StreetebBlockStName;
		protected EditBox StreetebBlockSuffix;
		protected EditBox StreetebCity;
		protected EditBox StreetebState;
		protected EditBox StreetebZip;
		protected Welririx.UI.Web.Controls.Button StreetbutAddrInfo;
		/// <summary>
		/// The field names must match the control IDs in the markup.
		/// </summary>
		protected EditBox SearchEdit_PostalSymbol;
		protected EditBox SearchEdit_CityName;
		protected EditBox SearchEdit_Ward;
		protected EditBox SearchEdit_SuburbArea;
		protected EditBox SearchEdit_BuildingID;
		protected EditBox SearchEdit_NameId;
		protected EditBox PrefectureName;
		protected GroupBox gbAddr;

		private void Page_Load(object sender, System.EventArgs e)
		{
			// Put user code to initialize the page here
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first so that Page_Load is attached before the load stage.
			base.OnInit(e);
		}
		
		/// <summary>
		///		Required method for Designer support - do not modify
		///		the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
		#endregion
	}
}
