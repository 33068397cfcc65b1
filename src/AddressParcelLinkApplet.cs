/*
 * Configures a generic two-grid link applet that links addresses on the left to parcels on the
 * right. It stores the links as IAddressParcelLinkCollection. Each side is described by a LinkInfo
 * giving its popup applet, popup arguments, bound text and comparer. The base class uses the
 * comparers to match and sort grid items. Left-grid additions skip a -1 key, and the right-side
 * key is read from a popup's grid selection.
 */
using System;
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Property;
using Welririx.UI.Web.Controls;

namespace Welririx.Property
{
    public class AddressParcelLinkApplet : LinkApplet
    {
        protected override string HeaderTitle
        {
            get
            {
                return LoadLocalString("HeaderTitle");
            }
        }

        protected override LinkInfo LeftSide
        {
            get
            {
                // Left rows show each address's StringRepresentation. The address popup is opened
                // with a single fixed string argument.
                return new LinkInfo
                {
                    Title = LoadLocalString("LeftSideTitle"),
                    GridTextBind = "StringRepresentation",
                    LinkBind = "Address",
                    PopupAppletMoniker = "Welririx.Property.AddressPopupApplet",
                    PopupArguments = new object[]{"JUNK_TEXT_APPLET_DOESNT_CARE_BUT_NEEDS_IT"},
                    GridHeader = LoadLocalString("LeftSideHeader"),
                    Comparer = new AddressLinkComparer()
                };
            }
        }

        protected override Type LinkComponentTypeCollection
        {
            get { return typeof (IAddressParcelLinkCollection); }
        }

        protected override LinkInfo RightSide
        {
            get
            {
                // Right rows show ParcelID, and the parcel search popup receives the four listed
                // arguments.
                return new LinkInfo
                           {
                               Title = LoadLocalString("RightSideTitle"),
                               GridTextBind = "ParcelID",
                               LinkBind = "Parcel",
                               PopupAppletMoniker = "Welririx.Property.ParcelPopupSearchApplet",
                               PopupArguments = new object[]{true, true, "Welririx.Property.Parcel", "Parcel.ParcelID"},
                               GridHeader = LoadLocalString("RightSideHeader"),
                               Comparer = new ParcelLinkComparer()
                           };
            }
        }

        protected override string Title
        {
            get
            {
                return LoadLocalString("Title");
            }
        }

        /// <summary>
        /// The base class uses these fixed access codes to decide whether deleting or adding links
        /// is allowed.
        /// </summary>
        protected override int DeleteLinkAccess
        {
            get
            {
                return 2182;
            }
        }

        protected override int AddLinkAccess
        {
            get
            {
                return 2181;
            }
        }

        /// <summary>
        /// A null or empty target, or a first value of -1, returns success without adding anything.
        /// Only other int keys reach the base class, and a non-int first value fails the cast.
        /// </summary>
        public override Result AddItemToLeftGrid(params object[] target)
        {
          if (target != null && target.Length > 0)
          {
            if (((int)target[0]) == -1)
              return Result.Success;
            return base.AddItemToLeftGrid(target);
          }
          return Result.Success;
        }

        /// <summary>
        /// Only the first argument is read. If it is a GridState, its SelectedKey is returned;
        /// otherwise the result is null.
        /// </summary>
        protected override object GetRightSidePrimaryKey(params object[] target)
        {
            object primaryKey = null;
            if (target != null)
            {
                GridState gState = target[0] as GridState;
                if (gState != null)
                {
                    primaryKey = gState.SelectedKey;
                }
            }
            return primaryKey;
        }

        protected override string ResultTitle
        {
            get { return LoadLocalString("ResultTitle"); }
        }

        protected override string ViewPage
        {
          get { return PagePath + "/AddressLink.aspx"; }
        }

        protected class AddressLinkComparer : ILinkComparer
        {
            #region IEqualityComparer<IComponent> Members

            /// <summary>
            /// Equality is decided by the components' own Equals once both are known to be
            /// non-null. Two nulls, or the same instance, are equal.
            /// </summary>
            public bool Equals(IComponent a, IComponent b)
            {
                if (Object.ReferenceEquals(a, b) || a == null && b == null)
                {
                    return true;
                }
                else if (a == null)
                {
                    return false;
                }
                else if (b == null)
                {
                    return false;
                }
                else
                {
                    return a.Equals(b);
                }
            }

            public int GetHashCode(IComponent obj)
            {
                return obj.GetHashCode();
            }

            #endregion
            #region IComparer<IComponent> Members

            /// <summary>
            /// Nulls sort before any address. Non-null addresses are ordered by their StreetName
            /// property using the string's default CompareTo.
            /// </summary>
            public int Compare(IComponent a, IComponent b)
            {
                if (a == b || a == null && b == null)
                {
                    return 0;
                }
                else if (a == null)
                {
                    return -1;
                }
                else if (b == null)
                {
                    return 1;
                }
                else
                {
                    IAddress addra = a as IAddress;
                    IAddress addrb = b as IAddress;

                    return addra.GetProperty<string>("StreetName").CompareTo(addrb.GetProperty<string>("StreetName"));
                }
            }
            #endregion
        }

        /// <summary>
        /// Two parcels are equal when their ParcelIDs are. Sorting is by ParcelID.
        /// </summary>
        private class ParcelLinkComparer : ILinkComparer
        {
            #region IEqualityComparer<IComponent> Members

            /// <summary>
            /// Equality is defined through Compare, so two parcels are equal exactly when their
            /// ParcelIDs match ordinally, and two nulls are equal.
            /// </summary>
            public bool Equals(IComponent a, IComponent b)
            {
                return Compare(a, b) == 0;
            }

            public int GetHashCode(IComponent obj)
            {
                // A missing ParcelID hashes as the empty string, so parcels that Equals treats as
                // equal produce the same hash code.
                return (obj.GetProperty<string>("ParcelID") ?? "").GetHashCode();
            }

            #endregion
            #region IComparer<IComponent> Members

            public int Compare(IComponent a, IComponent b)
            {
                // A null parcel sorts first.
                return String.Compare(a == null ? null : a.GetProperty<string>("ParcelID"),
                                      b == null ? null : b.GetProperty<string>("ParcelID"), StringComparison.Ordinal);
            }
            #endregion
        }
    }
}
