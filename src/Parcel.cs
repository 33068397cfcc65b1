/*
 * A parcel identified by its ParcelID, the link component that ties one address to one parcel and
 * is identified by that pair, and a collection whose items are links. Address uses these links to
 * tell whether an address is in use and to move parcels between addresses.
 */
using System;
using Welririx.Core.Business;

namespace Welririx.Property
{
  /// <summary>
  /// A parcel of land, known by its ParcelID.
  /// </summary>
  public class Parcel : Component
  {
    public int ParcelKey { get; set; }
    public string ParcelID { get; set; }

    protected override string KeyProperty
    {
      get { return "ParcelKey"; }
    }

    protected override string[] IdentityProperties
    {
      get { return new[] { "ParcelID" }; }
    }
  }

  /// <summary>
  /// Links one address to one parcel.
  /// </summary>
  public class AddressParcelLink : Component
  {
    public int AddressParcelLinkKey { get; set; }
    public IAddress Address { get; set; }
    public Parcel Parcel { get; set; }

    protected override string KeyProperty
    {
      get { return "AddressParcelLinkKey"; }
    }

    protected override string[] IdentityProperties
    {
      get { return new[] { "Address", "Parcel" }; }
    }
  }

  public class AddressParcelLinkCollection : ComponentCollection, IAddressParcelLinkCollection
  {
    protected override Type ItemType
    {
      get { return typeof(AddressParcelLink); }
    }
  }
}
