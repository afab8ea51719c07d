/*
 * Exercises the /api/Data endpoints over HTTP. One test creates an entry linked to a client, a
 * service and a person, then lists it, looks it up, changes it and deletes it. The other checks
 * that seeded entry 1 lists with its date and with null link parts.
 */
using System.Net;
using System.Net.Http.Json;
using orthodox.Dto;
using orthodox.Mapping;

namespace orthodox.Tests;

public class DataTests(OrthodoxFactory factory) : EndpointTests(factory)
{
    /// <summary>
    /// Requires 201 Created and reads the reply back as the same type, so the caller gets the id
    /// the server assigned. The ! treats an empty body as impossible.
    /// </summary>
    private async Task<T> Post<T>(string url, T body)
    {
        var response = await _client.PostAsJsonAsync(url, body);
        Assert.Equal(HttpStatusCode.Created, response.StatusCode);
        return (await response.Content.ReadFromJsonAsync<T>())!;
    }

    [Fact]
    public async Task AddsListsLooksUpChangesAndRemovesAnEntryWithItsLinks()
    {
        // The three linked records are posted first, because the entry refers to them by their new
        // ids.
        var client = await Post("/api/KlientaInformacijas", new KlientaInformacijaDto { vards = "Jānis", uzvards = "Bērziņš" });
        var service = await Post("/api/Pakalpojumi", new PakalpojumiDto { DonationType = "Svece" });
        var person = await Post("/api/PersonInformations", new PersonInformationDto { Name = "Anna Ozola", Phone = "29999999", Email = "anna@example.lv" });
        var entry = new DataDto
        {
            PaymentDate = new DateTime(2026, 12, 24),
            PaymentType = "WEB",
            klientaInformacijaDto = new KlientaInformacijaDto { id = client.id },
            pakalpojumiDto = new PakalpojumiDto { id = service.id },
            personInformationDto = person
        };
        var created = await Post("/api/Data", entry);
        var url = $"/api/Data/{created.id}";

        // Single on this id is used because the database also holds seeded rows and rows from
        // other tests in this class.
        var listed = (await _client.GetFromJsonAsync<List<DataDto>>("/api/Data"))!.Single(d => d.id == created.id);
        Assert.Equal("Bērziņš", listed.klientaInformacijaDto!.uzvards);
        var found = await _client.GetFromJsonAsync<DataDto>(url);
        Assert.Equal("Svece", found!.pakalpojumiDto!.DonationType);
        Assert.Equal("Anna Ozola", found.personInformationDto!.Name);
        Assert.Equal("Jānis", found.klientaInformacijaDto!.vards);

        // Only the two payment fields change on the looked-up DTO, which still carries its links.
        // The later checks therefore expect the service and client ids to survive the PUT.
        found.PaymentDate = new DateTime(2027, 1, 7);
        found.PaymentType = "Kase";
        Assert.Equal(HttpStatusCode.NoContent, (await _client.PutAsJsonAsync(url, found)).StatusCode);
        var changed = await _client.GetFromJsonAsync<DataDto>(url);
        Assert.Equal(new DateTime(2027, 1, 7), changed!.PaymentDate);
        Assert.Equal("Kase", changed.PaymentType);
        Assert.Equal(service.id, changed.pakalpojumiDto!.id);
        Assert.Equal(client.id, changed.klientaInformacijaDto!.id);

        Assert.Equal(HttpStatusCode.NoContent, (await _client.DeleteAsync(url)).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync(url)).StatusCode);
    }

    [Fact]
    public async Task ListsASeededEntryWithoutLinksWithNullParts()
    {
        // Depends on the seed holding an entry with id 1 that has a date and no links.
        var seeded = (await _client.GetFromJsonAsync<List<DataDto>>("/api/Data"))!.Single(d => d.id == 1);

        Assert.NotNull(seeded.PaymentDate);
        Assert.Null(seeded.klientaInformacijaDto);
        Assert.Null(seeded.pakalpojumiDto);
        Assert.Null(seeded.personInformationDto);
    }
}
