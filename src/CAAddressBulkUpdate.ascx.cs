using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Property;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	/// Bulk-update user control for Canadian addresses. It has no logic of its own; the fields are
	/// bound by the markup.
	/// </summary>
	public class CAAddressBulkUpdate : System.Web.UI.UserControl
	{
		protected NavigationBar Navigationbar1;
		protected EditBox ebStNum;
		protected EditBox ebStNumHigh;
		protected EditBox ebPreDir;
		protected EditBox ebStName;
		protected EditBox ebSuffix;
		protected EditBox ebPostDir;
		protected EditBox ebStSub;
		protected EditBox ebIsectPreDir;
		protected EditBox ebIsectStName;
		protected EditBox ebIsectSuffix;
		protected EditBox ebIsectPostDir;
		protected EditBox ebBlockPreDir;
		protected EditBox ebBlockStName;
		protected EditBox ebBlockSuffix;
		protected EditBox ebBlockPostDir;
		protected EditBox ebCity;
		protected EditBox ebProvince;
		protected EditBox ebPostalCode;
		/// <summary>
		/// The field names must match the control IDs in the markup, or the fields stay null at
		/// runtime.
		/// </summary>
		protected EditBox EditBox11;
		protected Welririx.UI.Web.Controls.CheckBox cbShowExpired;
		protected Grid grdAddressPopup;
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
			// InitializeComponent runs before base.OnInit so that the Load handler is hooked up
			// before the load stage begins.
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
