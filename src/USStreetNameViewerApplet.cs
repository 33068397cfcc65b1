/*
 * Shows and edits one US street name in a viewer window. InitView saves the incoming key in state,
 * then either loads the record and opens AddrUSStreetNameViewer.aspx, or, with key 1, opens the
 * page straight into edit mode. UpdateRule later reads the saved key back to update that record in
 * a transaction, and CleanUpStateSettings removes it.
 */
namespace Welririx.Property
{
   using Welririx.UI.Web;
   using Welririx.Core;
   using Welririx.Core.Business;
   using Welririx.UI.Web.Controls;
   using Welririx.UI.Web.Events;
   
   /// <summary>
   /// Summary description for USStreetNameViewerApplet.
   /// </summary>
   public class USStreetNameViewerApplet : InfoViewerApplet
   {
      /// <summary>
      /// State key under which InitView stores the incoming record key for UpdateRule.
      /// </summary>
      private const string InitialKey = "initialKey";


      public USStreetNameViewerApplet()
      {
      }

      /// <summary>
      /// Gets the URL of the page which should be loaded for this applet. 
      /// </summary>
      protected override string PageUrl
      {
         get { return PagePath + @"/AddrUSStreetNameViewer.aspx"; }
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
            CompList.Add("Welririx.Property.AddressStreetName", "AddressStreetName");
         }
         return result;
      }

      public override Result GetMainBusObjPageCollection(out BusObjPageCollection BusObjColl)
      {
         Result results = Result.Success;

         IAddress addressComp = (IAddress)NewComponent("Welririx.Property.Address");

         BusObjColl = new BusObjPageCollection();
         BusObjColl.Add(new BusObjPageItem("AddrUSStreetNameViewer.aspx", "Welririx.Property", "AddressStreetName"));

         return results;

      }

      protected override Result InitialLoad()
      {
         return base.InitialLoad();
      }

      public override Result InitView(object objKey)
      {
         Result results = Result.Success;
         // keyValue starts at 1, so a key that is neither a string nor an int is treated as 1 and
         // opens edit mode. Example: "42" parses to 42 and loads record 42; "1" or 1 opens the
         // edit process; 0 or a negative value matches neither branch, and no window opens. A
         // non-numeric string makes int.Parse throw after the key is saved and the viewer is
         // initialised.
         int keyValue = 1;

         //save state values
         SaveStateValue(InitialKey, objKey);

         results = InitInfoViewer(objKey, "AddressStreetName");
         IUSAddressStreetName StreetNameComp = (IUSAddressStreetName)CompList.GetByID("AddressStreetName");

         if (objKey is string)
         {
            keyValue = int.Parse((string)objKey);
         }
         else if (objKey is int)
         {
            keyValue = (int)objKey;
         }

         if (results.IsSuccess && StreetNameComp != null && keyValue > 1)
         {
            StreetNameComp.AddressStreetNameKey = keyValue;
            StreetNameComp.ProcessCollectionsRecursively = true;
            // The window opens only if LoadByKey succeeds.
            results = StreetNameComp.LoadByKey();
            if (results.IsSuccess)
            {
               results = OpenWindow(PagePath + @"/AddrUSStreetNameViewer.aspx", 650, 236);
            }
         }
         else if (results.IsSuccess && StreetNameComp != null && keyValue == 1)
         {
            results = OpenWindow(PagePath + @"/AddrUSStreetNameViewer.aspx", 650, 236);
            InfoEditButtonClicked("EditProcess");
         }

         return results;
      }


      public Result InitView(string action, object key)
      {
         // The action argument is ignored; this call behaves the same as InitView(key).
         return InitView(key);
      }

      protected override void CleanUpStateSettings()
      {
         ClearStateValue(InitialKey);
         base.CleanUpStateSettings();
      }

      public Result UpdateRule()
      {
         Result results = Result.NoDataFound;
         IUSAddressStreetName comp;
         comp = (IUSAddressStreetName)CompList.GetByID("AddressStreetName");
         if (comp != null)
         {
            // PrimaryKey is set from the key saved by InitView, so the update targets the record
            // the viewer was opened for.
            int currentKey = GetStateValue<int>(InitialKey);
            comp.PrimaryKey = currentKey;
            results = comp.BeginTransaction();
            if (results.IsSuccess)
            {
               results = comp.Update();
               if (results.IsSuccess)
               {
                  results = comp.CommitTransaction();
                  // CmdUpdateRecordSuccess is added to the page only after the commit succeeds; a
                  // failed Update is rolled back, while a failed BeginTransaction returns without
                  // a rollback.
                  if (results.IsSuccess)
                     Page.AddCommand(new CmdUpdateRecordSuccess());
               }
               else
               {
                  results += comp.RollBackTransaction();
               }
            }
         }
         return results;
      }

      public Result CloseRule()
      {
         return DefaultCloseRule();
      }
   }
}
