using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.BusinessDomain;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
    /// <summary>
    /// AddressBulkUpdate WebApplet.
    /// </summary>
    public class AddressBulkUpdateApplet : BulkUpdateApplet
    {
        /// <summary>
        /// Collection the applet expects.
        /// </summary>
        override protected string CompListID { get { return "Address"; } }

        /// <summary>
        /// Component type the applet expects.
        /// </summary>
        override protected Type ComponentType { get { return typeof(IAddress); } }

        /// <summary>
        /// Height in Pixels (default is 400).
        /// </summary>
        override protected int Height { get { return 530; } }

        /// <summary>
        /// Title in window.
        /// </summary>
        override protected string Title { get { return base.LoadLocalString("Title"); } }

        /// <summary>
        /// User control (page) to show.
        /// </summary>
        override protected string ViewPage { get { return base.PagePath + "/AddressBulkUpdate.aspx"; } }

        /// <summary>
        /// Width in pixels (default is 400).
        /// </summary>
        override protected int Width { get { return 840; } }

        /// <summary>
        /// Set main grid (WFMASSCSM.UCC) active app.
        /// </summary>
        /// <returns>Result.</returns>
        protected override Result InitializeForm()
        {
            Result result = Result.Success;

            // Set Applet to work against Addresses bulk updates
            UserControlContainer ucc = FindControl("address") as UserControlContainer;
            if (ucc != null)
            {
                // The control is chosen by culture; GetUCCUrl throws NotSupportedException for any
                // culture it does not list.
                ucc.RemoteSource = PagePath + this.GetUCCUrl();
                result += ucc.PreLoad(Context);
            }

            // Setting Total selection
            result += base.SetControlValue("lblSelectedCount", (this.NumberOfSelectedItems).ToString());

            return result;
        }

        /// <summary>
        /// If the user control overrides and returns true make sure you implement UpdateResultWindow
        /// </summary>
        override protected bool UseResultWindow { get { return true; } }

        /// <summary>
        /// The moniker (server side) of the result applet that handles the result view
        /// </summary>
        override protected string ResultWindowAppletMoniker { get { return "Welririx.Property.AddressBulkUpdateResultApplet"; } }

        /// <summary>
        /// Method called from UeBulkUpdateApplet to change the records that are selected.
        /// </summary>
        /// <param name="original">Base component from main grid.</param>
        /// <param name="list">Filtered list.</param>
        /// <param name="applicableBinds">List of binds that will be used to update the components.</param>
        /// <param name="errors">List of errors that will appear in result window (error grid).</param>
        /// <param name="itemsUpdated">Count of components updated thus far.</param>
        /// <returns>Result object.</returns>
        public override Result Update(IComponent original, IList<IComponent> list, IList<string> applicableBinds, IList<BulkUpdateError> errors, ref int itemsUpdated)
        {
            // By default set up some thing. This usually only has one bind call ExpireDate. Therefore it will expire all records
            Result result = base.Update(original, list, applicableBinds, errors, ref itemsUpdated);

            // The merge and expire steps run only after base.Update succeeds, because base.Update
            // applies the bound fields first.
            if (result.IsSuccess)
            {
                // We MUST call base.Update first since we need the records to Expire before we go about merging the fields
                IAddress originalAddress = (IAddress)original;

                int expiredCount = 0;
                int mergedCount = 0;

                // These flags are read from the checkboxes by partial ID match on every call to
                // Update.
                bool expireUnused = (this.GetControlValContaining("ckexpireUnused"));
                bool copyInfo = (this.GetControlValContaining("ckcopyInformation"));
                bool combineInfo = (this.GetControlValContaining("ckcombineInformation"));

                // copyInfo MUST combine and expire because it merges the fields to the original address
                if (copyInfo)
                {
                    // Merging takes care of expiring and combining itself, so the expire-only
                    // branch below is skipped when copyInfo is set.
                    result = originalAddress.MergeDuplicates(list.Cast<IAddress>(), expireUnused, combineInfo, ref expiredCount, ref mergedCount, ref errors);
                }
                else if (expireUnused)
                {
                    // Expire unused
                    foreach (IAddress address in list)
                    {
                        bool isUsed = false;
                        result += address.IsUsed(out isUsed);

                        // Only expire if not in use
                        if (!isUsed)
                        {
                            // The expire time is the local server time at the moment of the
                            // update.
                            address.ExpireDate = DateTime.Now;
                            Result updateResult = address.Update();
                            result += updateResult;
                            // A failed update is both added to result and recorded as an error row
                            // for the result window.
                            if (updateResult.IsSuccess)
                                expiredCount++;
                            else
                                errors.Add(new BulkUpdateError(updateResult, address));
                        }
                    }
                }

                // No matter what return count of updated components.
                itemsUpdated += mergedCount;

                // itemsUpdated grows only by mergedCount; addresses that were only expired are
                // reported through lblExpired instead.
                result += base.SetControlValue("lblExpired", expiredCount);
            }

            return result;
        }

        /// <summary>
        /// Base method called after update
        /// </summary>
        /// <param name="changed">How many records changed.</param>
        /// <param name="errors">List of errors.</param>
        /// <returns>Result object.</returns>
        protected override Result AfterUpdate(int changed, IList<BulkUpdateError> errors)
        {
            // Just show how may records were changed
            Result result = this.SetControlValue("lblChanged", changed);
            return result;
        }

        /// <summary>
        /// This function is called from the bulk update list applet which is on the client side.
        /// </summary>
        /// <returns>Result object.</returns>
        public Result SelectExpireUnused()
        {
            //By default check box disables copy and combines info. We must reverse that on select
            Result result = base.EnableControl("ckcombineInformation", true);
            // Copy is switched on but disabled, so the user cannot clear it while expire-unused is
            // selected.
            result += base.EnableControl("ckcopyInformation", false);
            //On select default the combine to true
            result += base.SetControlValue("ckcombineInformation", true);
            // The checkbox states set here are what Update reads on its next call.
            result += base.SetControlValue("ckcopyInformation", true);
            return result;
        }

        /// <summary>
        /// This function is called from the bulk update list applet which is on the client side.
        /// </summary>
        /// <returns>Result object.</returns>
        public Result SelectCopyInfo()
        {
            //By default check box disables combine info. We must reverse that on select
            Result result = base.EnableControl("ckcombineInformation", true);

            //On select default the combine to true
            result += base.SetControlValue("ckcombineInformation", true);

            return result;
        }

        /// <summary>
        /// This function is called from the bulk update list applet which is on the client side.
        /// </summary>
        /// <returns>Result object.</returns>
        public Result DeselectExpireUnused()
        {
            //By default check box disables copy and combines info. We must reverse that on select
            Result result = base.EnableControl("ckcombineInformation", true);
            // Deselecting restores both checkboxes to enabled and checked.
            result += base.EnableControl("ckcopyInformation", true);

            // Reset the check box to true
            result += base.SetControlValue("ckcombineInformation", true);
            result += base.SetControlValue("ckcopyInformation", true);

            return result;
        }

        /// <summary>
        /// This function is called from the bulk update list applet which is on the client side.
        /// </summary>
        /// <returns>Result object.</returns>
        public Result DeselectCopyInfo()
        {
            //By default check box disables combine info. We must reverse that on select
            Result result = base.EnableControl("ckcombineInformation", false);

            // Reset to default value
            result += base.SetControlValue("ckcombineInformation", false);

            return result;
        }

        private string GetUCCUrl()
        {
            // The culture comes from the system configuration, not from the user's browser.
            string currentCulture = Welririx.Core.ServerApplication.SysConfig.Culture.Name;
            string ucc = string.Empty;

            switch (currentCulture)
            {
                // en-US and en-ZA share the US control.
                case "en-US":
                case "en-ZA":
                    ucc = "/USAddressBulkUpdate.ascx";
                    break;
                case "en-AU":
                    ucc = "/AUAddressBulkUpdate.ascx";
                    break;
                case "en-CA":
                    ucc = "/CAAddressBulkUpdate.ascx";
                    break;
                case "en-GB":
                    ucc = "/GBAddressBulkUpdate.ascx";
                    break;
                case "en-NZ":
                    ucc = "/NZAddressBulkUpdate.ascx";
                    break;
                case "ja-JP":
                    ucc = "/JPAddressBulkUpdate.ascx";
                    break;
                default:
                    throw new NotSupportedException("Current locale not supported");
            }

            return ucc;
        }
    }
}
