/*
 * Shows one street-name record in a window and saves edits to it. InitView stores the incoming key
 * in applet state and prepares the info viewer. When the key is above 1 it loads that record and
 * opens the page; a key of exactly 1 opens the page and starts editing without loading. UpdateRule
 * refuses the edit when LoadByID finds a matching record. Otherwise it reads the stored key back
 * as the primary key and updates inside a transaction. CleanUpStateSettings removes the stored
 * key.
 */
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
  public class NZStreetNameViewerApplet : InfoViewerApplet
  {
    /// <summary>
    /// State key under which InitView saves the record key, read back by UpdateRule and cleared by
    /// CleanUpStateSettings.
    /// </summary>
    private const string InitialKey = "initialKey";

    public NZStreetNameViewerApplet()
    {
    }

    protected override string PageUrl
    {
      get
      {
        return this.PagePath + "/AddrNZStreetNameViewer.aspx";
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
      Result result = Result.Success;
      IAddress component = this.NewComponent("Welririx.Property.Address") as IAddress;
      BusObjColl = new BusObjPageCollection();
      BusObjColl.Add(new BusObjPageItem("AddrNZStreetNameViewer.aspx", "Welririx.Property", "NZAddressStreetName"));
      return result;
    }

    protected override Result InitialLoad()
    {
      return base.InitialLoad();
    }

    public override Result InitView(object objKey)
    {
      Result result = Result.Success;
      // Defaults to 1, so a null key or one that is neither string nor int takes the same path as
      // a key of 1.
      int keyValue = 1;
      this.SaveStateValue(InitialKey, objKey);
      result = this.InitInfoViewer(objKey, "NZAddressStreetName");
      INZAddressStreetName streetNameComp = (INZAddressStreetName) this.CompList.GetByID("NZAddressStreetName");
      // A string key must be numeric: "42" gives 42, while "abc" makes int.Parse throw a
      // FormatException.
      if (objKey is string)
        keyValue = int.Parse((string) objKey);
      else if (objKey is int)
        keyValue = (int) objKey;
      // Keys of 0 or below match neither branch, so no window opens and the InitInfoViewer result
      // is returned unchanged.
      if (result.IsSuccess && streetNameComp != null && keyValue > 1)
      {
        streetNameComp.AddressStreetNameKey = keyValue;
        streetNameComp.ProcessCollectionsRecursively = true;
        result = streetNameComp.LoadByKey();
        if (result.IsSuccess)
          result = this.OpenWindow(this.PagePath + "/AddrNZStreetNameViewer.aspx", 650, 236);
      }
      else if (result.IsSuccess && streetNameComp != null && keyValue == 1)
      {
        result = this.OpenWindow(this.PagePath + "/AddrNZStreetNameViewer.aspx", 650, 236);
        // The page opens first, then the edit-button handler is invoked directly, with no record
        // loaded.
        this.InfoEditButtonClicked("EditProcess");
      }
      return result;
    }

    /// <summary>
    /// Overload for callers that also pass an action; the action is ignored and only the key is
    /// used.
    /// </summary>
    public Result InitView(string action, object key)
    {
      return this.InitView(key);
    }

    protected override void CleanUpStateSettings()
    {
      this.ClearStateValue(InitialKey);
      base.CleanUpStateSettings();
    }

    public Result UpdateRule()
    {
      Result result = Result.NoDataFound;
      if (this.CompList.GetByID("NZAddressStreetName") is INZAddressStreetName streetNameComp)
      {
        result = streetNameComp.LoadByID();
        // A successful lookup that finds a record counts as a duplicate, so an error result
        // replaces it and nothing is written.
        if (result.IsSuccess && !result.IsNoDataFound)
          result = new Result(this, (int) AppletErrorCode.DUPFound, ResultSeverity.Error, "Update of this Street Name would create a duplicate record.");
        else if (result.IsSuccess)
        {
          // The primary key comes from the state saved by InitView, so InitView must have run
          // earlier for this applet.
          int stateValue = this.GetStateValue<int>(InitialKey);
          streetNameComp.PrimaryKey = stateValue;
          result = streetNameComp.BeginTransaction();
          if (result.IsSuccess)
          {
            result = streetNameComp.Update();
            if (result.IsSuccess)
            {
              result = streetNameComp.CommitTransaction();
              // Only after the commit succeeds is the page told that the update worked.
              if (result.IsSuccess)
                this.Page.AddCommand(new CmdUpdateRecordSuccess());
            }
            else
              result += streetNameComp.RollBackTransaction();
          }
        }
      }
      return result;
    }

    public Result CloseRule()
    {
      return this.DefaultCloseRule();
    }

    /// <summary>
    /// Codes used as the numeric part of Results from this applet; only DUPFound is raised in this
    /// file.
    /// </summary>
    public enum AppletErrorCode
    {
      CANNOTOpenSelectForm = 1,
      DUPFound = 2,
      INVALIDStreetName = 3,
    }
  }
}
