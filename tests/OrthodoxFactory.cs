using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc.Testing;

namespace orthodox.Tests;

/// <summary>
/// Starts the program as Program.cs joins it, on a SQLite file of this factory's own.
/// </summary>
public class OrthodoxFactory : WebApplicationFactory<Program>
{
    private readonly string _database = Path.Combine(Path.GetTempPath(), $"orthodox-{Guid.NewGuid():N}.db");

    protected override void ConfigureWebHost(IWebHostBuilder builder)
    {
        builder.UseSetting("ConnectionStrings:Orthodox", $"Data Source={_database}");
    }

    protected override void Dispose(bool disposing)
    {
        base.Dispose(disposing);
        File.Delete(_database);
    }
}

/// <summary>
/// A test class of this kind calls the program over HTTP through one factory that its tests share.
/// </summary>
public abstract class EndpointTests : IClassFixture<OrthodoxFactory>
{
    protected readonly HttpClient _client;

    protected readonly OrthodoxFactory _factory;

    protected EndpointTests(OrthodoxFactory factory)
    {
        _factory = factory;
        _client = factory.CreateClient();
    }
}
