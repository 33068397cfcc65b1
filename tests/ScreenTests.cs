/*
 * Hosts an ASP.NET application in its own application domain, rooted at the "web" folder beside
 * the test binaries, and has it open applets to check that their views were built. The xunit test
 * only creates the host and asserts that the failure list it returns is empty. All checking runs
 * inside ScreenHost.Check: it seeds one street name and two addresses, opens each applet through
 * Open, and hands the resulting view to Fields or Need. Every problem is appended to the shared
 * failures list instead of being thrown, so one run reports every page that is not built.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Web.Hosting;
using System.Web.UI;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.BusinessDomain;
using Welririx.Core.ServerApplication;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Xunit;

namespace Welririx.Property.Tests
{
    /// <summary>Builds every page and control from its markup in an in-process ASP.NET application.</summary>
    public class ScreenTests
    {
        [Fact]
        public void EveryPageAndControlIsBuiltWithItsDeclaredFieldsBound()
        {
            string root = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "web");
            // CreateApplicationHost builds ScreenHost inside the new application domain and
            // returns a proxy, which is why ScreenHost derives from MarshalByRefObject; the Check
            // call and its returned list cross that domain boundary.
            ScreenHost host = (ScreenHost)ApplicationHost.CreateApplicationHost(typeof(ScreenHost), "/", root);
            Assert.Empty(host.Check());
        }
    }

    /// <summary>Runs inside the ASP.NET application: opens each applet as the host does and collects what is missing.</summary>
    public class ScreenHost : MarshalByRefObject
    {
        private readonly List<string> failures = new List<string>();

        public override object InitializeLifetimeService()
        {
            // A null lease means the remote host never expires, so the proxy stays usable however
            // long Check runs.
            return null;
        }

        public List<string> Check()
        {
            Component.ClearStore();
            AddressStreetName street = new AddressStreetName { StreetName = "Main" };
            street.Add();
            Address address = new Address { StreetNumber = "1", StreetName = "Main" };
            address.Add();
            new Address { StreetNumber = "2", StreetName = "Main" }.Add();
            // These two keys are the selection passed to the join, parcel-link and bulk-update
            // applets.
            List<int> keys = new List<int> { 2, 3 };
            foreach (string country in new[] { "US", "CA", "GB", "AU", "NZ" })
            {
                Fields(Open(country + "StreetNameCreateApplet"), "Addr" + country + "StreetNameCreate");
                // The viewer is given the seeded street's key so it opens on that record.
                Fields(Open(country + "StreetNameViewerApplet", street.AddressStreetNameKey), "Addr" + country + "StreetNameViewer");
                Fields(Open("Search" + country + "StreetNameApplet"), "Addr" + country + "StreetSearch");
            }
            Fields(Open("AddressJoinApplet", keys), "AddressJoin");
            Fields(Open("AddressParcelLinkApplet", keys, null), "AddressLink");
            // One error is tied to an address and one has no component, so the result page is
            // built with both kinds of row present.
            List<BulkUpdateError> errors = new List<BulkUpdateError>
            {
                new BulkUpdateError(new Result(6012, ResultSeverity.Error, "used"), address),
                new BulkUpdateError(new Result(1, ResultSeverity.Error, "general"), null)
            };
            Fields(Open("AddressBulkUpdateResultApplet", errors), "AddressBulkUpdateResult");
            string[] cultures = { "en-US", "en-AU", "en-CA", "en-GB", "en-NZ", "ja-JP", "en-ZA" };
            foreach (string culture in cultures)
            {
                SysConfig.Culture = new CultureInfo(culture);
                // en-ZA is mapped to "US"; any other culture takes the text after the dash, e.g.
                // "en-GB" gives "GB" and "ja-JP" gives "JP".
                string code = culture == "en-ZA" ? "US" : culture.Substring(3);
                Control page = Fields(Open("AddressBulkUpdateApplet", keys), "AddressBulkUpdate");
                // The culture-specific code-behind is the control with ID "address" inside the
                // bulk-update page, e.g. "GBAddressBulkUpdate"; a null page is passed on so Fields
                // records "not built" instead of throwing.
                Fields(page == null ? null : Find(page, c => c.ID == "address"), code + "AddressBulkUpdate");
                // The lookup form's class name must end with the lowercased code, e.g.
                // "addresslookupgb_ascx".
                Need(Open("AddressLookupApplet"), "addresslookup" + code.ToLowerInvariant() + "_ascx", "gdSearch", "cbShowExpired", "ebStNum");
            }
            Need(Open("ParcelPopupSearchApplet", true, true, "Welririx.Property.Parcel", "Parcel.ParcelID"), "parcelpopupsearch_ascx", "ebParcelID", "gdSearch");
            Open("AddressBulkUpdateApplet", keys);
            VisualApplet bulk = VisualApplet.Current;
            // A value that cannot be parsed as a date, plus a selected row, should make UpdateRule
            // open the result applet with exactly one general error row.
            bulk.Set("EditBox1", "not a date");
            bulk.Select("grdAddressPopup", 2);
            bulk.Rule("UpdateRule");
            GridState general = VisualApplet.Current.ControlValues["generalErrors"] as GridState;
            if (!(VisualApplet.Current is AddressBulkUpdateResultApplet) || general == null || general.Rows.Count != 1)
            {
                failures.Add("bulk update: a value it cannot apply opens no result window");
            }
            // Under fr-FR the lookup's UpdateAddress rule is expected to throw
            // NotSupportedException; any other outcome is recorded.
            SysConfig.Culture = new CultureInfo("fr-FR");
            Open("AddressLookupApplet");
            VisualApplet lookup = VisualApplet.Current;
            lookup.Rule("PerformSearch");
            lookup.Select("gdSearch", 2);
            Exception error = Unwrap(Record(() => lookup.Rule("UpdateAddress")));
            if (!(error is NotSupportedException))
            {
                failures.Add("fr-FR bulk update: " + (error == null ? "no exception" : error.ToString()));
            }
            return failures;
        }

        /// <summary>
        /// Turns a throwing action into a returned exception so the caller can record it and keep
        /// checking other applets.
        /// </summary>
        private static Exception Record(Action action)
        {
            try
            {
                action();
                return null;
            }
            catch (Exception e)
            {
                return e;
            }
        }

        /// <summary>
        /// Peels off nested TargetInvocationException layers to reach the exception the invoked
        /// code threw; a wrapper with no inner exception is returned as it is.
        /// </summary>
        private static Exception Unwrap(Exception e)
        {
            while (e is TargetInvocationException && e.InnerException != null)
            {
                e = e.InnerException;
            }
            return e;
        }

        /// <summary>
        /// Opens an applet by its name under Welririx.Property; an unsuccessful result is recorded
        /// but the view is still returned if one exists, while an exception or a missing view
        /// yields null, which Fields and Need record as "not built".
        /// </summary>
        private Control Open(string applet, params object[] args)
        {
            Exception error = Record(() =>
            {
                Result result = VisualApplet.Open("Welririx.Property." + applet, args);
                if (!result.IsSuccess)
                {
                    failures.Add(applet + ": " + result);
                }
            });
            if (error != null || VisualApplet.Current.View == null)
            {
                failures.Add(applet + ": no page " + Unwrap(error));
                return null;
            }
            return VisualApplet.Current.View;
        }

        /// <summary>
        /// Depth-first, pre-order search that checks the root itself first and returns the first
        /// match, or null when no control in the tree matches.
        /// </summary>
        private static Control Find(Control root, Func<Control, bool> match)
        {
            if (match(root))
            {
                return root;
            }
            return root.Controls.Cast<Control>().Select(c => Find(c, match)).FirstOrDefault(c => c != null);
        }

        /// <summary>
        /// Resolves the code-behind type from the assembly that holds Address, finds its instance
        /// in the tree, and reports every non-public instance field declared on that type itself,
        /// not inherited, that is still null after the page was built. The owner is returned so
        /// callers can search inside it.
        /// </summary>
        private Control Fields(Control root, string codeBehind)
        {
            Type type = typeof(Address).Assembly.GetType("Welririx.Property." + codeBehind);
            Control owner = root == null ? null : Find(root, type.IsInstanceOfType);
            if (owner == null)
            {
                failures.Add(codeBehind + ": not built");
                return null;
            }
            foreach (FieldInfo field in type.GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
            {
                if (field.GetValue(owner) == null)
                {
                    failures.Add(codeBehind + "." + field.Name + " is null");
                }
            }
            return owner;
        }

        /// <summary>
        /// Takes the first UserControl in the tree, requires its runtime class name, lowercased, to
        /// end with the given markup name, then reports each listed control ID it does not contain.
        /// </summary>
        private void Need(Control page, string markup, params string[] ids)
        {
            Control form = page == null ? null : Find(page, c => c is UserControl);
            if (form == null || !form.GetType().Name.ToLowerInvariant().EndsWith(markup))
            {
                failures.Add(markup + ": not built, got " + (form == null ? "none" : form.GetType().Name));
                return;
            }
            failures.AddRange(ids.Where(id => Find(form, c => c.ID == id) == null).Select(id => markup + ": no " + id));
        }
    }
}
