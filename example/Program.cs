// Stands in for the log viewer that loads the add-on: it finds the add-on's SQL functions as the
// log viewer would, registers them with SQLite and runs a query on a table LOG of the addresses
// given.
using System;
using System.Linq;
using Microsoft.Data.Sqlite;
using Veltevik.LogViewer.Common.Sql;

namespace Veltevik.Sql.IPAddress.Example
{
  public static class Program
  {
    /// <summary>
    /// Usage: QUERY ADDRESS... Prints each row of the query's result, tab-separated.
    /// </summary>
    public static void Main(string[] args)
    {
      using var connection = new SqliteConnection("Data Source=:memory:");
      connection.Open();
      var functions = typeof(LookupAvailable).Assembly.GetTypes()
                      .Where(t => typeof(ISqlFunction).IsAssignableFrom(t) && !t.IsAbstract)
                      .Select(t => (ISqlFunction)Activator.CreateInstance(t));
      foreach (var function in functions)
      {
        connection.CreateFunction(function.Name, (string ip) => (string)function.Execute(new object[] { ip }),
                                  function.CacheResult);
      }

      using var command = connection.CreateCommand();
      command.CommandText = "CREATE TABLE LOG (RemoteHostIP TEXT)";
      command.ExecuteNonQuery();
      command.CommandText = "INSERT INTO LOG (RemoteHostIP) VALUES ($ip)";
      var ip = command.Parameters.Add("$ip", SqliteType.Text);
      foreach (var address in args.Skip(1))
      {
        ip.Value = address;
        command.ExecuteNonQuery();
      }

      command.Parameters.Clear();
      command.CommandText = args[0];
      using var reader = command.ExecuteReader();
      while (reader.Read())
      {
        Console.WriteLine(string.Join("\t", Enumerable.Range(0, reader.FieldCount).Select(reader.GetValue)));
      }
    }
  }
}
