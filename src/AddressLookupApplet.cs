/*
 * Address search applet. It picks a culture-specific lookup control and keeps one Address
 * component in CompList as the source of search fields. PerformSearch combines an expiry filter
 * with that component's search parameters and shows the List tab. Actions on the gdSearch grid
 * selection open child applets for bulk update, join and parcel linking, and each child reruns the
 * search through OnRefreshResults when it closes. Delete asks for confirmation, then removes the
 * rows inside one server transaction. The contractor popup writes the chosen identity back into
 * the Address component and the management control.
 */
using System;
using System.Collections.Generic;
using Welririx.Property;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.Utility;
using Welririx.UI.Web.Events;
using Welririx.Common;

/// <summary>
/// Description of AddressLookupApplet.
/// </summary>
namespace Welririx.Property
{
  public class AddressLookupApplet : Welririx.Search.SearchApplet
  {
    /// <summary>
    /// The lookup control is chosen from the configured culture. For example, "en-GB" lowercases to
    /// "en-gb" and yields PagePath + "/AddressLookupGB.ascx".
    /// </summary>
    protected override string PageUrl
    {
      get
      {
        // The name is lowercased so mixed-case culture names such as "en-AU" still match the
        // lowercase case labels.
        string loc = Welririx.Core.ServerApplication.SysConfig.Culture.Name.ToLower();
        switch (loc)
        {
          case "en-us":
          case "en-za":
            return PagePath + "/AddressLookupUS.ascx";
          case "en-au":
            return PagePath + "/AddressLookupAU.ascx";
          case "en-ca":
            return PagePath + "/AddressLookupCA.ascx";
          case "en-gb":
            return PagePath + "/AddressLookupGB.ascx";
          case "en-nz":
            return PagePath + "/AddressLookupNZ.ascx";
          case "ja-jp":
            return PagePath + "/AddressLookupJP.ascx";
          // Any culture not listed, including other English or Japanese variants, falls back to
          // the US control, the same one used for en-us and en-za.
          default:
            return PagePath + "/AddressLookupUS.ascx";
        }
      }
    }

    /// <summary>
    /// Only when the base defaults succeed is the component list reset to a single Address entry
    /// with ID "Address". PerformSearch and OnContractorPopupClosed fetch that entry through
    /// GetByID("Address").
    /// </summary>
    protected override Result SetDefaultValues()
    {
      Result res = base.SetDefaultValues();

      if (res.IsSuccess)
      {
        if (CompList != null)
          CompList.Clear();
        CompList.Add("Welririx.Property.Address", "Address");
      }
      return res;
    }

    /// <summary>
    ///  Initializes the screen
    /// </summary>
    public override Result InitView()
    {
      // The view is built from the culture-chosen control returned by PageUrl, so InitView and
      // PageUrl must agree on the control.
      return base.InitView(false, PageUrl);
    }

    /// <summary>
    /// After the base load, the street-number edit boxes are renamed from their "SearchEdit_"
    /// prefixed IDs to plain IDs. Each rename happens only if the control was found, so a lookup
    /// control without these boxes is left untouched.
    /// </summary>
    protected override Result InitialLoad()
    {
      Result ret = Result.Success;
      ret += base.InitialLoad();
      EditBox editStNum = (Welririx.UI.Web.Controls.EditBox)this.FindControl("SearchEdit_ebStNum");
      if (editStNum != null) editStNum.ID = "ebStNum";

      EditBox editStNumHigh = (Welririx.UI.Web.Controls.EditBox)this.FindControl("SearchEdit_ebStNumHigh");
      if (editStNumHigh != null) editStNumHigh.ID = "ebStNumHigh";

      return ret;
    }
    #region Search

