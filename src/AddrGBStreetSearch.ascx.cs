using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Events;
using Welririx.Utility;
using Welririx.Property;

namespace Welririx.Property
{
	/// <summary>
	/// Summary description for StreetSearch.
	/// </summary>
  public class AddrGBStreetSearch : System.Web.UI.UserControl
	{
        /// <summary>
        /// Search control for GB street names: criteria boxes above the grdStName results grid.
        /// </summary>
        protected Welririx.UI.Web.Controls.NavigationBar nbSearchBldgAppl;
        protected Welririx.UI.Web.Controls.EditBox ebStName;
        protected Welririx.UI.Web.Controls.EditBox ebLocality;
        protected Welririx.UI.Web.Controls.EditBox ebTown;
        protected Welririx.UI.Web.Controls.EditBox ebCounty;
        protected Welririx.UI.Web.Controls.EditBox ebPostCode;
        protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
        protected Welririx.UI.Web.Controls.EditBox ebLocality2;
        /// <summary>
        /// The "Street" prefix on these IDs must match the IDs used in the markup.
        /// </summary>
        protected Welririx.UI.Web.Controls.EditBox StreetebIsectStName;
        protected Welririx.UI.Web.Controls.EditBox StreetebBlockStName;
        protected Welririx.UI.Web.Controls.Grid grdStName;
	
		private void Page_Load(object sender, System.EventArgs e)
		{

		}

		#region Web Form Designer generated code
		/// <summary>
		/// InitializeComponent must run before base.OnInit so that the Load handler is wired before
		/// the page lifecycle continues.
		/// </summary>
		override protected void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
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
	}
}
