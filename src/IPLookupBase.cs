/*
 * Maps an IP address string to one value from a MaxMind database, following a key path that the
 * subclass supplies. Execute loads the reader on first use through Initialize, parses the
 * argument, then walks the nested record. Failures fall back to CountryUnknown. The reader is
 * static, so every instance shares whichever database loaded first.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using Veltevik.LogViewer.Common.Sql;
using MaxMind.Db;

namespace Veltevik.Sql.IPAddress
{
  public abstract class IPLookupBase : ISqlFunction
  {
    public abstract string CountryUnknown { get; }
    public abstract string[] LookupPath { get; }
    public abstract string Name { get; }

    public Type[] ParameterTypes => new [] { typeof(string) };
    public Type ReturnType => typeof(string);

    private static Reader _reader;
    /// <summary>
    /// Set after the first attempt whether it succeeded, failed or threw, so a missing database is
    /// not searched for again by this instance.
    /// </summary>
    private bool _initialized;

    public bool CacheResult => true;

    public object Execute(object[] parameters)
    {
      if (_reader is null)
      {
        if (!Initialize() || _reader is null) return CountryUnknown;
      }

      var address = GetAddress((string)parameters[0]);
      if (address is null) return CountryUnknown;

      // Each path key steps one level down. For country then iso_code, the country map is entered
      // and its iso_code string is returned. A missing key or a non-string leaf gives
      // CountryUnknown.
      Dictionary<string, object> ipData = _reader.Find<Dictionary<string, object>>(address);
      foreach (var key in LookupPath)
      {
        if (ipData is null || !ipData.TryGetValue(key, out var result)) break;
        ipData = result as Dictionary<string, object>;
        if (ipData is null) return result as string ?? CountryUnknown;
      }

      return CountryUnknown;
    }

    private bool Initialize()
    {
      if (_initialized) return true;
      try
      {
        var thisAssemblyDirectory = Path.GetDirectoryName(typeof(CountryFromIP).Assembly.Location);
        if (thisAssemblyDirectory is null) return false;

        var probablePath = Path.Combine(thisAssemblyDirectory, "Data");
        if (!Directory.Exists(probablePath)) return false;

        var directoryInfo = new DirectoryInfo(probablePath);
        // When several databases exist, the file with the newest last write time wins.
        var file = directoryInfo
                   .GetFiles("*.mmdb")
                   .OrderByDescending(f => f.LastWriteTime)
                   .FirstOrDefault();
        if (file is null) return false;

        _reader = new Reader(file.FullName);
        return true;
      }
      catch (Exception e)
      {
        Console.WriteLine(e);
        throw;
      }
      finally
      {
        // No point trying to initialize this function object if there isn't a
        // database file.
        _initialized = true;
      }
    }

    private System.Net.IPAddress GetAddress(string ip)
    {
      try
      {
        // Any parse failure yields null rather than an exception.
        return System.Net.IPAddress.Parse(ip);
      }
      catch (Exception)
      {
        // ignored
      }
      return null;
    }
  }
}
