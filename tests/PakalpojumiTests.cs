/*
 * Tests the /api/Pakalpojumi service endpoints and the seed data. It covers nine seeded services
 * in a fixed order, six seeded users whose stored passwords verify as hashes, a create, update and
 * delete cycle, 404 for an unknown id, and the /api/PaymentInfo text.
 */
using System.Net;
using System.Net.Http.Json;
using Microsoft.AspNetCore.Identity;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using orthodox.Dto;
using orthodox.MaDbContext;
using orthodox.Model;

namespace orthodox.Tests;

public class PakalpojumiTests(OrthodoxFactory factory) : EndpointTests(factory)
{
    [Fact]
    public async Task ListsTheNineSeededServices()
    {
        // Each test class gets its own factory and so its own database file. The cycle test below
        // deletes the service it adds, so the count of 9 does not depend on test order.
        var services = await _client.GetFromJsonAsync<List<PakalpojumiDto>>("/api/Pakalpojumi");

        Assert.Equal(9, services!.Count);
        Assert.Equal("Alivas nauda", services[0].DonationType);
        Assert.Equal("Draudims", services[8].DonationType);
    }

    [Fact]
    public async Task SeedsTheAdminAccountsWithHashedPasswords()
    {
        // Reads users straight from the context in a scope of the factory's services, not over
        // HTTP.
        using var scope = _factory.Services.CreateScope();
        var users = await scope.ServiceProvider.GetRequiredService<OrthodoxContext>().users.ToListAsync();

        Assert.Equal(6, users.Count);
        // Each stored password must verify against "password" followed by that user's Id, for
        // example Id 3 against "password3". A stored value that is not such a hash would not give
        // Success.
        Assert.All(users, user => Assert.Equal(PasswordVerificationResult.Success,
            new PasswordHasher<User>().VerifyHashedPassword(user, user.Password!, $"password{user.Id}")));
    }

    [Fact]
    public async Task AddsLooksUpChangesAndRemovesAService()
    {
        var created = await (await _client.PostAsJsonAsync("/api/Pakalpojumi", new PakalpojumiDto { DonationType = "Svece" }))
            .Content.ReadFromJsonAsync<PakalpojumiDto>();
        var url = $"/api/Pakalpojumi/{created!.id}";
        Assert.Equal("Svece", (await _client.GetFromJsonAsync<PakalpojumiDto>(url))!.DonationType);

        var put = await _client.PutAsJsonAsync(url, new PakalpojumiDto { id = created.id, DonationType = "Lielā svece" });
        Assert.Equal(HttpStatusCode.NoContent, put.StatusCode);
        Assert.Equal("Lielā svece", (await _client.GetFromJsonAsync<PakalpojumiDto>(url))!.DonationType);

        Assert.Equal(HttpStatusCode.NoContent, (await _client.DeleteAsync(url)).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync(url)).StatusCode);
    }

    [Fact]
    public async Task LookUpAndDeleteOfAnUnknownIdAnswerNotFound()
    {
        // 999 is taken to be neither a seeded id nor one created by these tests.
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync("/api/Pakalpojumi/999")).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await _client.DeleteAsync("/api/Pakalpojumi/999")).StatusCode);
    }

    [Fact]
    public async Task GivesThePaymentText()
    {
        // Only checks that "30 EUR" appears somewhere in the returned text.
        var text = await _client.GetStringAsync("/api/PaymentInfo");

        Assert.Contains("30 EUR", text);
    }
}
