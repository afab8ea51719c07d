/*
 * Person entity mapped to PERSON_INFORMATION and referenced by KlientaInformacija.IdPerson.
 */
using System.Collections.Generic;

namespace orthodox.Model;

public partial class PersonInformation
{
    public int Id { get; set; }

    /// <summary>
    /// Name, Phone and Email are non-nullable, so EF Core makes their columns required. null! only
    /// quiets the compiler until a value is set.
    /// </summary>
    public string Name { get; set; } = null!;

    public string Phone { get; set; } = null!;

    public string Email { get; set; } = null!;

    public string? pastavigaDzivesvietaVirkne { get; set; }

    public string? PersonasKods { get; set; }

    public string? deklaretaDzīvesVieta { get; set; }

    public string? KlientaPars_un_Datums { get; set; }

    public virtual ICollection<KlientaInformacija> KlientaInformacijas { get; } = new List<KlientaInformacija>();
}
