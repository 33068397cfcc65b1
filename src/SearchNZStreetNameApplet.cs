/*
 * Drives the NZ street name search: it registers the NZAddressStreetName component, shows the
 * AddrNZStreetSearch.ascx view, and deletes a street name picked in the grid inside one
 * transaction that is committed or rolled back as a whole.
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
   
   /// <summary>
   /// Summary description for SearchNZStreetNameApplet.
   /// </summary>
   public class SearchNZStreetNameApplet : SearchApplet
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
            // The list is cleared first, so this entry follows nothing the base setup left in it;
            // the delete rule builds its own component by the same type name instead of reading
            // this list.
            CompList.Add("Welririx.Property.NZAddressStreetName", "NZAddressStreetName");
         }
         return result;
      }

      public override Result InitView()
      {
         return base.InitView(false, PagePath + @"/AddrNZStreetSearch.ascx");
      }


      public Result Rule_DeleteStreetName(params object[] keys)
      {
         Result results = Result.Success;
         INZAddressStreetName c = (INZAddressStreetName)NewComponent("Welririx.Property.NZAddressStreetName");
         object t = GetControlValue(VContext.SourceID);
         if (t is GridState && c != null)
         {
            // Only the first key in the grid state's DeletedKeys is used, cast to int.
            ArrayList s = ((GridState)t).DeletedKeys;
            c.AddressStreetNameKey = (int)s[0];
         }


         try
         {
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
            results += new Result(2581012, ResultSeverity.Error, "Failed to delete Street Name " + exc.Message);
         }
         finally
         {
            // Runs after success, failure or a caught exception, which adds error 2581012 to
            // results, so the choice between commit and rollback rests on the combined result of
            // begin, load and delete.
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


      public Result Rule_NewStreetName(params object[] keys)
      {
         Result results = Result.Success;

         results = CallChildApplet("Welririx.Property.AddressStreetNameCreateApplet",
             new EventDelegate(Rule_ReloadGrid), new object[] { 1 });
         return results;
      }


      public Result Rule_ReloadGrid(params object[] keys)
      {
         Result results = Result.Success;

         return results;
      }
   }
}
