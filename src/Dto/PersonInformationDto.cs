/*
 * Mirrors PersonInformation's scalar fields, leaving out its KlientaInformacijas collection.
 */
namespace orthodox.Dto;

public partial class PersonInformationDto
{
    public int id { get; set; }

    public string Name { get; set; } = null!;

    public string Phone { get; set; } = null!;

    public string Email { get; set; } = null!;

    public string? pastavigaDzivesvietaVirkne { get; set; }

    public string? PersonasKods { get; set; }

    public string? deklaretaDzīvesVieta { get; set; }

    /// <summary>
    /// Named differently from the entity's KlientaPars_un_Datums, so a copy that matches by name
    /// skips this field.
    /// </summary>
    public string? KlientaParakstsUnDatums { get; set; }
}
