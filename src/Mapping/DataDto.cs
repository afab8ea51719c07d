using System;

namespace orthodox.Mapping;

public partial class DataDto
{
    /// <summary>
    /// Same fields as Datum, without the collection of payment entries.
    /// </summary>
    public int Id { get; set; }

    public DateTime? PaymentDate { get; set; }

    public string? PaymentType { get; set; }
}
