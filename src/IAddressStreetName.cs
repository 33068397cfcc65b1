/*
 * Per-country views of the street-name component. The AU, CA and GB interfaces put the key in a
 * base interface and add IComponent to it, while NZ and US declare the key directly on an
 * IComponent interface; each exposes only the key.
 */
using Welririx.Core;

namespace Welririx.Property
{
  /// <summary>
  /// The street-name component as each culture's screens see it.
  /// </summary>
  public interface IAUAddressStreetNameBase
  {
    int AddressStreetNameKey { get; set; }
  }

  public interface IAUAddressStreetName : IAUAddressStreetNameBase, IComponent
  {
  }

  public interface ICAAddressStreetNameBase
  {
    int AddressStreetNameKey { get; set; }
  }

  public interface ICAAddressStreetName : ICAAddressStreetNameBase, IComponent
  {
  }

  public interface IGBAddressStreetNameBase
  {
    int AddressStreetNameKey { get; set; }
  }

  public interface IGBAddressStreetName : IGBAddressStreetNameBase, IComponent
  {
  }

  public interface INZAddressStreetName : IComponent
  {
    int AddressStreetNameKey { get; set; }
  }

  public interface IUSAddressStreetName : IComponent
  {
    int AddressStreetNameKey { get; set; }
  }
}
