using Veltevik.LogViewer.Common.Sql;

namespace Veltevik.Sql.IPAddress
{
  /// <summary>
  /// User-defined SQL function that returns the country name for an IP
  /// address.
  /// </summary>
  /// <remarks>
  /// To call this function in SQL, use
  /// <code>SELECT COUNTRYFROMIP(RemoteHostIP) FROM LOG;</code>
  /// </remarks>
  public class CountryFromIP : IPLookupBase
  {
    public override string CountryUnknown => "Unknown";
    /// <summary>
    /// Walks country, then names, then en in the database record. If the value at the last key is
    /// not a string, the result is "Unknown".
    /// </summary>
    public override string[] LookupPath => new[] {"country", "names", "en"};
    public override string Name => "COUNTRYFROMIP";
  }
}
