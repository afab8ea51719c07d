/*
 * Flat copy of a Pakalpojumi row's scalar fields, leaving out its KlientaInformacijas collection.
 */
namespace orthodox.Dto;

public partial class PakalpojumiDto
{
    public int id { get; set; }

    public string? DonationType { get; set; }

    public string? Username { get; set; }
}
