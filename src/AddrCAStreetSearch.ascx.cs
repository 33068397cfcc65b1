/*
 * Code-behind for a user control with PreDir, street name, suffix, PostDir, city, province and
 * postal code edit boxes plus a grdStName grid. Unlike AddrAUStreetSearch, its fields use the
 * plain eb prefix, and its only code attaches an empty Page_Load.
 */
using System;
using System.Web;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	///		AddrCAStreetSearch.
	/// </summary>
	public class AddrCAStreetSearch : System.Web.UI.UserControl
	{
		/// <summary>
		/// The nbSearchBldgAppl field name must match the navigation bar's ID in the markup for
		/// ASP.NET to set it, and the same holds for every field below.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nbSearchBldgAppl;
		protected Welririx.UI.Web.Controls.EditBox ebPreDir;
		protected Welririx.UI.Web.Controls.EditBox ebStName;
		protected Welririx.UI.Web.Controls.EditBox ebSuffix;
		protected Welririx.UI.Web.Controls.EditBox ebPostDir;
		protected Welririx.UI.Web.Controls.EditBox ebCity;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.EditBox ebProvince;
		protected Welririx.UI.Web.Controls.EditBox ebPostalCode;
		protected Welririx.UI.Web.Controls.Grid grdStName;
		private void Page_Load(object sender, System.EventArgs e)
		{
        }

		override protected void OnInit(EventArgs e)
		{			
			InitializeComponent();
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
	}
}
