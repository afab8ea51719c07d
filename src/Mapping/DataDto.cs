/*
 * Mirrors Datum, but holds the DTO types in place of its three navigation entities, so a payment
 * record travels with its linked rows.
 */
using System;
using orthodox.Dto;

namespace orthodox.Mapping;

public partial class DataDto
{
    public int id { get; set; }

    public DateTime? PaymentDate { get; set; }

    public string? PaymentType { get; set; }

    public KlientaInformacijaDto? klientaInformacijaDto { get; set; }

    public PakalpojumiDto? pakalpojumiDto { get; set; }

    public PersonInformationDto? personInformationDto { get; set; }
}
