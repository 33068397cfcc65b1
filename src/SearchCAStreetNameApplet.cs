/*
 * Search screen for CA street names built on the shared search applet. SetDefaultValues registers
 * the CA street-name component, and InitView loads the search control. InsertColumns extends the
 * grid after the base insert. In NoRanges mode it adds address columns; in every other mode it
 * also adds odd and even street-number range columns. Each new column reuses the bind prefix and
 * moniker of the column that sat at the insert index. Rule_NewStreetName opens the create applet
 * with Rule_ReloadGrid as its callback. Rule_DeleteStreetName deletes the record behind a
 * grid-deleted key inside one transaction.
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
  public class SearchCAStreetNameApplet : SearchApplet
  {
    protected override Result SetDefaultValues()
    {
      Result result = base.SetDefaultValues();
      if (result.IsSuccess)
      {
        if (this.CompList != null)
          this.CompList.Clear();
        this.CompList.Add("Welririx.Property.CAAddressStreetName", "CAAddressStreetName");
      }
      return result;
    }

    public override Result InitView()
    {
      return base.InitView(false, this.PagePath + "/AddrCAStreetSearch.ascx");
    }

    public override Result InsertColumns(Grid grid, int index, string mode)
    {
      // Moniker and Bind are read from the column at index before base.InsertColumns runs. Every
      // column added below reuses them, with each Bind being that prefix plus a field path; a
      // prefix of "X" gives "X.PostalCode".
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
              // NoRanges gives eight columns: the hidden AddressKey, then pre direction, street
              // name, suffix, post direction, city, province and postal code.
              case "NoRanges":
                  column1 = new GridColumn();
                  column1.ID = "AddressKey";
                  column1.DisplayName = "AddressKey";
                  column1.Bind = bind + ".AddressKey";
                  column1.Moniker = moniker;
                  column1.DataType = DataType.Int;
                  // HideAlways keeps the key out of view; it is still bound through Bind like the
                  // visible columns.
                  column1.HideAlways = true;
                  // index++ inserts at the current slot and then advances, so columns appear in
                  // the order built. Starting at index 2, AddressKey lands at 2 and the pre
                  // direction at 3.
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr3";
                  column1.DisplayName = "Pre Direction";
                  // Direction and suffix columns bind to the Code of a nested value rather than to
                  // the value itself.
                  column1.Bind = bind + ".PreDirection.Code";
                  column1.Moniker = moniker;
                  // A bare number string such as "50" parses as a width in pixels.
                  column1.Width = new Unit("50");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr4";
                  column1.DisplayName = "Street Name";
                  column1.Bind = bind + ".StreetName";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("150");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr5";
                  column1.DisplayName = "Suffix";
                  column1.Bind = bind + ".Suffix.Code";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr6";
                  column1.DisplayName = "Post Direction";
                  column1.Bind = bind + ".PostDirection.Code";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("50");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr8";
                  column1.DisplayName = "City";
                  column1.Bind = bind + ".City";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("80");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr9";
                  column1.DisplayName = "Province";
                  column1.Bind = bind + ".Province";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("45");
                  grid.Columns.InsertAt(index++, column1);
                  column1 = new GridColumn();
                  column1.ID = "addr10";
                  column1.DisplayName = "PostalCode";
                  column1.Bind = bind + ".PostalCode";
                  column1.Moniker = moniker;
                  column1.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column1);
                  break;
              // Any other mode, null included, adds twelve columns. The four integer range columns
              // for odd and even street numbers sit between AddressKey and the pre direction.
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
                  // Range columns use their display text as ID, spaces included, unlike the addrN
                  // IDs of the other columns.
                  column2.ID = "Odd From";
                  column2.DisplayName = "Odd From";
                  column2.Bind = bind + ".OddStreetNumberLow";
                  column2.Moniker = moniker;
                  // Range bounds are typed Int like the key, while the text columns leave DataType
                  // unset.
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
                  column2.ID = "addr3";
                  column2.DisplayName = "Pre Direction";
                  column2.Bind = bind + ".PreDirection.Code";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("50");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr4";
                  column2.DisplayName = "Street Name";
                  column2.Bind = bind + ".StreetName";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("150");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr5";
                  column2.DisplayName = "Suffix";
                  column2.Bind = bind + ".Suffix.Code";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("60");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr6";
                  column2.DisplayName = "Post Direction";
                  column2.Bind = bind + ".PostDirection.Code";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("50");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr8";
                  column2.DisplayName = "City";
                  column2.Bind = bind + ".City";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("80");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr9";
                  column2.DisplayName = "Province";
                  column2.Bind = bind + ".Province";
                  column2.Moniker = moniker;
                  column2.Width = new Unit("45");
                  grid.Columns.InsertAt(index++, column2);
                  column2 = new GridColumn();
                  column2.ID = "addr10";
                  column2.DisplayName = "PostalCode";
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
      // Opens the create applet as a child and registers Rule_ReloadGrid to run as its callback.
      return this.CallChildApplet("Welririx.Property.AddressStreetNameCreateApplet", new EventDelegate(this.Rule_ReloadGrid), 1);
    }

    public Result Rule_ReloadGrid(params object[] keys)
    {
      // Returns success without touching the grid, so the callback after a create reloads nothing
      // here.
      Result result = Result.Success;
      return result;
    }

    public Result Rule_DeleteStreetName(params object[] keys)
    {
      Result result = Result.Success;
      // The component type matches the one registered in SetDefaultValues, but this is a fresh
      // instance, not the CompList entry.
      ICAAddressStreetName component = (ICAAddressStreetName) this.NewComponent("Welririx.Property.CAAddressStreetName");
      object controlValue = this.GetControlValue(this.VContext.SourceID);
      if (controlValue is GridState && component != null)
      {
        // Only the first deleted key is used; when the control value is not a GridState, no key is
        // set.
        object deletedKey = ((GridState) controlValue).DeletedKeys[0];
        // The key must be a boxed int, and this cast runs before the try block.
        component.AddressStreetNameKey = (int) deletedKey;
      }
      try
      {
        result = component.BeginTransaction();
        if (result.IsSuccess)
        {
          // Load runs before Delete, and each step runs only while the result is still successful.
          result += component.Load();
          if (result.IsSuccess)
            result += component.Delete();
        }
      }
      catch (Exception ex)
      {
        // The exception message is appended to the fixed text, and the error is combined with the
        // earlier result.
        result += new Result(2547014L, ResultSeverity.Major, "Failed to delete Street Name " + ex.Message);
      }
      finally
      {
        // Commits when every step succeeded and rolls back otherwise, so an exception or a failed
        // load always ends in a rollback.
        if (result.IsSuccess)
          result += component.CommitTransaction();
        else
          result += component.RollBackTransaction();
      }
      return result;
    }
  }
}