    /// <summary>
    /// This method performs the search on Address
    /// </summary>
    public override Result PerformSearch()
    {
      DBOperativeCollection paramCollection = new DBOperativeCollection();
      Result ret = Result.Success;

      // The value is null when no control matches, and that case is handled like an unchecked box
      // below.
      object showAll = GetControlValContaining("cbShowExpired");
      DateTime expDate = Convert.ToDateTime(GetControlValContaining("expire"));

      // Without "show expired", the standard expiry operative for Property/Address is added. With
      // it checked and a non-default date entered, the plain expiry filter is replaced by a
      // one-day window.
      if (showAll == null || (bool)showAll == false)
      {
        ret += AddExpireOperative(paramCollection, "Property", "Address");
      }
      else if ((bool)showAll == true && expDate.CompareTo(NullDefault.DateTimeDefault) != 0)
      {
        // The window runs from expDate up to the same time on the next day. With expDate at
        // midnight, it matches any expire time on that calendar day and excludes the next
        // midnight.
        DBOperativeCollection orCollection1 = new DBOperativeCollection();
        orCollection1.Add<IAddress>(address => address.ExpireDate >= expDate && address.ExpireDate < expDate.AddDays(1));
        paramCollection.Add(new IDOpNestCollection(orCollection1, Concatinator.Undefined, Concatinator.And));
      }

      // The Address component then appends operatives for its own filled-in fields to the same
      // collection, so they join the expiry conditions.
      IAddress addressParam = (IAddress)CompList.GetByID("Address");
      addressParam.GetSearchParams("Property", "Address", null, paramCollection, null, true, false);

      // The tab switch is queued only when the applet is on a page, so results appear on the List
      // tab.
      if (Page != null)
        Page.AddCommand(new CmdSetCurrentTab(GetDecoratedName("gdSearchTabPane"), "List"));
      // An empty collection is passed as null, which searches with no conditions.
      if (paramCollection.Count > 0)
      {
        ret += PerformSearch(paramCollection,false);
      }
      else
      {
        ret += PerformSearch(null,false);
      }

      return ret;
    }

    /// <summary>
    /// Search Performed from Coversheet Window. Called from CoverSheetWindow.
    /// </summary>
    public override bool SearchPerformFromWindow
    {
      // The getter reports true whatever was set. The setter still forwards the value to the base
      // class.
      get
      {
        return true;
      }
      set
      {
        base.SearchPerformFromWindow = value;
      }
    }

    #endregion

    #region Rules
    /// <summary>
    /// This rule runs when the delete button is clicked
    /// 
    /// For now this is NO-OP but included for symmetry with the other address applets.
    /// </summary>
    public Result Rule_DeleteAddress()
    {
      Result result = Result.Success;

      return result;
    }

    /// <summary>
    /// If the grid state is missing, this returns success and does nothing. Otherwise it requires
    /// at least one selected row and passes the selected keys to the bulk-update child applet. When
    /// that applet closes, the search is rerun.
    /// </summary>
    public Result UpdateAddress()
    {
      Result result = Result.Success;
      GridState gState = ControlValues[GetDecoratedName("gdSearch")] as GridState;
      if (gState != null)
      {
        System.Collections.ICollection selectedIds = gState.GetSelectedList().Keys;
        if (selectedIds != null && selectedIds.Count > 0)
        {
          result = CallChildApplet("Welririx.Property.AddressBulkUpdateApplet",
                                   new EventDelegate(OnRefreshResults),
                                   gState.GetSelectedList().Keys);
        }
        else
        {
          string error = LoadLocalString("SelectionError");
          result = new Result(0, -1, ResultSeverity.Error, error);
        }
      }
      return result;
    }

    public Result JoinAddress()
    {
      Result result = Result.Success;
      GridState gState = ControlValues[GetDecoratedName("gdSearch")] as GridState;
      if (gState != null)
      {
        System.Collections.ICollection selectedIds = gState.GetSelectedList().Keys;
        // A join needs at least two selected rows. One row, or none, gives the
        // TwoRecSelectionError message.
        if (selectedIds != null && selectedIds.Count > 1)
        {
          bool identical = true;
          IAddress primaryAddress = null;
          // The first key becomes the primary address. Each later key is loaded and compared with
          // it, and each key is cast to int as it is enumerated.
          foreach (int addrKey in selectedIds)
          {
            if (primaryAddress == null)
            {
              primaryAddress = NewComponent<IAddress>();
              primaryAddress.AddressKey = addrKey;
              // The primary load replaces the initial success, so a failed first load makes result
              // fail and the join is not offered.
              result = primaryAddress.LoadByKey();
            }
            else
            {
              // Compare the minimum identifying fields 
              IAddress compareAddress = NewComponent<IAddress>();
              compareAddress.AddressKey = addrKey;
              Result loaded = compareAddress.LoadByKey();
              result += loaded;
              // A row that loads with no data is not counted as a difference. Only a successful
              // load that differs from the primary clears identical.
              if (loaded.IsSuccess && !loaded.IsNoDataFound && !primaryAddress.Equals(compareAddress))
              {
                identical = false;
              }

              // These must be the same type.  If not, deny the user.
              if (primaryAddress is ITypedAddress && compareAddress is ITypedAddress)
              {
                // Typed addresses of different types stop the loop at once. The error replaces
                // result, so neither the prompt nor the join applet runs.
                if (((ITypedAddress)primaryAddress).Type != ((ITypedAddress)compareAddress).Type)
                {
                  string typeError = LoadLocalString("AddressTypeMismatchError");
                  result = new Result(0, -1, ResultSeverity.Error, typeError);
                  break;
                }
              }
            }
          }

          // result combines the outcomes of every load and check.
          if (result.IsSuccess)
          {
            // Non-identical addresses need a Yes/No confirmation, which
            // ReturnFromJoinIdenticalMessageBox handles. Identical ones go straight to the join
            // applet.
            if (!identical)
            {
              string prompt = LoadLocalString("JoinNonIdenticalPrompt");
              result += OpenMessageBox(prompt, new EventDelegate(ReturnFromJoinIdenticalMessageBox),
                                       CmdShowMessageBox.MessageBoxButton.YesNo);
            }
            else
            {
              result = CallChildApplet("Welririx.Property.AddressJoinApplet",
                                       new EventDelegate(OnRefreshResults),
                                       gState.GetSelectedList().Keys);
            }
          }
        }
        else
        {
          string selectError = LoadLocalString("TwoRecSelectionError");
          result = new Result(0, -1, ResultSeverity.Error, selectError);
        }
      }
      return result;
    }

