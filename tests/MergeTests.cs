/*
 * BulkUpdate runs a search, selects the given rows and opens the bulk update applet from the
 * lookup. Update sets its three check boxes, selects the original in grdAddressPopup and runs
 * UpdateRule. The tests then read the counts from the applet's labels and check the addresses and
 * links in the store. The join tests go from the lookup's JoinAddress rule to the join applet,
 * which keeps the one selected candidate. The last two tests also show the lookup's refusals and
 * question before it opens.
 */
using System;
using Welririx.UI.Web;
using Xunit;

namespace Welririx.Property.Tests
{
    /// <summary>Bulk update (merge, expire) and join of the addresses selected in the search.</summary>
    public class MergeTests : AppletTest
    {
        private static VisualApplet BulkUpdate(params object[] keys)
        {
            VisualApplet lookup = Search();
            lookup.Select("gdSearch", keys);
            Assert.True(lookup.Rule("UpdateAddress").IsSuccess);
            return Current;
        }

        private static void Update(VisualApplet bulk, int original, bool expire, bool copy, bool combine)
        {
            bulk.Set("ckexpireUnused", expire);
            bulk.Set("ckcopyInformation", copy);
            bulk.Set("ckcombineInformation", combine);
            // The row selected in grdAddressPopup is the original that the others merge into.
            bulk.Select("grdAddressPopup", original);
            Assert.True(bulk.Rule("UpdateRule").IsSuccess);
        }

        private static int Label(VisualApplet bulk, string id)
        {
            // The labels hold text, so their counts are parsed to ints.
            return Convert.ToInt32(bulk.ControlValues[id]);
        }

        [Fact]
        public void BulkUpdateMergesIntoThePickedOriginalExpiresTheRestAndRefreshes()
        {
            int parcel = Parcel("P-1");
            // The original has zip 111 and no city. The linked duplicate has a city, zip 222 and a
            // parcel link, and the spare has neither.
            int original = Add(new Address { StreetNumber = "12", StreetName = "Main", Zip = "111" });
            int linked = Add(new Address { StreetNumber = "12", StreetName = "Main", City = "Springfield", Zip = "222" });
            int spare = Address("12", "Main");
            Link(linked, parcel);
            VisualApplet bulk = BulkUpdate(original, linked, spare);
            VisualApplet lookup = bulk.Parent;
            Assert.IsType<AddressBulkUpdateApplet>(bulk);
            Assert.Equal("~/Property/AddressBulkUpdate.aspx", bulk.ViewUrl);
            Assert.Equal("3", bulk.ControlValues["lblSelectedCount"]);
            bulk.Rule("SelectExpireUnused");
            // Choosing to expire unused addresses disables the copy box but not the combine box,
            // and sets both to true.
            Assert.Contains("ckcopyInformation", bulk.DisabledControls);
            Assert.DoesNotContain("ckcombineInformation", bulk.DisabledControls);
            Assert.Equal(true, bulk.ControlValues["ckcopyInformation"]);
            Assert.Equal(true, bulk.ControlValues["ckcombineInformation"]);
            Update(bulk, original, true, true, true);
            // Both duplicates are expired and two are counted as changed.
            Assert.Equal(2, Label(bulk, "lblExpired"));
            Assert.Equal(2, Label(bulk, "lblChanged"));
            Assert.Equal("Springfield", Find<Address>(original).City);
            // The city comes from the duplicate because the original had none, while the
            // original's own zip is kept.
            Assert.Equal("111", Find<Address>(original).Zip);
            // The duplicate's parcel link is moved to the original.
            Assert.Equal(original + "-" + parcel, Links());
            Assert.NotEqual(default(DateTime), Find<Address>(linked).ExpireDate);
            Assert.NotEqual(default(DateTime), Find<Address>(spare).ExpireDate);
            bulk.Close();
            Assert.Same(lookup, Current);
            // Closing refreshes the lookup's search, and the two expired addresses drop out of it.
            Assert.Equal(new[] { original }, Rows(lookup, "gdSearch"));
        }

        [Fact]
        public void CheckBoxRulesSetAndEnableTheOtherBoxes()
        {
            VisualApplet bulk = BulkUpdate(Address("1", "Main"));
            bulk.Rule("DeselectCopyInfo");
            // Turning copy off disables combine and clears it; turning copy back on enables and
            // checks it again.
            Assert.Contains("ckcombineInformation", bulk.DisabledControls);
            Assert.Equal(false, bulk.ControlValues["ckcombineInformation"]);
            bulk.Rule("SelectCopyInfo");
            Assert.DoesNotContain("ckcombineInformation", bulk.DisabledControls);
            Assert.Equal(true, bulk.ControlValues["ckcombineInformation"]);
            bulk.Rule("SelectExpireUnused");
            bulk.Rule("DeselectExpireUnused");
            // Turning expire on and then off leaves no box disabled and copy checked.
            Assert.Empty(bulk.DisabledControls);
            Assert.Equal(true, bulk.ControlValues["ckcopyInformation"]);
        }

