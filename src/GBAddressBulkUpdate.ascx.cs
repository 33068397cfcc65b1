using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	/// Bulk-update user control for British addresses. It only declares controls for the markup.
	/// </summary>
	public class GBAddressBulkUpdate : System.Web.UI.UserControl
	{
		protected EditBox StreetebHouseName;
		protected EditBox StreetebStNum;
		protected EditBox StreetebStName;
		protected EditBox StreetebLocality;
		protected EditBox StreetebIsectStName;
		protected EditBox StreetebBlockStName;
		protected EditBox StreetebTown;
		protected EditBox StreetebCounty;
		protected EditBox StreetebPostCode;
		protected Grid grdAddressPopup;
		protected GroupBox gbAddr;
		protected Welririx.UI.Web.Controls.CheckBox cbShowExpired;
		protected EditBox EditBox1;
		protected EditBox ebLocality2;
		/// <summary>
		/// The field names must match the control IDs in the markup.
		/// </summary>
		protected NavigationBar Navigationbar1;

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
			// The Load handler is attached before base.OnInit runs.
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
