/*
 * Code-behind for an address bulk-update user control. It declares the controls from its markup: a
 * navigation bar, an address grid, edit boxes for street, intersection, block, city, state and
 * zip, a button and a group box. It runs no logic of its own, since its Load handler is empty.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.UI.Web.Events;
using Welririx.Core.Business;
using Welririx.Utility;
using Welririx.Property;

namespace Welririx.Property
{
	/// <summary>
	/// Summary description for AddressEdit.
	/// </summary>
  public class AUAddressBulkUpdate : System.Web.UI.UserControl
  {
    protected Welririx.UI.Web.Controls.NavigationBar Navigationbar1;
    protected Welririx.UI.Web.Controls.Grid grdAddressPopup;
	
		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		#region Web Form Designer generated code
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// InitializeComponent runs first, so the Load handler is attached during Init and is
			// in place before Load is raised.
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Load += new System.EventHandler(this.Page_Load);

		}
		#endregion

        /// <summary>
        /// ASP.NET assigns protected fields whose names match control IDs in the markup when the
        /// control is built, so renaming one without its markup ID leaves it null.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox StreetebStNum;
        protected Welririx.UI.Web.Controls.EditBox EditBox1;
        protected Welririx.UI.Web.Controls.EditBox StreetebStName;
        protected Welririx.UI.Web.Controls.EditBox StreetebSuffix;
        protected Welririx.UI.Web.Controls.EditBox StreetebIsectStName;
        protected Welririx.UI.Web.Controls.EditBox StreetebIsectSuffix;
        protected Welririx.UI.Web.Controls.EditBox StreetebBlockStName;
        protected Welririx.UI.Web.Controls.EditBox StreetebBlockSuffix;
        protected Welririx.UI.Web.Controls.EditBox StreetebCity;
        protected Welririx.UI.Web.Controls.EditBox StreetebState;
        protected Welririx.UI.Web.Controls.EditBox StreetebZip;
        protected Welririx.UI.Web.Controls.Button StreetbutAddrInfo;
        protected Welririx.UI.Web.Controls.GroupBox gbAddr;
	}
}
