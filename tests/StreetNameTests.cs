/*
 * Exercises the street-name applets for several countries through the AppletTest helpers. Each
 * test adds street names with Street, opens an applet by its full type name, edits the record that
 * applet holds through StreetOf, runs a rule by name, and then checks the rule result, the stored
 * records, and the applet's view URL, commands and closed state. Country codes are spliced into
 * type and page names, so "GB" opens Welririx.Property.SearchGBStreetNameApplet and expects
 * ~/Property/AddrGBStreetNameViewer.aspx. Some tests first set SysConfig.Culture from the country,
 * e.g. "en-NZ".
 */
using System;
using System.Globalization;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.ServerApplication;
using Welririx.Search;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;

namespace Welririx.Property.Tests
{
    /// <summary>Street names per culture: search, inserted columns, delete, create and view/edit.</summary>
    public class StreetNameTests : AppletTest
    {
        /// <summary>
        /// Every street is added with city "Springfield"; the key returned by Add is what the tests
        /// pass to viewers and compare against grid rows.
        /// </summary>
        private static int Street(string name)
        {
            return Add(new AddressStreetName { StreetName = name, City = "Springfield" });
        }

        private static AddressStreetName StreetOf(VisualApplet applet)
        {
            // Single throws unless the applet holds exactly one street-name component, so a test
            // fails if an applet loads none or several.
            return applet.CompList.IDs.Select(applet.CompList.GetByID).OfType<AddressStreetName>().Single();
        }

        private static VisualApplet SearchStreets(string country)
        {
            // Runs the search with no criteria typed, so the grid should list the stored streets
            // before rows are marked.
            VisualApplet search = Open("Welririx.Property.Search" + country + "StreetNameApplet");
            Assert.True(search.Rule("PerformSearch").IsSuccess);
            return search;
        }

        private static string Viewer(string country)
        {
            return "Welririx.Property." + country + "StreetNameViewerApplet";
        }

        [Theory]
        [InlineData("US")]
        [InlineData("CA")]
        [InlineData("GB")]
        [InlineData("AU")]
        [InlineData("NZ")]
        public void SearchFindsStreetNamesStartingWithTheTypedName(string country)
        {
            int main = Street("Main");
            Street("Elm");
            VisualApplet search = Open("Welririx.Property.Search" + country + "StreetNameApplet");
            // The typed "ma" is lowercase, yet only "Main" is expected back and "Elm" is not, so
            // the search must match the start of the name regardless of case.
            StreetOf(search).StreetName = "ma";
            Assert.True(search.Rule("PerformSearch").IsSuccess);
            Assert.Equal(new[] { main }, Rows(search, "gdSearch"));
        }

        [Theory]
        [InlineData("US", "NoRanges", "PreDirection.Code StreetName Suffix.Code PostDirection.Code City State ZIP")]
        [InlineData("US", null, "PreDirection.Code StreetName Suffix.Code PostDirection.Code City State ZIP")]
        [InlineData("CA", "NoRanges", "PreDirection.Code StreetName Suffix.Code PostDirection.Code City Province PostalCode")]
        [InlineData("CA", null, "PreDirection.Code StreetName Suffix.Code PostDirection.Code City Province PostalCode")]
        [InlineData("GB", "NoRanges", "StreetName Town County PostalCode")]
        [InlineData("GB", null, "StreetName Town County PostalCode")]
        public void InsertColumnsReplacesThePlaceholderWithAddressColumns(string country, string mode, string columns)
        {
            SearchApplet search = (SearchApplet)Open("Welririx.Property.Search" + country + "StreetNameApplet");
            Grid grid = new Grid();
            grid.Columns.Add(new GridColumn { ID = "placeholder", Bind = "Address", Moniker = "Welririx.Property.Address" });
            Assert.True(search.InsertColumns(grid, 0, mode).IsSuccess);
            // Padded with a space on both sides so the concatenation splits cleanly; e.g. GB with
            // "NoRanges" yields Address.AddressKey, Address.StreetName, Address.Town,
            // Address.County, Address.PostalCode, and with null the four range columns follow
            // AddressKey.
            string ranges = mode == "NoRanges" ? " " : " OddStreetNumberLow OddStreetNumberHigh EvenStreetNumberLow EvenStreetNumberHigh ";
            Assert.Equal(("AddressKey" + ranges + columns).Split(' ').Select(b => "Address." + b), grid.Columns.Select(c => c.Bind));
            // Only the key column is hidden, and every inserted column keeps the placeholder's
            // moniker.
            Assert.True(grid.Columns[0].HideAlways);
            Assert.Single(grid.Columns, c => c.HideAlways);
            Assert.All(grid.Columns, c => Assert.Equal("Welririx.Property.Address", c.Moniker));
        }

