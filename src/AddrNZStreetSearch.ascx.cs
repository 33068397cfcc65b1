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

namespace Welririx.Property
{
	/// <summary>
	/// Summary description for StreetSearch.
	/// </summary>
  public class AddrNZStreetSearch : System.Web.UI.UserControl
  {
    /// <summary>
    /// NZ street search control. Unlike the create and view pages, these fields use the "Street"
    /// prefix, and the markup IDs must match.
    /// </summary>
    protected Welririx.UI.Web.Controls.NavigationBar nbSearchBldgAppl;   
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