    /// <summary>
    /// Only an answer of "yes", in any letter case, opens the join applet. The grid state is read
    /// again so the current selection is passed.
    /// </summary>
    public Result ReturnFromJoinIdenticalMessageBox(params object[] parameters)
    {
      Result result = Result.Success;
      if (parameters != null
          && parameters.Length > 0
          && parameters[0].ToString().ToUpper().Equals("YES"))
      {
        GridState gState = ControlValues[GetDecoratedName("gdSearch")] as GridState;
        if (gState != null)
        {
          result = CallChildApplet("Welririx.Property.AddressJoinApplet", new EventDelegate(OnRefreshResults),
                                   gState.GetSelectedList().Keys);
        }
      }
      return result;
    }

    /// <summary>
    /// This rule asks the user to confirm deletion of the selected rows in the search grid.
    /// </summary>
    public Result DeleteAddress()
    {
      Result result = Result.Success;
      GridState gState = ControlValues[GetDecoratedName("gdSearch")] as GridState;
      // The row count is passed into the localized confirmation text; for example, three selected
      // rows supply "3". No rows, or no grid state, gives SelectionError instead.
      if (gState != null && gState.SelectedRows.Count > 0)
      {
        string message = LoadLocalString("DeleteConfirmation", gState.SelectedRows.Count.ToString());

        result += OpenMessageBox(message,
                                 new EventDelegate(OnDeleteAddressConfirmed),
                                 CmdShowMessageBox.MessageBoxButton.YesNo);
      }
      else
      {
        string error = LoadLocalString("SelectionError");
        result = new Result(0, -1, ResultSeverity.Error, error);
      }
      return result;
    }

    /// <summary>
    /// When the user confirms that they want to delete the given address, actually delete it.
    /// </summary>
    public Result OnDeleteAddressConfirmed(params object[] parameters)
    {
      // Any answer other than "yes", or no parameters, returns success without touching the
      // database.
      Result result = Result.Success;
      if (parameters != null
          && parameters.Length > 0
          && parameters[0].ToString().ToUpper().Equals("YES"))
      {
        // 1. Tell the server to begin a transaction in case something goes wrong in our iteration,
        //    and begin our result aggregation.
        result = CurrentUser.BeginTransaction("DeleteMultipleAddresses");

        // If the transaction cannot begin, nothing is deleted and the begin failure is returned.
        if (result.IsSuccess)
        {
          // 2. Attempt to delete each address.  Keep track in Result of any failures.
          try
          {
            GridState gState = ControlValues[GetDecoratedName("gdSearch")] as GridState;
            if (gState != null && gState.SelectedRows.Count > 0)
            {
              System.Collections.ICollection selectedIds = gState.GetSelectedList().Keys;
              if (selectedIds != null && selectedIds.Count > 0)
              {
                foreach (object addrKey in selectedIds)
                {
                  // Each delete replaces result, and the loop stops at the first failure.
                  // Afterwards result holds that failure or, if all succeed, the last success.
                  // With no keys it still holds the BeginTransaction result.
                  result = DeleteSingleAddress(Converter.CastToInt(addrKey));
                  if (result.HasFailed)
                  {
                    break;
                  }
                }
              }
            }

            // 3. Based on the aggregate result of deletes, commit or roll back the transaction.
            if (result.IsSuccess)
            {
              // A commit or rollback outcome is added to the delete outcome, so a failing commit
              // also makes the refresh below skip.
              result += CurrentUser.CommitTransaction("DeleteMultipleAddresses");
            }
            else
            {
              result += CurrentUser.RollBackTransaction("DeleteMultipleAddresses");
            }

            // 4. Refresh our results.
            if (result.IsSuccess)
            {
              // The refresh calls the base class's parameterless search, not this class's override
              // that rebuilds the expiry and field operatives.
              result = base.PerformSearch();
            }
          }
          catch (Exception ex)
          {
            // On an exception the transaction is rolled back. result is then replaced by a
            // DeleteError result that carries the exception.
            result += CurrentUser.RollBackTransaction("DeleteMultipleAddresses");
            string deleteError = LoadLocalString("DeleteError");
            result = new Result(0, ResultSeverity.Undefined, deleteError, ex);
          }
        }
      }
      return result;
    }

