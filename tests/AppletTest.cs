/*
 * Applets, the record store, the user's rights and the server culture all live in static state
 * (Component, UserSession, SysConfig, VisualApplet.Current). For that reason the assembly turns
 * off parallel test runs, and each test instance starts by resetting them. The helpers wrap
 * opening applets and adding records in assertions, so a failed step stops the test with the
 * Result's text. They also turn grids, links and message boxes into plain ints and strings that
 * tests can compare.
 */
using System;
using System.Globalization;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.ServerApplication;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Welririx.Property.Tests
{
    /// <summary>Starts each test on an empty store, no rights and the en-US culture; opens applets and makes records as the host does.</summary>
    public abstract class AppletTest
    {
        /// <summary>
        /// The moniker handed to VisualApplet.Open for the address lookup.
        /// </summary>
        protected const string Lookup = "Welririx.Property.AddressLookupApplet";

        /// <summary>
        /// xUnit makes a new instance for every test, so this reset runs before each one.
        /// </summary>
        protected AppletTest()
        {
            Component.ClearStore();
            UserSession.Current.Rights.Clear();
            SysConfig.Culture = new CultureInfo("en-US");
        }

        protected static VisualApplet Current
        {
            get { return VisualApplet.Current; }
        }

        protected static VisualApplet Open(string moniker, params object[] args)
        {
            Result result = VisualApplet.Open(moniker, args);
            // Result.ToString gives severity, code, message and any exception text, which become
            // the failure message.
            Assert.True(result.IsSuccess, result.ToString());
            // The applet just opened is current, so it is returned instead of anything from the
            // result.
            return Current;
        }

        protected static VisualApplet Search()
        {
            VisualApplet lookup = Open(Lookup);
            Assert.True(lookup.Rule("PerformSearch").IsSuccess);
            return lookup;
        }

        protected static int Add(Component component)
        {
            Assert.True(component.Add().IsSuccess);
            // The cast needs the key boxed as an int; any other key type throws
            // InvalidCastException.
            return (int)component.PrimaryKey;
        }

        /// <summary>
        /// default(DateTime) is DateTime.MinValue, the unset date that Binding.Text shows as empty.
        /// </summary>
        protected static int Address(string number, string street, string city = null, string type = "Street", DateTime expires = default(DateTime))
        {
            return Add(new Address { StreetNumber = number, StreetName = street, City = city, Type = type, ExpireDate = expires });
        }

        protected static int Parcel(string id)
        {
            return Add(new Parcel { ParcelID = id });
        }

        protected static int Link(int address, int parcel)
        {
            return Add(new AddressParcelLink { Address = Find<Address>(address), Parcel = Find<Parcel>(parcel) });
        }

        protected static T Find<T>(int key) where T : Component, new()
        {
            T item = new T { PrimaryKey = key };
            // Only NoDataFound gives null; a load that fails in any other way still returns the
            // item.
            return item.LoadByKey().IsNoDataFound ? null : item;
        }

        protected static string Links()
        {
            AddressParcelLinkCollection links = new AddressParcelLinkCollection();
            links.LoadAll();
            // Pairs come out as "addressKey-parcelKey", joined by spaces in the collection's
            // order. Tests compare whole strings, so that order matters.
            return string.Join(" ", links.Cast<AddressParcelLink>().Select(l => l.Address.AddressKey + "-" + l.Parcel.ParcelKey));
        }

        protected static int[] Rows(VisualApplet applet, string grid)
        {
            // The grid's bound value must be a GridState; a key of null becomes 0.
            return ((GridState)applet.ControlValues[grid]).Rows.Select(r => Convert.ToInt32(r.Key)).ToArray();
        }

        protected static string Message(VisualApplet applet)
        {
            // Last throws when no message box command was queued.
            return applet.Commands.OfType<CmdShowMessageBox>().Last().Message;
        }
    }
}
