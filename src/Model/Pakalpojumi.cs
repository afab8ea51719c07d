/*
 * Principal for KlientaInformacija.IdDt. The get-only collection starts empty, so it is never null
 * and can't be replaced.
 */
using System.Collections.Generic;

namespace orthodox.Model;

public partial class Pakalpojumi
{
    public int Id { get; set; }

    public string? DonationType { get; set; }

    public string? Username { get; set; }

    public virtual ICollection<KlientaInformacija> KlientaInformacijas { get; } = new List<KlientaInformacija>();
}
