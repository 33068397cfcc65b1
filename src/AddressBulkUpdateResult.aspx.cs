/*
 * Code-behind for the page whose path AddressBulkUpdateResultApplet returns as its ViewPage. It
 * declares a form, a navigation bar and two error grids with their columns. Page_Load is empty,
 * and nothing in this class attaches it.
 */
using System;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	///<summary>
	/// AddressBulkUpdateResult.
	///</summary>
    public class AddressBulkUpdateResult : Welririx.UI.Web.Controls.Page
    {
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Welririx.UI.Web.Controls.NavigationBar navigationbar;
		/// <summary>
		/// AddressBulkUpdateResultApplet names these grids by the IDs specificErrors and
		/// generalErrors, so renaming either field or control breaks that link.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid specificErrors;
		protected Welririx.UI.Web.Controls.GridColumn GridColumn1;
		protected Welririx.UI.Web.Controls.GridColumn GridColumn2;
		protected Welririx.UI.Web.Controls.GridColumn GridColumn3;
		protected Welririx.UI.Web.Controls.Grid generalErrors;
		protected Welririx.UI.Web.Controls.GridColumn error;
        protected void Page_Load(object sender, System.EventArgs e)
        {
        }
    }
}
