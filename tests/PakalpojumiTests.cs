using System.Net.Http.Json;
using orthodox.Dto;

namespace orthodox.Tests;

public class PakalpojumiTests : IClassFixture<OrthodoxFactory>
{
    private readonly HttpClient _client;

    public PakalpojumiTests(OrthodoxFactory factory)
    {
        _client = factory.CreateClient();
    }

    [Fact]
    public async Task ListsTheNineSeededServices()
    {
        var services = await _client.GetFromJsonAsync<List<PakalpojumiDto>>("/api/Pakalpojumi");

        Assert.Equal(9, services!.Count);
        Assert.Equal("Alivas nauda", services[0].DonationType);
        Assert.Equal("Draudims", services[8].DonationType);
    }
}
