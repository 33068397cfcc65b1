/*
 * An address component that names a place by its type, street and place fields, compares and
 * hashes on those fields rather than on its key, and manages its parcel links. Its links are found
 * by loading every AddressParcelLink and keeping those whose address key matches. IsUsed, Delete
 * and the private TakeLinks all go through that lookup. MergeDuplicates and JoinAddresses both
 * move each duplicate's links here with TakeLinks. Merging then expires the duplicates left unused
 * and updates this address, while joining deletes the duplicates inside one transaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.BusinessDomain;
using Welririx.Resources;

namespace Welririx.Property
{
  /// <summary>
  /// An address. Two addresses are the same place when their identifying fields match, whatever
  /// their keys; an address a parcel link refers to is in use and cannot be deleted.
  /// </summary>
  public class Address : Component, IAddress, ITypedAddress
  {
    /// <summary>
    /// Code of the failure to delete an address that is still in use.
    /// </summary>
    public const int ConstraintViolation = 6012;

    public int AddressKey { get; set; }
    public string Type { get; set; }
    public string StreetNumber { get; set; }
    public string StreetNumberHigh { get; set; }
    public string PreDirection { get; set; }
    public string StreetName { get; set; }
    public string Suffix { get; set; }
    public string PostDirection { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string Zip { get; set; }
    public DateTime ExpireDate { get; set; }
    public IContactIdentity ManagementGroup { get; set; }

    public string StringRepresentation
    {
      get
      {
        // Empty parts are skipped, so StreetNumber 12, StreetName Main, Suffix St, City
        // Springfield and State IL give "12 Main St, Springfield IL"; Type and StreetNumberHigh
        // are never shown.
        string street = string.Join(" ", new[] { StreetNumber, PreDirection, StreetName, Suffix, PostDirection }
                                          .Where(s => !string.IsNullOrEmpty(s)));
        string place = string.Join(" ", new[] { City, State, Zip }.Where(s => !string.IsNullOrEmpty(s)));
        return place.Length == 0 ? street : street + ", " + place;
      }
    }

    protected override string KeyProperty
    {
      get { return "AddressKey"; }
    }

    protected override string[] IdentityProperties
    {
      get
      {
        return new[] { "Type", "StreetNumber", "StreetNumberHigh", "PreDirection", "StreetName", "Suffix", "PostDirection",
                       "City", "State", "Zip" };
      }
    }

    public override string ToString()
    {
      return StringRepresentation;
    }

    /// <summary>
    /// Compares the identifying fields, ignoring case; the key does not count.
    /// </summary>
    public override bool Equals(object obj)
    {
      Address other = obj as Address;
      // A null field and an empty one count as equal and case is ignored, so "main st" with a null
      // Zip equals "Main St" with Zip "".
      return other != null
             && IdentityProperties.All(name => string.Equals(GetProperty<string>(name) ?? "", other.GetProperty<string>(name) ?? "",
                                                             StringComparison.OrdinalIgnoreCase));
    }

    public override int GetHashCode()
    {
      // Only the upper-cased street name is hashed, with null treated as "", so addresses that
      // Equals matches share a hash.
      return (StreetName ?? "").ToUpperInvariant().GetHashCode();
    }

    private List<AddressParcelLink> Links
    {
      get
      {
        // Loads every link and filters in memory; each read reloads, so the list reflects the
        // store at that moment.
        return LoadAll(typeof(AddressParcelLink)).Cast<AddressParcelLink>()
          .Where(link => link.Address != null && link.Address.AddressKey == AddressKey).ToList();
      }
    }

    public Result IsUsed(out bool isUsed)
    {
      isUsed = Links.Count > 0;
      return Result.Success;
    }

    public override Result Delete()
    {
      bool isUsed;
      Result result = IsUsed(out isUsed);
      // A linked address gets an error with ConstraintViolation, and base.Delete is not called.
      if (isUsed)
        return new Result(this, ConstraintViolation, ResultSeverity.Error, "Address " + this + " is linked to a parcel.");
      return result + base.Delete();
    }

    /// <summary>
    /// Moves the parcel links of another address to this one; a parcel this address is linked to
    /// already loses the other's link instead.
    /// </summary>
    private Result TakeLinks(IAddress other)
    {
      Result result = Result.Success;
      List<AddressParcelLink> mine = Links;
      // The other address must be an Address, or this cast throws.
      foreach (AddressParcelLink link in ((Address)other).Links)
      {
        // A link to a parcel already linked here (same ParcelKey) is deleted rather than
        // duplicated; a link with no parcel is always moved.
        if (mine.Any(m => m.Parcel != null && link.Parcel != null && m.Parcel.ParcelKey == link.Parcel.ParcelKey))
        {
          result += link.Delete();
        }
        else
        {
          link.Address = this;
          result += link.Update();
        }
      }
      return result;
    }

    public Result MergeDuplicates(IEnumerable<IAddress> duplicates, bool expireUnused, bool combineInfo,
                                  ref int expiredCount, ref int mergedCount, ref IList<BulkUpdateError> errors)
    {
      Result result = Result.Success;
      foreach (IAddress duplicate in duplicates)
      {
        if (combineInfo)
        {
          // Only fields empty here are filled, and duplicates are taken in order, so for each
          // field the first duplicate holding a value wins.
          foreach (string name in IdentityProperties.Where(n => string.IsNullOrEmpty(GetProperty<string>(n))))
            GetType().GetProperty(name).SetValue(this, duplicate.GetProperty<string>(name), null);
        }

        // mergedCount counts duplicates, not links, and only those whose links all moved or were
        // deleted without failure.
        Result moved = TakeLinks(duplicate);
        if (moved.IsSuccess)
          mergedCount++;
        else
          errors.Add(new BulkUpdateError(moved, duplicate));
        result += moved;

        bool isUsed;
        // Checked after the move, so a duplicate whose links all came here counts as unused and,
        // with expireUnused, is expired.
        result += duplicate.IsUsed(out isUsed);
        if (expireUnused && !isUsed)
        {
          duplicate.ExpireDate = DateTime.Now;
          Result expired = duplicate.Update();
          if (expired.IsSuccess)
            expiredCount++;
          else
            errors.Add(new BulkUpdateError(expired, duplicate));
          result += expired;
        }
      }

      // This address is saved once, after all duplicates, which stores any fields filled in above.
      Result updated = Update();
      if (!updated.IsSuccess)
        errors.Add(new BulkUpdateError(updated, this));
      return result + updated;
    }

    public Result JoinAddresses(IEnumerable<IAddress> duplicates)
    {
      // The moves and deletes share one transaction, so any failure rolls all of them back.
      Result result = BeginTransaction();
      foreach (IAddress duplicate in duplicates)
      {
        result += TakeLinks(duplicate);
        result += duplicate.Delete();
      }
      return result + (result.IsSuccess ? CommitTransaction() : RollBackTransaction());
    }
  }

  public class AddressCollection : ComponentCollection, IAddressCollection
  {
    protected override Type ItemType
    {
      get { return typeof(Address); }
    }

    public void Add(IAddress address)
    {
      items.Add(address);
    }
  }
}
