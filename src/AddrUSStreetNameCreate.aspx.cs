using System;
using System.Web;
using System.Web.UI;
using Welririx.Property;
using Welririx.Core;
using Welririx.Core.ServerApplication;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using Welririx.Utility;

namespace Welririx.Property
{
  /// <summary>
  /// Summary description for StreetNameCreate.
  /// </summary>
  public class AddrUSStreetNameCreate : Welririx.UI.Web.Controls.Page
  {
    /// <summary>
    /// Create page for US street names: pre- and post-directionals around the name and suffix, plus
    /// city, state, zip and the number ranges.
    /// </summary>
    protected Welririx.UI.Web.Controls.EditBox ebPreDir;
    protected Welririx.UI.Web.Controls.EditBox ebStName;
    protected Welririx.UI.Web.Controls.EditBox ebSuffix;
    protected Welririx.UI.Web.Controls.EditBox ebPostDir;
    protected Welririx.UI.Web.Controls.EditBox ebCity;
    protected Welririx.UI.Web.Controls.EditBox ebState;
    protected Welririx.UI.Web.Controls.EditBox ebZip;
    protected Welririx.UI.Web.Controls.NavigationBar nbStreetNameCreate;
    protected Welririx.UI.Web.Controls.EditBox ebOddLow;
    protected Welririx.UI.Web.Controls.EditBox ebOddHigh;
    protected Welririx.UI.Web.Controls.EditBox ebEvenLow;
    protected Welririx.UI.Web.Controls.EditBox ebEvenHigh;
    protected Welririx.UI.Web.Controls.GroupBox GroupBox1;

    private void Page_Load(object sender, System.EventArgs e)
    {

    }

    #region Web Form Designer generated code
    /// <summary>
    /// InitializeComponent must run before base.OnInit so that the Load handler is wired before the
    /// page lifecycle continues.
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
