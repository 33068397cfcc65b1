/*
 * Creates a US street name through a modal window. InitView opens AddrUSStreetNameCreate.aspx at
 * 790 by 461. SetDefaultValues registers the component under ID AddressStreetName, and UpdateRule
 * fetches it by that ID to add the record. The add runs in a transaction that first checks for a
 * duplicate; on success it commits and closes the window, and a failed add or a duplicate is
 * rolled back.
 */
namespace Welririx.Property
{
   using Welririx.UI.Web;
   using Welririx.Core;
   using Welririx.Core.Business;
   using Welririx.UI.Web.Controls;
   using Welririx.UI.Web.Events;
   
   /// <summary>
   /// Summary description for USStreetNameCreateApplet.
   /// </summary>
   public class USStreetNameCreateApplet : VisualApplet
   {

      public USStreetNameCreateApplet()
      {
      }

      /// <summary>
      /// Gets the URL of the page which should be loaded for this applet. 
      /// </summary>
      protected override string PageUrl
      {
         get { return PagePath + @"/AddrUSStreetNameCreate.aspx"; }
      }

      protected override Result SetDefaultValues()
      {
         Result result = base.SetDefaultValues();
         if (result.IsSuccess)
         {
            if (CompList != null)
            {
               CompList.Clear();
            }
            CompList.Add("Welririx.Property.USAddressStreetName", "AddressStreetName");
         }
         return result;
      }

      public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
      {
         Result results = Result.Success;

         IAddress addressComp = (IAddress)NewComponent("Welririx.Property.Address");

         BusObjColl = new BusObjPageCollection();
         // Maps the create page to the Welririx.Property AddressStreetName business object; it is
         // the single item in the collection.
         BusObjColl.Add(new BusObjPageItem("AddrUSStreetNameCreate.aspx", "Welririx.Property", "AddressStreetName"));

         return results;
      }

      protected override Result InitialLoad()
      {
         return base.InitialLoad();
      }

      public Result UpdateRule()
      {
         // NoDataFound is returned when the component is not in the list.
         Result results = Result.NoDataFound;
         IUSAddressStreetName comp;
         comp = (IUSAddressStreetName)CompList.GetByID("AddressStreetName");
         if (comp != null)
         {
            results = comp.BeginTransaction();
            if (results.IsSuccess)
            {
               // LoadByID serves as the duplicate test: only a NoDataFound result counts as no
               // duplicate, so any other load outcome, an error included, takes the duplicate
               // branch.
               bool noDupFound = comp.LoadByID().IsNoDataFound;
               if (noDupFound)
               {
                  results = comp.Add();
                  if (results.IsSuccess)
                  {
                     // The modal window closes only after the add and its commit succeed.
                     results = comp.CommitTransaction();
                     //close the window upon success
                     if (results.IsSuccess)
                        CloseModalView();
                  }
                  else
                  {
                     results += comp.RollBackTransaction();
                  }
               }
               else
               {
                  results += comp.RollBackTransaction();
                  // The message text comes from the local string DuplicateStreetName; results hold
                  // the begin and rollback outcomes, with no error added for the duplicate.
                  string message = LoadLocalString("DuplicateStreetName");
                  OpenMessageBox(message, CmdShowMessageBox.MessageBoxType.OkOnly);
               }
            }
         }
         return results;
      }


      public Result CloseRule()
      {
         return DefaultCloseRule();
      }

      public override Result InitView()
      {
         Result results = Result.Success;
         IsClean = true;
         results = OpenModalWindow(PageUrl, 790, 461, "Create Street Name");

         return results;
      }
   }
}
