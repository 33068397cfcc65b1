/*
 * Code-behind for a page with a navigation bar, a group box and edit boxes for odd and even
 * low/high numbers, PreDir, street name, suffix, PostDir, city, province and postal code. Its only
 * code attaches an empty Page_Load.
 */
using System;
using System.ComponentModel;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

using Welririx.Core;
using Welririx.Core.BusinessDomain;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
	/// <summary>
	///	AddrCAStreetNameCreate.
	/// </summary>
	public class AddrCAStreetNameCreate : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// Each field is assigned by ASP.NET only when the markup declares a control with the same
		/// ID, such as ebPreDir; otherwise the field stays null.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nbStreetNameCreate;
		protected Welririx.UI.Web.Controls.EditBox ebOddLow;
		protected Welririx.UI.Web.Controls.EditBox ebOddHigh;
		protected Welririx.UI.Web.Controls.EditBox ebEvenLow;
		protected Welririx.UI.Web.Controls.EditBox ebEvenHigh;
		protected Welririx.UI.Web.Controls.EditBox ebPreDir;
		protected Welririx.UI.Web.Controls.EditBox ebStName;
		protected Welririx.UI.Web.Controls.EditBox ebSuffix;
		protected Welririx.UI.Web.Controls.EditBox ebPostDir;
		protected Welririx.UI.Web.Controls.EditBox ebCity;
		protected Welririx.UI.Web.Controls.EditBox ebProvince;
		protected Welririx.UI.Web.Controls.EditBox ebPostalCode;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		override protected void OnInit(EventArgs e)
		{
			// InitializeComponent precedes base.OnInit, so Page_Load is registered before Load
			// fires.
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
