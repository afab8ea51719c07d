using System.Collections.Generic;

namespace orthodox.Model;

public partial class PersonInformation
{
    /// <summary>
    /// Name, phone and e-mail are non-nullable, so each one must be set before saving.
    /// </summary>
    public int Id { get; set; }

    public string Name { get; set; } = null!;

    public string Phone { get; set; } = null!;

    public string Email { get; set; } = null!;

    /// <summary>
    /// The payment entries whose IdPerson points to this person.
    /// </summary>
    public virtual ICollection<KlientaInformacija> KlientaInformacijas { get; } = new List<KlientaInformacija>();
}
