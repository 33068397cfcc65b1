/*
 * Two entry points lead into the link applet: the lookup's AddressParcelLink rule with the
 * selected addresses, or opening the applet directly with lists of address and parcel keys.
 * AddLeft and AddRight go through the address and parcel popups and check that the link applet is
 * current again after the pick. The tests check the left, right and link grids and the stored
 * links. The rights test shows that right 2181 gates creating links and 2182 gates deleting them.
 */
using System.Collections.Generic;
using Welririx.UI.Web;
using Xunit;

namespace Welririx.Property.Tests
{
    /// <summary>Linking addresses to parcels: the popups, the sides' order without duplicates and the access rights.</summary>
    public class LinkTests : AppletTest
    {
        private const string Linker = "Welririx.Property.AddressParcelLinkApplet";

        private static void AddLeft(VisualApplet link, int? address)
        {
            link.Rule("AddLeftItem");
            Assert.IsType<AddressPopupApplet>(Current);
            Current.Rule("PerformSearch");
            // A null address picks with nothing selected; the test then expects the left side to
            // stay as it was.
            if (address != null)
            {
                Current.Select("gdSearch", address.Value);
            }
            Current.Rule("Rule_Pick");
            Assert.Same(link, Current);
        }

        private static void AddRight(VisualApplet link, int parcel)
        {
            // Unlike the address popup, the parcel popup needs no search rule: its grid is filled
            // as soon as it opens.
            link.Rule("AddRightItem");
            Assert.IsType<ParcelPopupSearchApplet>(Current);
            Current.Select("gdSearch", parcel);
            Current.Rule("Rule_Pick");
            Assert.Same(link, Current);
        }

        [Fact]
        public void SelectedAddressesGetLinkedToPickedParcels()
        {
            int oak = Address("1", "Oak"), birch = Address("2", "Birch"), maple = Address("3", "Maple");
            int high = Parcel("P-200"), low = Parcel("P-100");
            int old = Link(oak, high);
            // Both rights are granted here so that creating and deleting links in this test
            // succeed.
            UserSession.Current.Rights.UnionWith(new[] { 2181, 2182 });
            VisualApplet lookup = Search();
            lookup.Select("gdSearch", oak, birch);
            Assert.True(lookup.Rule("AddressParcelLink").IsSuccess);
            VisualApplet link = Current;
            Assert.Equal("~/Property/AddressLink.aspx", link.ViewUrl);
            // The left side is sorted by street, Birch before Oak. The right side starts with the
            // parcels already linked to the selected addresses, and the link grid with their
            // links.
            Assert.Equal(new[] { birch, oak }, Rows(link, "leftGrid"));
            Assert.Equal(new[] { high }, Rows(link, "rightGrid"));
            Assert.Equal(new[] { old }, Rows(link, "linkGrid"));
            link.Rule("AddRightItem");
            Assert.Equal(new[] { high, low }, Rows(Current, "gdSearch"));
            Current.Select("gdSearch", low);
            Current.Rule("Rule_Pick");
            AddLeft(link, maple);
            link.Select("leftGrid", maple);
            link.Select("rightGrid", low);
            // Only the selected maple and low are linked; birch and oak, left unselected, get no
            // links.
            Assert.True(link.Rule("CreateLinks").IsSuccess);
            link.Select("linkGrid", old);
            Assert.True(link.Rule("DeleteLinks").IsSuccess);
            // After deleting the old link, only the new pair is left in the store.
            Assert.Equal(maple + "-" + low, Links());
            link.Close();
            // Closing the link applet makes the lookup current again.
            Assert.Same(lookup, Current);
        }

        [Fact]
        public void SidesStaySortedAndRefuseDuplicates()
        {
            // alphaAgain has the same number and street as alpha but its own key, and aAgain does
            // the same for parcel A-1.
            int zed = Address("1", "Zed"), alpha = Address("2", "Alpha"), alphaAgain = Address("2", "Alpha"), mid = Address("5", "Mid");
            int b = Parcel("B-1"), a = Parcel("A-1"), aAgain = Parcel("A-1");
            VisualApplet link = Open(Linker, new List<int> { zed, alpha }, null);
            Assert.Equal(new[] { alpha, zed }, Rows(link, "leftGrid"));
            // A copy with the same contents, an address already shown and an empty pick all add
            // nothing. mid is placed by street between Alpha and Zed.
            AddLeft(link, alphaAgain);
            AddLeft(link, zed);
            AddLeft(link, null);
            AddLeft(link, mid);
            AddRight(link, b);
            AddRight(link, a);
            AddRight(link, aAgain);
            Assert.Equal(new[] { alpha, mid, zed }, Rows(link, "leftGrid"));
            // Parcels are ordered by ID, so A-1 comes before B-1, and the second A-1 is refused.
            Assert.Equal(new[] { a, b }, Rows(link, "rightGrid"));
        }

        [Fact]
        public void EachLinkChangeNeedsItsOwnRight()
        {
            int address = Address("1", "Main"), linked = Parcel("P-1"), other = Parcel("P-2");
            int existing = Link(address, linked);
            VisualApplet link = Open(Linker, new List<int> { address }, new List<int> { other });
            link.Select("leftGrid", address);
            link.Select("rightGrid", other);
            link.Select("linkGrid", existing);
            UserSession.Current.Rights.Add(2182);
            // With only right 2182, creating fails and its result code is the missing right, 2181.
            Assert.Equal(2181, link.Rule("CreateLinks").Code);
            UserSession.Current.Rights.Clear();
            UserSession.Current.Rights.Add(2181);
            Assert.Equal(2182, link.Rule("DeleteLinks").Code);
            // Neither refused rule changed the stored links.
            Assert.Equal(address + "-" + linked, Links());
        }
    }
}