        [Fact]
        public void MergeWithoutCombineOrExpireOnlyMovesLinks()
        {
            int shared = Parcel("P-1"), own = Parcel("P-2");
            int original = Address("12", "Main");
            int duplicate = Address("12", "Main", "Springfield");
            Link(original, shared);
            Link(duplicate, shared);
            Link(duplicate, own);
            VisualApplet bulk = BulkUpdate(original, duplicate);
            // Only copy is on, so the information is neither combined nor is any address expired.
            Update(bulk, original, false, true, false);
            Assert.Null(Find<Address>(original).City);
            Assert.Equal(default(DateTime), Find<Address>(duplicate).ExpireDate);
            // Both links of the duplicate move to the original. The shared parcel is not linked
            // twice, and the expected order is shared, then own.
            Assert.Equal(original + "-" + shared + " " + original + "-" + own, Links());
            Assert.Equal(0, Label(bulk, "lblExpired"));
            // One address, the duplicate whose links moved, counts as changed.
            Assert.Equal(1, Label(bulk, "lblChanged"));
        }

        [Fact]
        public void ExpireWithoutCopyExpiresOnlyUnusedAddresses()
        {
            int parcel = Parcel("P-1");
            int original = Address("12", "Main"), used = Address("12", "Main"), unused = Address("12", "Main");
            Link(used, parcel);
            VisualApplet bulk = BulkUpdate(original, used, unused);
            Update(bulk, original, true, false, true);
            // Without copy the linked address keeps its link and its unset expiry date; only the
            // unused one is expired, and nothing counts as changed.
            Assert.Equal(default(DateTime), Find<Address>(used).ExpireDate);
            Assert.NotEqual(default(DateTime), Find<Address>(unused).ExpireDate);
            Assert.Equal(used + "-" + parcel, Links());
            Assert.Equal(1, Label(bulk, "lblExpired"));
            Assert.Equal(0, Label(bulk, "lblChanged"));
        }

        [Fact]
        public void JoinKeepsThePickedAddressWithEveryLinkAndRefreshes()
        {
            int first = Parcel("P-1"), second = Parcel("P-2");
            int keep = Address("12", "Main"), duplicate = Address("12", "Main"), other = Address("14", "Main");
            Link(duplicate, first);
            Link(keep, second);
            VisualApplet lookup = Search();
            lookup.Select("gdSearch", keep, duplicate);
            Assert.True(lookup.Rule("JoinAddress").IsSuccess);
            VisualApplet join = Current;
            Assert.IsType<AddressJoinApplet>(join);
            Assert.Equal("~/Property/AddressJoin.aspx", join.ViewUrl);
            join.Select("gdJoinCandidates", keep);
            Assert.True(join.Rule("OnOKJoinAddresses").IsSuccess);
            // Unlike the bulk update, a successful join closes its own applet and deletes the
            // duplicate instead of expiring it.
            Assert.True(join.IsClosed);
            Assert.Null(Find<Address>(duplicate));
            Assert.Equal(keep + "-" + first + " " + keep + "-" + second, Links());
            // The lookup is searched again, so the joined duplicate is gone and other stays.
            Assert.Equal(new[] { keep, other }, Rows(lookup, "gdSearch"));
        }

        [Fact]
        public void JoinRefusesTooFewOrMixedTypesAndAsksBeforeJoiningDifferentAddresses()
        {
            int street = Address("12", "Main"), box = Address("12", "Main", type: "PO"), other = Address("14", "Main");
            VisualApplet lookup = Search();
            lookup.Select("gdSearch", street);
            // One selected address is refused with a message, before any join applet opens.
            Assert.Equal("Select at least two addresses to join.", lookup.Rule("JoinAddress").Message);
            lookup.Select("gdSearch", street, box);
            // A PO address and a Street address cannot be joined.
            Assert.Equal("Only addresses of the same type can be joined.", lookup.Rule("JoinAddress").Message);
            lookup.Select("gdSearch", street, other);
            Assert.True(lookup.Rule("JoinAddress").IsSuccess);
            Assert.Equal("The selected addresses are not identical. Join them anyway?", Message(lookup));
            // Addresses that differ, here by number, only lead to a question. The lookup stays
            // current until Yes is answered.
            Assert.Same(lookup, Current);
            lookup.Answer("Yes");
            VisualApplet join = Current;
            Assert.IsType<AddressJoinApplet>(join);
            Assert.Equal("Select the address to keep.", join.Rule("OnOKJoinAddresses").Message);
            join.Select("gdJoinCandidates", street, other);
            // Both no candidate and two candidates are refused, so exactly one address to keep
            // must be selected.
            Assert.Equal("Select the address to keep.", join.Rule("OnOKJoinAddresses").Message);
            Assert.False(join.IsClosed);
            Assert.NotNull(Find<Address>(street));
            Assert.NotNull(Find<Address>(other));
        }
    }
}
