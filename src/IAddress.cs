using System;
using System.Collections;
using System.Collections.Generic;
using Welririx.Core;
using Welririx.Core.BusinessDomain;
using Welririx.Core.Data;

namespace Welririx.Property
{
  /// <summary>
  /// An address of the property module.
  /// </summary>
  public interface IAddress : IComponent
  {
    int AddressKey { get; set; }
    DateTime ExpireDate { get; set; }
    Welririx.Resources.IContactIdentity ManagementGroup { get; set; }

    /// <summary>
    /// True when a parcel link refers to the address.
    /// </summary>
    Result IsUsed(out bool isUsed);

    /// <summary>
    /// Merges the duplicates into this address: moves their parcel links here, with combineInfo
    /// fills this address's empty fields from them, with expireUnused expires those left unused.
    /// </summary>
    Result MergeDuplicates(IEnumerable<IAddress> duplicates, bool expireUnused, bool combineInfo,
                           ref int expiredCount, ref int mergedCount, ref IList<BulkUpdateError> errors);

    /// <summary>
    /// Moves the duplicates' parcel links to this address, then deletes the duplicates.
    /// </summary>
    Result JoinAddresses(IEnumerable<IAddress> duplicates);

    Result GetSearchParams(string module, string component, object fields, DBOperativeCollection parameters,
                           object order, bool startsWith, bool matchCase);
  }

  /// <summary>
  /// An address of a kind; only addresses of one type may be joined.
  /// </summary>
  public interface ITypedAddress
  {
    string Type { get; }
  }

  public interface IAddressCollection : IEnumerable
  {
    void Add(IAddress address);
  }

  public interface IAddressParcelLinkCollection : IEnumerable
  {
  }
}
