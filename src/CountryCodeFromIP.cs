using Veltevik.LogViewer.Common.Sql;

namespace Veltevik.Sql.IPAddress
{
  /// <summary>
  /// User-defined SQL function that returns the country code for an IP
  /// address.
  /// </summary>
  /// <remarks>
  /// To call this function in SQL, use
  /// <code>SELECT COUNTRYCODEFROMIP(RemoteHostIP) FROM LOG;</code>
  /// </remarks>
  public class CountryCodeFromIP : IPLookupBase
  {
    public override string CountryUnknown => "ZZ";
    /// <summary>
    /// A two-level path ending at the two-letter code. A missing key at either level gives "ZZ"
    /// instead.
    /// </summary>
    public override string[] LookupPath => new[] { "country", "iso_code" };
    public override string Name => "COUNTRYCODEFROMIP";
  }
}
