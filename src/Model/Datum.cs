/*
 * Payment record entity mapped to DATUMS. Its three reference navigations use shadow foreign keys,
 * while KlientaInformacijas collects the rows that point back through IdTransactionDate.
 */
using System;
using System.Collections.Generic;

namespace orthodox.Model;

public partial class Datum
{
    public int Id { get; set; }

    public DateTime? PaymentDate { get; set; }

    public string? PaymentType { get; set; }

    public virtual KlientaInformacija? klientaInformacija { get; set; }

    public virtual PersonInformation? personInformacija { get; set; }

    public virtual Pakalpojumi? pakalpojumi { get; set; }

    public virtual ICollection<KlientaInformacija> KlientaInformacijas { get; } = new List<KlientaInformacija>();
}
