/*
 * Code-behind for a page with a navigation bar, a group box and edit boxes for odd and even
 * low/high numbers, street name, suffix, city, state and zip. It holds no logic beyond attaching
 * an empty Page_Load.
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
	///	AddrAUStreetNameCreate.
	/// </summary>
	public class AddrAUStreetNameCreate : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// ASP.NET fills each protected field from the markup control with the same ID, so a field
		/// whose name does not match stays null.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nbStreetNameCreate;
		protected Welririx.UI.Web.Controls.EditBox ebOddLow;
		protected Welririx.UI.Web.Controls.EditBox ebOddHigh;
		protected Welririx.UI.Web.Controls.EditBox ebEvenLow;
		protected Welririx.UI.Web.Controls.EditBox ebEvenHigh;
		protected Welririx.UI.Web.Controls.EditBox ebStName;
		protected Welririx.UI.Web.Controls.EditBox ebSuffix;
		protected Welririx.UI.Web.Controls.EditBox ebCity;
		protected Welririx.UI.Web.Controls.EditBox ebState;
		protected Welririx.UI.Web.Controls.EditBox ebZip;
		protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		override protected void OnInit(EventArgs e)
		{
			// InitializeComponent runs before base.OnInit, so Page_Load is attached before the
			// page raises its Load event.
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