        [Theory]
        [InlineData("US")]
        [InlineData("CA")]
        [InlineData("GB")]
        [InlineData("AU")]
        [InlineData("NZ")]
        public void DeleteStreetNameDeletesTheMarkedRowAndAFailureKeepsAll(string country)
        {
            int main = Street("Main"), elm = Street("Elm");
            VisualApplet search = SearchStreets(country);
            // The first pass marks the row by its integer key and expects that street to be gone.
            search.MarkDeleted("gdSearch", main);
            Assert.True(search.Rule("Rule_DeleteStreetName").IsSuccess);
            Assert.Null(Find<AddressStreetName>(main));
            // Reopened so the grid reflects the deletion before the second pass marks Elm by its
            // key's text.
            search = SearchStreets(country);
            search.MarkDeleted("gdSearch", elm.ToString());
            Result result = null;
            // If the rule throws, result stays null and the short-circuiting || never reads it;
            // either outcome passes as long as Elm is still stored.
            Exception error = Record.Exception(() => result = search.Rule("Rule_DeleteStreetName"));
            Assert.True(error != null || result.HasFailed);
            Assert.NotNull(Find<AddressStreetName>(elm));
        }

        [Theory]
        [InlineData("US")]
        [InlineData("CA")]
        [InlineData("GB")]
        [InlineData("AU")]
        [InlineData("NZ")]
        public void NewStreetNameOpensTheCulturesCreateFormWhichAddsAndCloses(string country)
        {
            SysConfig.Culture = new CultureInfo("en-" + country);
            VisualApplet search = Open("Welririx.Property.Search" + country + "StreetNameApplet");
            // The new-street rule must open the country's own create applet and page, e.g.
            // ~/Property/AddrNZStreetNameCreate.aspx, and saving there closes it and returns
            // control to the search.
            Assert.True(search.Rule("Rule_NewStreetName").IsSuccess);
            VisualApplet create = Current;
            Assert.Equal("Welririx.Property." + country + "StreetNameCreateApplet", create.GetType().FullName);
            Assert.Equal("~/Property/Addr" + country + "StreetNameCreate.aspx", create.ViewUrl);
            StreetOf(create).StreetName = "Main";
            Assert.True(create.Rule("UpdateRule").IsSuccess);
            Assert.True(create.IsClosed);
            Assert.Same(search, Current);
            // A lookup by name alone must find the saved record.
            Assert.False(new AddressStreetName { StreetName = "Main" }.LoadByID().IsNoDataFound);
        }

        [Theory]
        [InlineData("US")]
        [InlineData("CA")]
        [InlineData("NZ")]
        public void CreateRefusesADuplicateStreetName(string country)
        {
            SysConfig.Culture = new CultureInfo("en-" + country);
            Street("Main");
            // Unlike the create test above, this opens the shared create applet under a country
            // culture; the rule's result is ignored, and only the message, the open window and the
            // single stored record are checked.
            VisualApplet create = Open("Welririx.Property.AddressStreetNameCreateApplet");
            StreetOf(create).StreetName = "Main";
            StreetOf(create).City = "Springfield";
            create.Rule("UpdateRule");
            Assert.Equal("This street name already exists.", Message(create));
            Assert.False(create.IsClosed);
            Assert.Single(Component.LoadAll(typeof(AddressStreetName)));
        }

