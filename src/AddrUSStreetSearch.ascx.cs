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
  public class AddrUSStreetSearch : System.Web.UI.UserControl
  {
    /// <summary>
    /// US street search control. grdStName holds the results; gcOddLow and KeyColumn give code
    /// access to two of its columns.
    /// </summary>
    protected Welririx.UI.Web.Controls.EditBox ebPreDir;
    protected Welririx.UI.Web.Controls.EditBox ebStName;
    protected Welririx.UI.Web.Controls.EditBox ebSuffix;
    protected Welririx.UI.Web.Controls.EditBox ebPostDir;
    protected Welririx.UI.Web.Controls.EditBox ebCity;
    protected Welririx.UI.Web.Controls.EditBox ebState;
    protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
    protected Welririx.UI.Web.Controls.GridColumn gcOddLow;
    protected Welririx.UI.Web.Controls.NavigationBar nbSearchBldgAppl;
	protected Welririx.UI.Web.Controls.GridColumn KeyColumn;
    protected Welririx.UI.Web.Controls.Grid grdStName;
    protected Welririx.UI.Web.Controls.EditBox ebZip;
	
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
