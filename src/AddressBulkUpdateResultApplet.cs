using Welririx.Core;
using Welririx.Core.BusinessDomain;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
    /// <summary>
    /// AddressBulkUpdateResult WebApplet.
    /// </summary>
    public class AddressBulkUpdateResultApplet : BulkUpdateResultApplet
    {
        /// <summary>
        /// Id of Grid so we can append.
        /// </summary>
        override protected string ErrorGridId { get { return "specificErrors"; } }

        /// <summary>
        /// Height in Pixels (default is 400).
        /// </summary>
        override protected int Height { get { return 600; } }

        /// <summary>
        /// Title in window.
        /// </summary>
        override protected string Title { get { return "Errors"; } }

        /// <summary>
        /// User control (page) to show.
        /// </summary>
        override protected string ViewPage { get { return base.PagePath + "/AddressBulkUpdateResult.aspx"; } }

        /// <summary>
        /// Width in pixels (default is 400).
        /// </summary>
        override protected int Width { get { return 800; } }

        /// <summary>
        /// Return true to split General Errors
        /// </summary>
        override protected bool SplitGeneralErrors { get { return true; } }

        /// <summary>
        /// Set Name of grid for General Errors
        /// </summary>
        override protected string GeneralErrorGridID { get { return "generalErrors"; } }
    }
}