        [Theory]
        [InlineData("US")]
        [InlineData("CA")]
        [InlineData("GB")]
        [InlineData("AU")]
        [InlineData("NZ")]
        public void ViewerShowsTheRecordSavesItsEditAndCloses(string country)
        {
            int main = Street("Main");
            // The viewer opens read-only on the record; one save must add exactly one success
            // command, and CloseRule must close it.
            VisualApplet viewer = Open(Viewer(country), main);
            Assert.Equal("~/Property/Addr" + country + "StreetNameViewer.aspx", viewer.ViewUrl);
            Assert.False(((InfoViewerApplet)viewer).EditMode);
            Assert.Equal("Main", StreetOf(viewer).StreetName);
            StreetOf(viewer).StreetName = "Oak";
            Assert.True(viewer.Rule("UpdateRule").IsSuccess);
            Assert.Single(viewer.Commands.OfType<CmdUpdateRecordSuccess>());
            Assert.Equal("Oak", Find<AddressStreetName>(main).StreetName);
            Assert.True(viewer.Rule("CloseRule").IsSuccess);
            Assert.True(viewer.IsClosed);
        }

        [Theory]
        [InlineData("US")]
        [InlineData("CA")]
        [InlineData("GB")]
        [InlineData("AU")]
        [InlineData("NZ")]
        public void ViewerRoutesKeyOneToEditModeBelowOneToNothingAndTextKeysToTheRecord(string country)
        {
            int elm = Street("Elm"), main = Street("Main");
            // Key 1 opens the viewer in edit mode with a page and one edit-mode command, key 0
            // gives no page and no commands, and a key passed as text loads that record, whose
            // edit then changes only "Main".
            VisualApplet edit = Open(Viewer(country), 1);
            Assert.NotNull(edit.ViewUrl);
            Assert.True(((InfoViewerApplet)edit).EditMode);
            Assert.Single(edit.Commands.OfType<CmdEditMode>());
            VisualApplet none = Open(Viewer(country), 0);
            Assert.Null(none.ViewUrl);
            Assert.Empty(none.Commands);
            VisualApplet text = Open(Viewer(country), main.ToString());
            Assert.Equal("Main", StreetOf(text).StreetName);
            StreetOf(text).StreetName = "Oak";
            Assert.True(text.Rule("UpdateRule").IsSuccess);
            Assert.Equal("Oak", Find<AddressStreetName>(main).StreetName);
            Assert.Equal("Elm", Find<AddressStreetName>(elm).StreetName);
        }

        [Theory]
        [InlineData("CA")]
        [InlineData("NZ")]
        public void ViewerRefusesToRenameOntoAnotherStreetButSavesEditsOfItsOwn(string country)
        {
            // Renaming "Main" to the other street's name fails and leaves the store unchanged;
            // renaming to "Oak" succeeds. A later edit that keeps the name and changes only
            // OddStreetNumberHigh to 99 is also saved, so the duplicate check does not reject a
            // record for matching itself.
            int main = Street("Main"), elm = Street("Elm");
            VisualApplet viewer = Open(Viewer(country), main);
            StreetOf(viewer).StreetName = "Elm";
            Assert.True(viewer.Rule("UpdateRule").HasFailed);
            Assert.Equal("Main", Find<AddressStreetName>(main).StreetName);
            StreetOf(viewer).StreetName = "Oak";
            Assert.True(viewer.Rule("UpdateRule").IsSuccess);
            Assert.Equal("Oak", Find<AddressStreetName>(main).StreetName);
            Assert.Equal("Elm", Find<AddressStreetName>(elm).StreetName);
            StreetOf(viewer).OddStreetNumberHigh = 99;
            Assert.True(viewer.Rule("UpdateRule").IsSuccess);
            Assert.Equal(99, Find<AddressStreetName>(main).OddStreetNumberHigh);
        }
    }
}
