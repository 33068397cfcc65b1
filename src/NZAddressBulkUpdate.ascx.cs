using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	/// Summary description for NZAddressBulkUpdate.
	/// </summary>
	public class NZAddressBulkUpdate : System.Web.UI.UserControl
	{
		/// <summary>
		/// Bulk-update user control for New Zealand addresses. It uses the same street field set as
		/// the Japanese control, without the search fields.
		/// </summary>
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
