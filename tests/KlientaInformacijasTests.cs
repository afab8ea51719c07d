/*
 * Checks the /api/KlientaInformacijas endpoints. It covers the create, read, update and delete
 * cycle for client information, a PUT whose route id and body id differ, and the form post that
 * passes its Information text to the library and returns the result.
 */
using System.Net;
using System.Net.Http.Json;
using orthodox.Dto;

namespace orthodox.Tests;

public class KlientaInformacijasTests(OrthodoxFactory factory) : EndpointTests(factory)
{
    [Fact]
    public async Task AddsListsLooksUpChangesAndRemovesClientInformation()
    {
        var posted = new KlientaInformacijaDto { vards = "Jānis", uzvards = "Bērziņš", telNr = "20000000", vardsSvetaine = "Jānis" };
        // Unlike the Post helper in DataTests, this does not check the status code before reading
        // the body.
        var created = await (await _client.PostAsJsonAsync("/api/KlientaInformacijas", posted))
            .Content.ReadFromJsonAsync<KlientaInformacijaDto>();
        var url = $"/api/KlientaInformacijas/{created!.id}";
        Assert.Contains((await _client.GetFromJsonAsync<List<KlientaInformacijaDto>>("/api/KlientaInformacijas"))!, k => k.uzvards == "Bērziņš");
        Assert.Equal("20000000", (await _client.GetFromJsonAsync<KlientaInformacijaDto>(url))!.telNr);

        // The PUT body leaves out telNr, and the check below expects it to be null afterwards. So
        // an update replaces the whole record and does not merge with the stored one.
        var put = await _client.PutAsJsonAsync(url, new KlientaInformacijaDto { id = created.id, vards = "Pēteris", uzvards = "Bērziņš" });
        Assert.Equal(HttpStatusCode.NoContent, put.StatusCode);
        var changed = await _client.GetFromJsonAsync<KlientaInformacijaDto>(url);
        Assert.Equal("Pēteris", changed!.vards);
        Assert.Null(changed.telNr);

        Assert.Equal(HttpStatusCode.NoContent, (await _client.DeleteAsync(url)).StatusCode);
        Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync(url)).StatusCode);
    }

    [Fact]
    public async Task PutWhoseIdDiffersFromTheBodyAnswersBadRequest()
    {
        // Route id 1 against body id 2 must be refused with 400. The body carries no other fields,
        // so only the mismatch is tested.
        var put = await _client.PutAsJsonAsync("/api/KlientaInformacijas/1", new KlientaInformacijaDto { id = 2 });

        Assert.Equal(HttpStatusCode.BadRequest, put.StatusCode);
    }

    [Fact]
    public async Task FormPostHandsTheInformationToTheLibrary()
    {
        var form = new Dictionary<string, string>
        {
            ["DonationType"] = "Svece", ["Username"] = "anna", ["Name"] = "Anna Ozola",
            ["Email"] = "anna@example.lv", ["Phone"] = "29999999", ["Information"] = "Lūgšana par veselību"
        };
        // The form goes as a JSON object, not form-encoded. The reply is read as a string
        // dictionary whose "result" entry must contain the Information text.
        var ok = await _client.PostAsJsonAsync("/api/KlientaInformacijas/ExecuteInsertPakalpojumiInformation", form);
        Assert.Equal(HttpStatusCode.OK, ok.StatusCode);
        Assert.Contains("Lūgšana par veselību", (await ok.Content.ReadFromJsonAsync<Dictionary<string, string>>())!["result"]);

        // With Information removed and the other fields unchanged, the same post must answer 400.
        form.Remove("Information");
        var missing = await _client.PostAsJsonAsync("/api/KlientaInformacijas/ExecuteInsertPakalpojumiInformation", form);
        Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
    }
}
