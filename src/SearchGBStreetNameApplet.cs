/*
 * Search screen for GB street names built on the shared search applet. SetDefaultValues registers
 * the street-name component, and InitView loads the search control. InsertColumns adds street,
 * town, county and postal-code columns after the base insert, plus odd and even street-number
 * range columns in every mode other than NoRanges. Each new column reuses the bind prefix and
 * moniker of the column at the insert index. Rule_NewStreetName opens the create applet with
 * Rule_ReloadGrid as its callback. Rule_DeleteStreetName deletes the record behind a grid-deleted
 * key inside one transaction.
 */
using System;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
using System.Web.UI.WebControls;

namespace Welririx.Property
{
  public class SearchGBStreetNameApplet : SearchApplet
  {
    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      if (result.IsSuccess)
      {
        if (this.CompList != null)
          this.CompList.Clear();
        // The generic street-name component is registered under the ID GBAddressStreetName.
        this.CompList.Add("Welririx.Property.AddressStreetName", "GBAddressStreetName");
      }
      return result;
    }

    public override Result InitView()
    {
      return base.InitView(false, this.PagePath + "/AddrGBStreetSearch.ascx");
    }

    public override Result InsertColumns(Grid grid, int index, string mode)
    {
      // Moniker and Bind are captured before base.InsertColumns runs and reused by every inserted
      // column; a prefix of "X" gives "X.Town".
      GridColumn column = grid.Columns[index];
      string moniker = column.Moniker;
      string bind = column.Bind;
      // New columns are added only when the base insert succeeds.
      Result result = base.InsertColumns(grid, index, mode);
      if (result.IsSuccess)
      {
          GridColumn column1;
          GridColumn column2;
          switch (mode)
          {
              // NoRanges gives five columns: the hidden AddressKey, street name, city, state and
              // ZIP.
              case "NoRanges":
                  column1 = new GridColumn();
                  column1.ID = "AddressKey";
                  column1.DisplayName = "AddressKey";
                  column1.Bind = bind + ".AddressKey";
                  column1.Moniker = moniker;
                  column1.DataType = DataType.Int;
                  column1.HideAlways = true;
                  // index++ inserts and then advances, so columns keep their build order; starting
                  // at 0, AddressKey lands at 0 and the street name at 1.
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr4";
                  column1.DisplayName = "Street Name";
                  column1.Bind = bind + ".StreetName";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("150");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr8";
                  column1.DisplayName = "City";
                  // Headers and bound fields differ here: City shows Town, State shows County, and
                  // ZIP shows PostalCode.
                  column1.Bind = bind + ".Town";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("80");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr9";
                  column1.DisplayName = "State";
                  column1.Bind = bind + ".County";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("45");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr10";
                  column1.DisplayName = "ZIP";
                  column1.Bind = bind + ".PostalCode";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column1);
                  break;
              // Any other mode, null included, adds nine columns, with the four integer range
              // columns between AddressKey and the street name.
              default:
                  column2 = new GridColumn();
                  column2.ID = "AddressKey";
                  column2.DisplayName = "AddressKey";
                  column2.Bind = bind + ".AddressKey";
                  column2.Moniker = moniker;
                  column2.DataType = DataType.Int;
                  column2.HideAlways = true;
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  // Range columns use their display text as ID, spaces included.
                  column2.ID = "Odd From";
                  column2.DisplayName = "Odd From";
                  column2.Bind = bind + ".OddStreetNumberLow";
                  column2.Moniker = moniker;
                  column2.DataType = DataType.Int;
                  column2.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "Odd To";
                  column2.DisplayName = "Odd To";
                  column2.Bind = bind + ".OddStreetNumberHigh";
                  column2.Moniker = moniker;
                  column2.DataType = DataType.Int;
                  column2.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "Even From";
                  column2.DisplayName = "Even From";
                  column2.Bind = bind + ".EvenStreetNumberLow";
                  column2.Moniker = moniker;
                  column2.DataType = DataType.Int;
                  column2.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "Even To";
                  column2.DisplayName = "Even To";
                  column2.Bind = bind + ".EvenStreetNumberHigh";
                  column2.Moniker = moniker;
                  column2.DataType = DataType.Int;
                  column2.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr4";
                  column2.DisplayName = "Street Name";
                  column2.Bind = bind + ".StreetName";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("150");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr8";
                  column2.DisplayName = "City";
                  column2.Bind = bind + ".Town";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("80");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr9";
                  column2.DisplayName = "State";
                  column2.Bind = bind + ".County";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("45");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr10";
                  column2.DisplayName = "ZIP";
                  column2.Bind = bind + ".PostalCode";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column2);
                  break;
          }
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

    public Result Rule_DeleteStreetName(params object[] keys)
    {
      Result result = Result.Success;
      // A fresh component of the type registered in SetDefaultValues; the CompList entry is not
      // used here.
      IGBAddressStreetName component = (IGBAddressStreetName) this.NewComponent("Welririx.Property.AddressStreetName");
      object controlValue = this.GetControlValue(this.VContext.SourceID);
      if (controlValue is GridState && component != null)
      {
        // Only the first deleted key is used, and it must be a boxed int; this cast runs before
        // the try block.
        object deletedKey = ((GridState) controlValue).DeletedKeys[0];
        component.AddressStreetNameKey = (int) deletedKey;
      }
      try
      {
        result = component.BeginTransaction();
        if (result.IsSuccess)
        {
          // Load must succeed before Delete runs.
          result += component.Load();
          if (result.IsSuccess)
            result += component.Delete();
        }
      }
      catch (Exception ex)
      {
        // This Result names the applet as source and takes its code from the nested enum, here 3,
        // with the exception message appended.
        result += new Result(this, (long) GBAddressStreetNameAppletErrors.FAILEDToDeleteStreetName, ResultSeverity.Major, "Failed to delete Street Name " + ex.Message);
      }
      finally
      {
        // Commits only when the result is still successful and otherwise rolls back, so an
        // exception always ends in a rollback.
        if (result.IsSuccess)
          result += component.CommitTransaction();
        else
          result += component.RollBackTransaction();
      }
      return result;
    }

    /// <summary>
    /// Codes used as the numeric part of Results from this applet; only FAILEDToDeleteStreetName is
    /// raised in this file.
    /// </summary>
    public enum GBAddressStreetNameAppletErrors
    {
      FAILEDToAddStreetName = 1,
      FAILEDToUpdateStreetName = 2,
      FAILEDToDeleteStreetName = 3,
    }
  }
}
