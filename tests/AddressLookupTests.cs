/*
 * Each test puts addresses, parcels and contacts into the emptied store through the AppletTest
 * helpers, opens the address lookup applet and drives it as a user would. It sets control values,
 * selects grid rows and runs named rules. It then checks the keys in the result grid, the last
 * message box command, the popup that became current, or what is left in the store. The contractor
 * test passes between two applets: VisualApplet.Current switches to the popup on OnContractorPopup
 * and back to the lookup on Pick.
 */
using System;
using System.Globalization;
using System.Linq;
using Welririx.Core;
using Welririx.Core.ServerApplication;
using Welririx.Resources;
using Welririx.UI.Web;
using Xunit;

namespace Welririx.Property.Tests
{
    /// <summary>Address search with its expiry filter, deleting addresses, the contractor pick and the lookup form per culture.</summary>
    public class AddressLookupTests : AppletTest
    {
        [Fact]
        public void SearchFindsTheTypedStreetWithoutExpiredAddressesOnTheListTab()
        {
            int open = Address("1", "Main");
            int later = Address("2", "Main", expires: DateTime.Now.AddDays(5));
            // This address expired yesterday and must drop out. The one expiring in five days and
            // the one with no expiry (default DateTime) must stay.
            Address("3", "Main", expires: DateTime.Now.AddDays(-1));
            Address("4", "Elm");
            VisualApplet lookup = Open(Lookup);
            ((Address)lookup.CompList.GetByID("Address")).StreetName = "ma";
            Assert.True(lookup.Rule("PerformSearch").IsSuccess);
            Assert.Equal(new[] { open, later }, Rows(lookup, "gdSearch"));
            // Single throws unless the search queued exactly one tab switch, so the search must
            // switch tabs once, to "List".
            Assert.Equal("List", lookup.Commands.OfType<CmdSetCurrentTab>().Single().TabName);
        }

        [Theory]
        [InlineData(true, "24")]
        [InlineData(false, "01234")]
        public void ShowExpiredGivesThoseExpiringOnTheDateOrAll(bool withDate, string expected)
        {
            DateTime day = DateTime.Today.AddDays(-10);
            // Index by index: 0 never expires, 1 expires in five days, 2 at midnight of day, 3 on
            // the next day, 4 at 23:00 of day. The expected digits pick from this array: '2' - '0'
            // gives index 2.
            int[] keys =
            {
                Address("1", "Main"), Address("2", "Main", expires: DateTime.Now.AddDays(5)),
                Address("3", "Main", expires: day), Address("4", "Main", expires: day.AddDays(1)),
                Address("5", "Main", expires: day.AddHours(23))
            };
            VisualApplet lookup = Open(Lookup);
            lookup.Set("cbShowExpired", true);
            if (withDate)
            {
                // With a date, "24" means only the two expiring on that calendar day match. Index
                // 3, one day later, and the unexpired ones are left out. Without a date, "01234"
                // means every address is shown.
                lookup.Set("SearchEdit_expireDate", day.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
            }
            Assert.True(lookup.Rule("PerformSearch").IsSuccess);
            Assert.Equal(expected.Select(i => keys[i - '0']), Rows(lookup, "gdSearch"));
        }

        [Fact]
        public void DeleteAsksWithTheCountThenDeletesAndSearchesAgain()
        {
            int first = Address("1", "Main"), second = Address("2", "Main"), third = Address("3", "Main");
            VisualApplet lookup = Search();
            // With nothing selected, the rule's result carries the refusal message and no question
            // is asked.
            Assert.Equal("Select at least one address first.", lookup.Rule("DeleteAddress").Message);
            lookup.Select("gdSearch", first, second);
            Assert.True(lookup.Rule("DeleteAddress").IsSuccess);
            // Message reads the last message box command, so the question must give the selected
            // count, here 2.
            Assert.Equal("Delete the 2 selected address(es)?", Message(lookup));
            Assert.True(lookup.Answer("Yes").IsSuccess);
            Assert.Null(Find<Address>(first));
            Assert.Null(Find<Address>(second));
            // Answering Yes deletes both and runs the search again, so only the third address
            // stays in the grid.
            Assert.Equal(new[] { third }, Rows(lookup, "gdSearch"));
        }

        [Fact]
        public void AUsedAddressAmongTheSelectedDeletesNoneAndIsNamed()
        {
            // The city is set so that the expected message shows how an address is named: number,
            // street, then ", Springfield".
            int free = Address("1", "Main"), used = Address("2", "Main", "Springfield");
            Link(used, Parcel("P-1"));
            VisualApplet lookup = Search();
            lookup.Select("gdSearch", free, used);
            lookup.Rule("DeleteAddress");
            Result result = lookup.Answer("Yes");
            Assert.True(result.HasFailed);
            Assert.Equal("Address 2 Main, Springfield could not be deleted. It is still linked to a parcel.", result.Message);
            // The free address survives as well, so one linked address stops the whole delete, not
            // just its own.
            Assert.NotNull(Find<Address>(free));
            Assert.NotNull(Find<Address>(used));
        }

        [Fact]
        public void PickedContractorLimitsTheNextSearchAndNoPickChangesNothing()
        {
            int acme = Add(new ContactIdentity { ContractorId = "ACME" });
            Add(new ContactIdentity { ContractorId = "BOLT" });
            int managed = Add(new Address { StreetName = "Main", ManagementGroup = Find<ContactIdentity>(acme) });
            Address("2", "Main");
            VisualApplet lookup = Open(Lookup);
            // The typed "AC" is handed to the contractor popup, whose grid then holds only the
            // ACME contact and not BOLT.
            lookup.Set("SearchEdit_management", "AC");
            lookup.Rule("OnContractorPopup");
            Assert.IsType<ContractorLookupApplet>(Current);
            Assert.Equal(new[] { acme }, Rows(Current, "gdSearch"));
            // Picking with no row selected closes the popup but leaves the management group unset
            // and the typed text unchanged.
            Current.Rule("Pick");
            Assert.Same(lookup, Current);
            Assert.Null(((Address)lookup.CompList.GetByID("Address")).ManagementGroup);
            Assert.Equal("AC", lookup.ControlValues["SearchEdit_management"]);
            lookup.Rule("OnContractorPopup");
            Current.Select("gdSearch", acme);
            Current.Rule("Pick");
            // A real pick writes the contact's ContractorId into the search field, and the next
            // search keeps only the address managed by that contact.
            Assert.Equal("ACME", lookup.ControlValues["SearchEdit_management"]);
            lookup.Rule("PerformSearch");
            Assert.Equal(new[] { managed }, Rows(lookup, "gdSearch"));
        }

        [Theory]
        [InlineData("en-ZA")]
        [InlineData("fr-FR")]
        public void LookupFallsBackToTheUSForm(string culture)
        {
            // The culture is set before Open because the view URL is chosen when the applet opens.
            // The base constructor puts back en-US for the next test.
            SysConfig.Culture = new CultureInfo(culture);
            Assert.Equal("~/Property/AddressLookupUS.ascx", Open(Lookup).ViewUrl);
        }
    }
}