    /// <summary>
    /// Delete the address with the given database key.  Return success if, after
    /// this call, the given Address is no longer in the database.
    /// </summary>
    private Result DeleteSingleAddress(int id)
    {
      // A key with no stored address returns the load result without calling Delete, so an address
      // that is already gone counts as success.
      Result result = Result.Success;
      IAddress addr = NewComponent<IAddress>();
      if (addr != null)
      {
        addr.AddressKey = id;
        result = addr.LoadByKey();
        if (result.IsSuccess
            && !result.IsNoDataFound)
        {
          result = addr.Delete();
          if (result.HasFailed)
          {
            string msg = LoadLocalString("MultiDeleteError", addr.ToString());
            // A constraint-violation failure becomes an error that joins the MultiDeleteError text
            // for this address with the localized constraint text. Any other failure is returned
            // as Delete produced it.
            if (result.Code == Address.ConstraintViolation)
            {
              string ONEREF_MSG = "ConstraintViolationText";
              // The key string is passed by ref and overwritten with its localized text before it
              // is appended.
              LoadLocalString(ref ONEREF_MSG, ONEREF_MSG);
              result = new Result(0, ResultSeverity.Error, msg + ONEREF_MSG);
            }
          }
        }
      }
      return result;
    }

    public Result OnContractorPopup()
    {
      Result result = Result.Success;
      // The management control's current value is passed to the contractor lookup as its argument.
      string currentAddrID = (string)GetControlValContaining("management");
      // Launch the contractor lookup.
      result = CallChildApplet("Welririx.Resources.ContractorLookupApplet",
                               new EventDelegate(OnContractorPopupClosed),
                               currentAddrID);
      return result;
    }
    public Result OnContractorPopupClosed(params object[] val)
    {
      Result result = Result.Success;
      // The first callback value must be an int key. A value of -1 leaves the Address component
      // and the control unchanged.
      int foundKey = (int)val[0];
      if (foundKey != -1)
      {
        // The chosen identity is loaded by key and becomes the Address component's
        // ManagementGroup, and its ContractorId is written into the management control.
        Welririx.Resources.IContactIdentity identity = (Welririx.Resources.IContactIdentity)NewComponent("Welririx.Resources.ContactIdentity");
        identity.IdentityKey = foundKey;
        identity.LoadByKey();
        IAddress addr = (IAddress)CompList.GetByID("Address");
        addr.ManagementGroup = identity;
        SetControlValueContaining("management",identity.ContractorId);
      }
      return result;
    }

    /// <summary>
    /// This callback starts up the dialog to link the selected addresses to parcels.
    /// </summary>
    public Result AddressParcelLink()
    {
      Result result = Result.Success;

      GridState gState = ControlValues[GetDecoratedName("gdSearch")] as GridState;
      if (gState != null)
      {
          // The selected keys and a null second argument go to the parcel-link applet. This
          // happens even when no rows are selected, as long as the grid state exists.
          result = CallChildApplet("Welririx.Property.AddressParcelLinkApplet",
                                           new EventDelegate(OnRefreshResults),
                                           gState.GetSelectedList().Keys,
                                           null
                                          );
      }
      return result;
    }

    /// <summary>
    /// Shared close callback for the child applets. It reruns this class's full search so the
    /// expiry and field filters are applied again.
    /// </summary>
    public Result OnRefreshResults(params object[] target)
    {
      return PerformSearch();
    }


    #endregion
  }
}
