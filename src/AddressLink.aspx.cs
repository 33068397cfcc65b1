/*
 * Declares only control fields for a link page: a navigation bar, group boxes, a label and three
 * grids (leftGrid, rightGrid, linkGrid) with their columns. There is no Page_Load, OnInit or other
 * method, so the class adds no behavior of its own.
 */
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Welririx.Core;
using Welririx.Core.BusinessDomain;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	///<summary>
	/// AddressLink.
	///</summary>
	public class AddressLink : Welririx.UI.Web.Controls.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm Form1;
		protected Welririx.UI.Web.Controls.NavigationBar nbStreetNameView;
		protected Welririx.UI.Web.Controls.GroupBox gbMain;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox2;
		protected Welririx.UI.Web.Controls.GroupBox gbMain2;
        /// <summary>
        /// Each grid and column field is assigned by ASP.NET only if the markup declares a control
        /// with the identical ID, including the upper-case GRIDCOLUMN5; otherwise the field stays
        /// null.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid leftGrid;
		protected Welririx.UI.Web.Controls.GridColumn left_primaryCol;
		protected Welririx.UI.Web.Controls.GridColumn GridColumn1;
		protected Welririx.UI.Web.Controls.GridColumn gcMagic;
        protected Welririx.UI.Web.Controls.Grid rightGrid;
		protected Welririx.UI.Web.Controls.GridColumn right_primaryKey;
		protected Welririx.UI.Web.Controls.GridColumn GridColumn2;
		protected Welririx.UI.Web.Controls.Label lblCreateLink;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;
		protected Welririx.UI.Web.Controls.Grid linkGrid;
		protected Welririx.UI.Web.Controls.GridColumn linkGrid_linkKey;
		protected Welririx.UI.Web.Controls.GridColumn GridColumn3;
		protected Welririx.UI.Web.Controls.GridColumn GridColumn4;
		protected Welririx.UI.Web.Controls.GridColumn GRIDCOLUMN5;
	}
}
