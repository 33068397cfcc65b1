using Welririx.Core.Business;

namespace Welririx.Property
{
  /// <summary>
  /// A street name with its place and its odd and even house-number ranges. One record serves the
  /// US, AU and GB screens; a street is identified by its name fields, not by its ranges.
  /// </summary>
  public class AddressStreetName : Component, IAUAddressStreetName, IGBAddressStreetName, IUSAddressStreetName
  {
    public int AddressStreetNameKey { get; set; }
    public string PreDirection { get; set; }
    public string StreetName { get; set; }
    public string Suffix { get; set; }
    public string PostDirection { get; set; }
    public string City { get; set; }
    public string State { get; set; }
    public string Zip { get; set; }
    public string Province { get; set; }
    public string PostalCode { get; set; }
    public string Locality { get; set; }
    public string Locality2 { get; set; }
    public string Town { get; set; }
    public string County { get; set; }
    public string BlockStreetName { get; set; }
    public string IsectStreetName { get; set; }
    public int OddStreetNumberLow { get; set; }
    public int OddStreetNumberHigh { get; set; }
    public int EvenStreetNumberLow { get; set; }
    public int EvenStreetNumberHigh { get; set; }

    protected override string KeyProperty
    {
      get { return "AddressStreetNameKey"; }
    }

    protected override string[] IdentityProperties
    {
      get
      {
        return new[] { "PreDirection", "StreetName", "Suffix", "PostDirection", "City", "State", "Zip", "Province",
                       "PostalCode", "Locality", "Locality2", "Town", "County" };
      }
    }
  }

  public class USAddressStreetName : AddressStreetName
  {
  }

  public class CAAddressStreetName : AddressStreetName, ICAAddressStreetName
  {
  }

  public class NZAddressStreetName : AddressStreetName, INZAddressStreetName
  {
  }
}
