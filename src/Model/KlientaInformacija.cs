/*
 * Links a payment record, a Pakalpojumi row and a person. Each nullable id is the foreign key
 * behind the navigation of the same stem, so any of the three links may be absent.
 */
namespace orthodox.Model;

public partial class KlientaInformacija
{
    public int Id { get; set; }

    public int? IdTransactionDate { get; set; }

    public int? IdDt { get; set; }

    public int? IdPerson { get; set; }

    public string? Payment { get; set; }

    public string? Vards { get; set; }

    public string? Uzvards { get; set; }

    public string? telNr { get; set; }

    public string? VardsSvetaine { get; set; }

    public virtual Pakalpojumi? IdDtNavigation { get; set; }

    public virtual PersonInformation? IdPersonNavigation { get; set; }

    public virtual Datum? IdTransactionDateNavigation { get; set; }
}
