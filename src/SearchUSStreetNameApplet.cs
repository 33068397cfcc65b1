/*
 * Drives the US street name search: it registers the AddressStreetName component, shows the
 * AddrUSStreetSearch.ascx view and expands a placeholder grid column into US address columns. In
 * "NoRanges" mode InsertColumns adds eight columns; in any other mode it adds twelve, including
 * odd and even street number ranges. Rule_NewStreetName opens a create applet with Rule_ReloadGrid
 * as its callback. Rule_DeleteStreetName removes the street name whose key is first in the grid's
 * deleted keys, inside a transaction.
 */
namespace Welririx.Property
{
   using System;
   using System.Collections;
   using Welririx.UI.Web;
   using Welririx.UI.Web.Controls;
   using Welririx.UI.Web.Events;
   using Welririx.Core;
   using Welririx.Core.Business;
   using Welririx.Search;
   using System.Web.UI;
   using System.Web.UI.WebControls;
   
   /// <summary>
   /// Summary description for SearchUSStreetNameApplet.
   /// </summary>
   public class SearchUSStreetNameApplet : SearchApplet
   {
      protected override Result SetDefaultValues()
      {
         Result result = base.SetDefaultValues();
         if (result.IsSuccess)
         {
            if (CompList != null)
            {
               CompList.Clear();
            }
            // The list is cleared first, so the entry added here under ID AddressStreetName
            // follows nothing the base setup left in it; the delete rule builds its own component
            // by the same type name instead of reading this list.
            CompList.Add("Welririx.Property.AddressStreetName", "AddressStreetName");
         }
         return (result);
      }

      public override Result InitView()
      {
         return base.InitView(false, PagePath + @"/AddrUSStreetSearch.ascx");
      }

