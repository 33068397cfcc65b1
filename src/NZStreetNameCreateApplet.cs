/*
 * Runs a modal dialog that creates one street-name record. SetDefaultValues registers the
 * street-name component in CompList, and InitView opens the dialog page. UpdateRule fetches that
 * component and opens a transaction on it. It then adds the record only when a lookup finds no
 * match, committing on success and rolling back otherwise. CloseRule hands off to the base close
 * behaviour.
 */
using Welririx.Core;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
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
        // Clearing first leaves this single entry, under the ID that UpdateRule later fetches with
        // GetByID.
        if (this.CompList != null)
          this.CompList.Clear();
        this.CompList.Add("Welririx.Property.NZAddressStreetName", "NZAddressStreetName");
      }
      return result;
    }

    public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
    {
      Result result = Result.Success;
      IAddress component = this.NewComponent("Welririx.Property.Address") as IAddress;
      BusObjColl = new BusObjPageCollection();
      BusObjColl.Add(new BusObjPageItem("AddrNZStreetNameCreate.aspx", "Welririx.Property", "NZAddressStreetName"));
      return result;
    }

    protected override Result InitialLoad()
    {
      return base.InitialLoad();
    }

    public override Result InitView()
    {
      // Marks the applet as having no pending changes before the dialog opens.
      this.IsClean = true;
      return this.OpenModalWindow(this.PageUrl, 790, 461, "Create Street Name");
    }

    public Result UpdateRule()
    {
      Result result = Result.NoDataFound;
      // Without the registered component there is nothing to save, so NoDataFound comes back and
      // no transaction is opened.
      if (!(this.CompList.GetByID("NZAddressStreetName") is INZAddressStreetName streetNameComp))
        return result;
      Result beginResult = streetNameComp.BeginTransaction();
      if (!beginResult.IsSuccess)
        return beginResult;
      // Only a NoDataFound lookup leads to the add; any other outcome, a lookup error included,
      // takes the duplicate branch below.
      if (streetNameComp.LoadByID().IsNoDataFound)
      {
        Result addResult = streetNameComp.Add();
        if (addResult.IsSuccess)
        {
          // The dialog closes only after the commit succeeds, so a failed commit leaves it open
          // and returns that failure.
          addResult = streetNameComp.CommitTransaction();
          if (addResult.IsSuccess)
            this.CloseModalView();
        }
        else
          addResult += streetNameComp.RollBackTransaction();
        return addResult;
      }
      // The duplicate case ends the transaction and tells the user through a message box; the
      // returned value is the begin result combined with the rollback result.
      Result rollbackResult = beginResult + streetNameComp.RollBackTransaction();
      string message = this.LoadLocalString("DuplicateStreetName");
      this.OpenMessageBox(message, CmdShowMessageBox.MessageBoxType.OK);
      return rollbackResult;
    }

    public Result CloseRule()
    {
      return this.DefaultCloseRule();
    }
  }
}
