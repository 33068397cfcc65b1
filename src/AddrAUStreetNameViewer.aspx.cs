/*
 * Code-behind for an InfoViewerPage with the same navigation bar, group box and odd/even range,
 * street name, suffix, city, state and zip edit boxes as AddrAUStreetNameCreate. Its only code
 * attaches an empty Page_Load.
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
	/// AddrAUStreetNameViewer.
	/// </summary>
	public class AddrAUStreetNameViewer : Welririx.UI.Web.Controls.InfoViewerPage
	{
		/// <summary>
		/// ASP.NET assigns these fields only when the page markup declares controls with identical
		/// IDs, and any unmatched field remains null.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar nbStreetNameView;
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
			// Calling InitializeComponent first registers Page_Load before the base Init step and
			// the later Load event.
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