      /// <summary>
      /// Expands the column at index into several bound columns. index must be a valid position in
      /// grid.Columns, because it is read before anything else. The returned result is the base
      /// call's; the inserts add nothing to it.
      /// </summary>
      public override Result InsertColumns(Grid grid, int index, string mode)
      {
         GridColumn column = grid.Columns[index];
         // Moniker and Bind are read before the base call, so every inserted column copies the
         // placeholder's values as they were passed in, whatever the base call does to the grid.
         string placeHolder = column.Moniker;
         string bindPath = column.Bind;

         Result result = base.InsertColumns(grid, index, mode);
         // Columns are added only if the base insert succeeded; otherwise the grid is left as the
         // base call left it.
         if (result.IsSuccess)
         {
            // Any mode other than the exact string "NoRanges", null included, takes the default
            // branch with the street number range columns.
            switch (mode)
            {
               case "NoRanges":
                  // Address Key - Hidden
                  column = new GridColumn();
                  // Hidden key column: HideAlways keeps it out of view while it still binds
                  // AddressKey as a Decimal value.
                  column.ID = "AddressKey";
                  column.DisplayName = "AddressKey";
                  column.Bind = bindPath + ".AddressKey";
                  column.Moniker = placeHolder;
                  column.DataType = Welririx.UI.Web.Controls.DataType.Decimal;
                  column.HideAlways = true;
                  // index++ inserts at the current position and then advances, so the columns keep
                  // the order written here. Example with index 3: AddressKey lands at 3, Pre
                  // Direction at 4 and ZIP at 10, the eighth column; whatever sat at 3 when the
                  // base returned now sits at 11.
                  grid.Columns.InsertAt(index++, column);

                  // Pre Direction
                  column = new GridColumn();
                  column.ID = "addr3";
                  column.DisplayName = "Pre Direction";
                  // Bind paths are built from the placeholder's own Bind; with a Bind of "Addr",
                  // this column binds "Addr.PreDirection.Code", the Code of the direction object.
                  column.Bind = bindPath + ".PreDirection.Code";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(50);
                  grid.Columns.InsertAt(index++, column);

                  // Street Name
                  column = new GridColumn();
                  column.ID = "addr4";
                  column.DisplayName = "Street Name";
                  column.Bind = bindPath + ".StreetName";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(150);
                  grid.Columns.InsertAt(index++, column);

                  // Suffix
                  column = new GridColumn();
                  column.ID = "addr5";
                  column.DisplayName = "Suffix";
                  column.Bind = bindPath + ".Suffix.Code";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(60);
                  grid.Columns.InsertAt(index++, column);

                  // Post Direction
                  column = new GridColumn();
                  column.ID = "addr6";
                  column.DisplayName = "Post Direction";
                  column.Bind = bindPath + ".PostDirection.Code";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(50);
                  grid.Columns.InsertAt(index++, column);

                  // City
                  column = new GridColumn();
                  column.ID = "addr8";
                  column.DisplayName = "City";
                  column.Bind = bindPath + ".City";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(80);
                  grid.Columns.InsertAt(index++, column);

                  // State
                  column = new GridColumn();
                  column.ID = "addr9";
                  column.DisplayName = "State";
                  column.Bind = bindPath + ".State";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(45);
                  grid.Columns.InsertAt(index++, column);

                  // Zip
                  column = new GridColumn();
                  column.ID = "addr10";
                  column.DisplayName = "ZIP";
                  column.Bind = bindPath + ".ZIP";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(60);
                  grid.Columns.InsertAt(index++, column);
                  break;
               // The default branch repeats the NoRanges columns and inserts four street number
               // range columns between AddressKey and Pre Direction, twelve in all; with index 3
               // they span positions 3 to 14.
               default:
                  // Address Key - Hidden
                  column = new GridColumn();
                  column.ID = "AddressKey";
                  column.DisplayName = "AddressKey";
                  column.Bind = bindPath + ".AddressKey";
                  column.Moniker = placeHolder;
                  column.DataType = Welririx.UI.Web.Controls.DataType.Decimal;
                  column.HideAlways = true;
                  grid.Columns.InsertAt(index++, column);

                  // Odd From
                  column = new GridColumn();
                  // Unlike the addr IDs, the range column IDs equal their display names, spaces
                  // included.
                  column.ID = "Odd From";
                  column.DisplayName = "Odd From";
                  column.Bind = bindPath + ".OddStreetNumberLow";
                  column.Moniker = placeHolder;
                  // The four range columns bind the low and high street numbers of the odd and
                  // even sides as Decimal values, each 60 pixels wide.
                  column.DataType = Welririx.UI.Web.Controls.DataType.Decimal;
                  column.Width = Unit.Pixel(60);
                  grid.Columns.InsertAt(index++, column);

                  // Odd To
                  column = new GridColumn();
                  column.ID = "Odd To";
                  column.DisplayName = "Odd To";
                  column.Bind = bindPath + ".OddStreetNumberHigh";
                  column.Moniker = placeHolder;
                  column.DataType = Welririx.UI.Web.Controls.DataType.Decimal;
                  column.Width = Unit.Pixel(60);
                  grid.Columns.InsertAt(index++, column);

                  // Even From
                  column = new GridColumn();
                  column.ID = "Even From";
                  column.DisplayName = "Even From";
                  column.Bind = bindPath + ".EvenStreetNumberLow";
                  column.Moniker = placeHolder;
                  column.DataType = Welririx.UI.Web.Controls.DataType.Decimal;
                  column.Width = Unit.Pixel(60);
                  grid.Columns.InsertAt(index++, column);

                  // Even To
                  column = new GridColumn();
                  column.ID = "Even To";
                  column.DisplayName = "Even To";
                  column.Bind = bindPath + ".EvenStreetNumberHigh";
                  column.Moniker = placeHolder;
                  column.DataType = Welririx.UI.Web.Controls.DataType.Decimal;
                  column.Width = Unit.Pixel(60);
                  grid.Columns.InsertAt(index++, column);

                  // Pre Direction
                  column = new GridColumn();
                  column.ID = "addr3";
                  column.DisplayName = "Pre Direction";
                  column.Bind = bindPath + ".PreDirection.Code";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(50);
                  grid.Columns.InsertAt(index++, column);

                  // Street Name
                  column = new GridColumn();
                  column.ID = "addr4";
                  column.DisplayName = "Street Name";
                  column.Bind = bindPath + ".StreetName";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(150);
                  grid.Columns.InsertAt(index++, column);

                  // Suffix
                  column = new GridColumn();
                  column.ID = "addr5";
                  column.DisplayName = "Suffix";
                  column.Bind = bindPath + ".Suffix.Code";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(60);
                  grid.Columns.InsertAt(index++, column);

                  // Post Direction
                  column = new GridColumn();
                  column.ID = "addr6";
                  column.DisplayName = "Post Direction";
                  column.Bind = bindPath + ".PostDirection.Code";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(50);
                  grid.Columns.InsertAt(index++, column);

                  // City
                  column = new GridColumn();
                  column.ID = "addr8";
                  column.DisplayName = "City";
                  column.Bind = bindPath + ".City";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(80);
                  grid.Columns.InsertAt(index++, column);

                  // State
                  column = new GridColumn();
                  column.ID = "addr9";
                  column.DisplayName = "State";
                  column.Bind = bindPath + ".State";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(45);
                  grid.Columns.InsertAt(index++, column);

                  // Zip
                  column = new GridColumn();
                  column.ID = "addr10";
                  column.DisplayName = "ZIP";
                  column.Bind = bindPath + ".ZIP";
                  column.Moniker = placeHolder;
                  column.Width = Unit.Pixel(60);
                  grid.Columns.InsertAt(index++, column);

                  break;
            }
         }
         // Returns the base result even when columns were inserted; an exception from InsertAt is
         // not caught here.
         return result;
      }



