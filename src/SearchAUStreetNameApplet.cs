/*
 * Search screen for AU street names built on the shared search applet. SetDefaultValues registers
 * the street-name component, and InitView loads the search control. Rule_NewStreetName opens the
 * create applet as a child, with Rule_ReloadGrid as its callback; that callback returns success
 * and does nothing else. Rule_DeleteStreetName deletes the record behind a key removed from the
 * grid, inside one transaction.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Property
{
  public class SearchAUStreetNameApplet : SearchApplet
  {
    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      if (result.IsSuccess)
      {
        if (this.CompList != null)
          this.CompList.Clear();
        this.CompList.Add("Welririx.Property.AddressStreetName", "AddressStreetName");
      }
      return result;
    }

    public override Result InitView()
    {
      return base.InitView(false, this.PagePath + "/AddrAUStreetSearch.ascx");
    }

    public Result Rule_DeleteStreetName(params object[] keys)
    {
      Result result = Result.Success;
      IAUAddressStreetName component = (IAUAddressStreetName) this.NewComponent("Welririx.Property.AddressStreetName");
      object controlValue = this.GetControlValue(this.VContext.SourceID);
      // Only the first entry of DeletedKeys is used; when the control value is not a GridState, no
      // key is set on the component.
      if (controlValue is GridState && component != null)
      {
        object deletedKey = ((GridState) controlValue).DeletedKeys[0];
        // The key must be a boxed int, and this cast sits outside the try block.
        component.AddressStreetNameKey = (int) deletedKey;
      }
      try
      {
        result = component.BeginTransaction();
        if (result.IsSuccess)
        {
          // The record is loaded before Delete, and each step runs only while everything so far
          // has succeeded.
          result += component.Load();
          if (result.IsSuccess)
            result += component.Delete();
        }
      }
      catch (Exception ex)
      {
        result += new Result(2580012L, ResultSeverity.Major, "Failed to delete Street Name " + ex.Message);
      }
      finally
      {
        // The transaction ends either way: it commits when the result is still successful and
        // rolls back otherwise, including after an exception added its Major error.
        if (result.IsSuccess)
          result += component.CommitTransaction();
        else
          result += component.RollBackTransaction();
      }
      return result;
    }

    public Result Rule_NewStreetName(params object[] keys)
    {
      return this.CallChildApplet("Welririx.Property.AddressStreetNameCreateApplet", new EventDelegate(this.Rule_ReloadGrid), 1);
    }

    public Result Rule_ReloadGrid(params object[] keys)
    {
      Result result = Result.Success;
      return result;
    }
  }
}
