/*
 * Tests the /api/PersonInformations endpoints. It runs a create, list, lookup, update and delete
 * cycle for a person, and checks that a post without Email is refused with 400.
 */
using System.Net;
using System.Net.Http.Json;
using orthodox.Dto;

namespace orthodox.Tests;

public class PersonInformationsTests(OrthodoxFactory factory) : EndpointTests(factory)
{
    [Fact]
    public async Task AddsListsLooksUpChangesAndRemovesAPerson()
    {
        var posted = new PersonInformationDto { Name = "Anna Ozola", Phone = "29999999", Email = "anna@example.lv", PersonasKods = "010101-12345" };
        var created = await (await _client.PostAsJsonAsync("/api/PersonInformations", posted))
            .Content.ReadFromJsonAsync<PersonInformationDto>();
        var url = $"/api/PersonInformations/{created!.id}";
        Assert.Contains((await _client.GetFromJsonAsync<List<PersonInformationDto>>("/api/PersonInformations"))!, p => p.Name == "Anna Ozola");
        Assert.Equal("010101-12345", (await _client.GetFromJsonAsync<PersonInformationDto>(url))!.PersonasKods);

        // The update leaves out PersonasKods and adds deklaretaDzīvesVieta. Afterwards only the
        // name, that address field and the phone are checked.
        var changed = new PersonInformationDto { id = created.id, Name = "Anna Kalniņa", Phone = "21111111", Email = "anna@example.lv", deklaretaDzīvesVieta = "Rīga" };
        Assert.Equal(HttpStatusCode.NoContent, (await _client.PutAsJsonAsync(url, changed)).StatusCode);
        var found = await _client.GetFromJsonAsync<PersonInformationDto>(url);
        Assert.Equal("Anna Kalniņa", found!.Name);
        Assert.Equal("Rīga", found.deklaretaDzīvesVieta);
        Assert.Equal("21111111", found.Phone);

        Assert.Equal(HttpStatusCode.NoContent, (await _client.DeleteAsync(url)).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync(url)).StatusCode);
    }

    [Fact]
    public async Task PostWithoutEmailAnswersBadRequest()
    {
        // An anonymous object is posted so that the JSON has no Email property at all, and the
        // endpoint must answer 400.
        var post = await _client.PostAsJsonAsync("/api/PersonInformations", new { Name = "Anna Ozola", Phone = "29999999" });

        Assert.Equal(HttpStatusCode.BadRequest, post.StatusCode);
    }
}