      /// <summary>
      /// Opens the AddressStreetNameCreateApplet child applet, passing the argument 1 and naming
      /// Rule_ReloadGrid as the callback; the child call's result replaces the initial Success.
      /// </summary>
      public Result Rule_NewStreetName(params object[] keys)
      {
         Result results = Result.Success;

         results = CallChildApplet("Welririx.Property.AddressStreetNameCreateApplet",
             new EventDelegate(Rule_ReloadGrid), new object[] { 1 });
         return results;
      }


      /// <summary>
      /// Callback named by Rule_NewStreetName; it returns Success without touching the grid.
      /// </summary>
      public Result Rule_ReloadGrid(params object[] keys)
      {
         Result results = Result.Success;

         return results;
      }


      /// <summary>
      /// Deletes the street name selected in the grid: the key is the first entry of the source
      /// control's GridState.DeletedKeys, cast to int, and begin, load, delete and then commit or
      /// rollback run as one transaction.
      /// </summary>
      public Result Rule_DeleteStreetName(params object[] keys)
      {
         Result results = Result.Success;
         IUSAddressStreetName c = (IUSAddressStreetName)NewComponent("Welririx.Property.AddressStreetName");
         object t = GetControlValue(VContext.SourceID);
         if (t is GridState && c != null)
         {
            ArrayList s = ((GridState)t).DeletedKeys;
            c.AddressStreetNameKey = (int)s[0];
         }


         try
         {
            // Load runs only after the transaction starts, and Delete only after the load
            // succeeds, so a failed load stops before Delete.
            results = c.BeginTransaction();
            if (results.IsSuccess)
            {
               results += c.Load();
               if (results.IsSuccess)
               {
                  results += c.Delete();
               }
            }
         }
         catch (Exception exc)
         {
            // An exception from any step adds error 2547014, with the exception message, to the
            // accumulated results.
            results += new Result(2547014L, ResultSeverity.Error, "Failed to delete Street Name " + exc.Message);
         }
         finally
         {
            // The finally block decides the outcome from the combined results: commit when begin,
            // load and delete all succeeded, and rollback otherwise, which includes a failed
            // BeginTransaction and a caught exception once its error result has been folded in.
            if (results.IsSuccess)
            {
               results += c.CommitTransaction();
            }
            else
            {
               results += c.RollBackTransaction();
            }
         }

         return results;
      }
   }
}
