using Xunit;

namespace Veltevik.Sql.IPAddress.Tests
{
  /// <summary>
  /// Runs both functions on the sample database in stubs/Data, copied into Data/ beside the
  /// add-on's dll.
  /// </summary>
  public class LookupTests
  {
    [Theory]
    [InlineData("192.0.2.10", "SE", "Sweden")]
    [InlineData("2001:db8::1", "NO", "Norway")]
    // Not in the database, and not an address.
    [InlineData("10.1.2.3", "ZZ", "Unknown")]
    [InlineData("not an address", "ZZ", "Unknown")]
    // A record without names.en, and one without iso_code.
    [InlineData("198.51.100.7", "DK", "Unknown")]
    [InlineData("203.0.113.7", "ZZ", "Finland")]
    public void LooksUpCodeAndName(string ip, string code, string name)
    {
      Assert.Equal(code, new CountryCodeFromIP().Execute(new object[] { ip }));
      Assert.Equal(name, new CountryFromIP().Execute(new object[] { ip }));
    }
  }
}
