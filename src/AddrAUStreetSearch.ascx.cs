/*
 * Code-behind for a user control with street name, suffix, city, state and zip edit boxes and a
 * grdStName grid. Unlike the page fields, these edit boxes carry a Street prefix, and the only
 * code attaches an empty Page_Load.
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
	///		AddrAUStreetSearch.
	/// </summary>
	public class AddrAUStreetSearch : System.Web.UI.UserControl
	{
		protected Welririx.UI.Web.Controls.NavigationBar nbSearchBldgAppl;
		/// <summary>
		/// The Street prefix is part of each field name, so the control IDs in the markup must
		/// carry it too or these fields stay null.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox StreetebStName;
		protected Welririx.UI.Web.Controls.EditBox StreetebSuffix;
		protected Welririx.UI.Web.Controls.EditBox StreetebCity;
		protected Welririx.UI.Web.Controls.EditBox StreetebState;
		protected Welririx.UI.Web.Controls.EditBox StreetebZip;
		protected Welririx.UI.Web.Controls.Grid grdStName;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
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
