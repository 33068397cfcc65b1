using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
  /// <summary>
  /// Modal applet that adds one street name, opening a 790 by 461 window and refusing a name that
  /// already exists.
  /// </summary>
  public class NZStreetNameCreateApplet : VisualApplet
  {
    public NZStreetNameCreateApplet()
    {
    }

    protected override string PageUrl
    {
      get
      {
        return this.PagePath + "/AddrNZStreetNameCreate.aspx";
      }
    }

    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      if (result.IsSuccess)
      {
        if (this.CompList != null)
          this.CompList.Clear();
        this.CompList.Add("Welririx.Property.NZAddressStreetName", "NZAddressStreetName");
      }
      return result;
    }

    public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
    {
      Result success = Result.Success;
      if (this.NewComponent("Welririx.Property.Address") is IAddress component)
      {
        ;
      }
      BusObjColl = new BusObjPageCollection();
      BusObjColl.Add((object) new BusObjPageItem("AddrNZStreetNameCreate.aspx", "Welririx.Property", "NZAddressStreetName"));
      return success;
    }

    protected override Result InitialLoad()
    {
      return base.InitialLoad();
    }

    public override Result InitView()
    {
      Result result = Result.Success;
      this.IsClean = true;
      return this.OpenModalWindow(this.PageUrl, 790, 461, "Create Street Name");
    }

    /// <summary>
    /// A record found by LoadByID counts as a duplicate, so the transaction is rolled back and a
    /// message box is shown instead of adding.
    /// </summary>
    public Result UpdateRule()
    {
      Result success = Result.NoDataFound;
      if (!(this.CompList.GetByID("NZAddressStreetName") is INZAddressStreetName byId))
        return success;
      Result result1 = byId.BeginTransaction();
      if (!result1.IsSuccess)
        return result1;
      // The modal view closes only after a successful commit, so a failed add leaves the form open
      // for correction.
      if (byId.LoadByID().IsNoDataFound)
      {
        Result result2 = byId.Add();
        if (result2.IsSuccess)
        {
          result2 = byId.CommitTransaction();
          if (result2.IsSuccess)
            this.CloseModalView();
        }
        else
          result2 += byId.RollBackTransaction();
        return result2;
      }
      Result result3 = result1 + byId.RollBackTransaction();
      string message = this.LoadLocalString("DuplicateStreetName");
      this.OpenMessageBox(message, CmdShowMessageBox.MessageBoxType.OK);
      return result3;
    }

    public Result CloseRule()
    {
      return this.DefaultCloseRule();
    }
  }
}
