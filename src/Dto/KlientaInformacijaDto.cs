/*
 * Holds the scalar fields of a KlientaInformacija row, foreign-key ids included, with no
 * navigation properties to other entities.
 */
namespace orthodox.Dto;

public partial class KlientaInformacijaDto
{
    public int id { get; set; }

    public int? IdTransactionDate { get; set; }

    public int? IdDt { get; set; }

    public int? IdPerson { get; set; }

    public string? Payment { get; set; }

    public string? vards { get; set; }

    public string? uzvards { get; set; }

    public string? telNr { get; set; }

    public string? vardsSvetaine { get; set; }
}
