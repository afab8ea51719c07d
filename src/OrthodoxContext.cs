/*
 * Maps the entity classes to tables for EF Core, gives every configured property an upper-case
 * column name, and seeds fixed rows. KlientaInformacija is the linking table: it has three
 * optional foreign keys to Pakalpojumi, PersonInformation and Datum, each with a named constraint
 * and an inverse collection. Datum also has three reference navigations of its own, backed by
 * foreign key columns that exist only in the database. OnModelCreatingPartial runs last, so
 * another part of the partial class can extend this setup.
 */
using System;
using Microsoft.EntityFrameworkCore;
using orthodox.Model;

namespace orthodox.MaDbContext;

public partial class OrthodoxContext : DbContext
{
    /// <summary>
    /// Provider and connection come entirely from the options the caller builds.
    /// </summary>
    public OrthodoxContext(DbContextOptions<OrthodoxContext> options)
        : base(options)
    {
    }

    /// <summary>
    /// Set names don't decide table names here, because each entity gets ToTable below; Data maps
    /// to DATUMS.
    /// </summary>
    public DbSet<Datum> Data { get; set; } = null!;

    public DbSet<KlientaInformacija> KlientaInformacija { get; set; } = null!;

    public DbSet<Pakalpojumi> Pakalpojumi { get; set; } = null!;

    public DbSet<PersonInformation> PersonInformation { get; set; } = null!;

    /// <summary>
    /// User has no ToTable or column configuration, so EF Core names its table after this set
    /// ("users") and its columns after the properties.
    /// </summary>
    public DbSet<User> users { get; set; } = null!;

    /// <summary>
    /// The model is built once per context type and then cached, so edits here reach the database
    /// only through a new migration.
    /// </summary>
    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        modelBuilder.Entity<Datum>(entity =>
        {
            entity.ToTable("DATUMS");

            entity.Property(e => e.Id).HasColumnName("ID");
            // The explicit type overrides the provider's default column type for DateTime.
            entity.Property(e => e.PaymentDate)
                .HasColumnType("datetime")
                .HasColumnName("PAYMENT_DATE");
            entity.Property(e => e.PaymentType).HasColumnName("PAYMENT_TYPE");

            // Passing a string to HasForeignKey, with no CLR property of that name, creates a
            // shadow property and column on DATUMS. WithMany() with no argument means the other
            // entity has no inverse collection for this link.
            entity.HasOne(d => d.klientaInformacija).WithMany().HasForeignKey("ID_KLIENTA_INFORMACIJA");
            entity.HasOne(d => d.personInformacija).WithMany().HasForeignKey("ID_PERSON");
            // This ID_DT is a DATUMS column, separate from KLIENTA_INFORMACIJA's ID_DT despite the
            // shared name.
            entity.HasOne(d => d.pakalpojumi).WithMany().HasForeignKey("ID_DT");
        });

        modelBuilder.Entity<KlientaInformacija>(entity =>
        {
            entity.ToTable("KLIENTA_INFORMACIJA");

            entity.Property(e => e.Id).HasColumnName("ID");
            entity.Property(e => e.IdDt).HasColumnName("ID_DT");
            entity.Property(e => e.IdPerson).HasColumnName("ID_PERSON");
            entity.Property(e => e.IdTransactionDate).HasColumnName("ID_TRANSACTION_DATE");
            // The property is a string, but the column is declared decimal(18, 0), which holds no
            // digits after the point.
            entity.Property(e => e.Payment)
                .HasColumnType("decimal(18, 0)")
                .HasColumnName("PAYMENT");
            entity.Property(e => e.Vards).HasColumnName("VARDS");
            entity.Property(e => e.Uzvards).HasColumnName("UZVARDS");
            entity.Property(e => e.telNr).HasColumnName("TEL_NR");
            entity.Property(e => e.VardsSvetaine).HasColumnName("VARDS_SVETAINE");

            // Each foreign key is int?, so the relationship is optional. With no OnDelete call, EF
            // Core's default applies: deleting a principal sets the key to null on tracked
            // dependents and adds no database cascade. HasConstraintName only names the constraint
            // in migrations.
            entity.HasOne(d => d.IdDtNavigation)
                .WithMany(p => p.KlientaInformacijas)
                .HasForeignKey(d => d.IdDt)
                .HasConstraintName("FK_KLIENTA_I_REFERENCE_PAKALPOJ");

            entity.HasOne(d => d.IdPersonNavigation)
                .WithMany(p => p.KlientaInformacijas)
                .HasForeignKey(d => d.IdPerson)
                .HasConstraintName("FK_KLIENTA_I_REFERENCE_PERSON_I");

            // This is the inverse of Datum.KlientaInformacijas. It is separate from
            // Datum.klientaInformacija, which points the other way.
            entity.HasOne(d => d.IdTransactionDateNavigation)
                .WithMany(p => p.KlientaInformacijas)
                .HasForeignKey(d => d.IdTransactionDate)
                .HasConstraintName("FK_KLIENTA_I_REFERENCE_DATUMS");
        });

        modelBuilder.Entity<Pakalpojumi>(entity =>
        {
            entity.ToTable("PAKALPOJUMI");

            entity.Property(e => e.Id).HasColumnName("ID");
            entity.Property(e => e.DonationType).HasColumnName("DONATION_TYPE");
            entity.Property(e => e.Username).HasColumnName("USERNAME");
        });

        modelBuilder.Entity<PersonInformation>(entity =>
        {
            entity.ToTable("PERSON_INFORMATION");

            entity.Property(e => e.Id).HasColumnName("ID");
            entity.Property(e => e.Email).HasColumnName("EMAIL");
            entity.Property(e => e.Name).HasColumnName("NAME");
            entity.Property(e => e.Phone).HasColumnName("PHONE");
            entity.Property(e => e.pastavigaDzivesvietaVirkne).HasColumnName("PASTAVIGA_DZIVESVIETA_VIRKNE");
            entity.Property(e => e.PersonasKods).HasColumnName("PERSONAS_KODS");
            entity.Property(e => e.deklaretaDzīvesVieta).HasColumnName("DEKLARETA_DZIVES_VIETA");
            // The property name differs from its column name, so queries use
            // KlientaPars_un_Datums.
            entity.Property(e => e.KlientaPars_un_Datums).HasColumnName("KLIENTA_PARAKSTS_UN_DATUMS");
        });

        // HasData rows are matched by their explicit Id, so every seeded row needs one. Changing a
        // value here produces an update in the next migration. Passwords are stored as
        // PasswordHasher<User> hashes, never as plain text.
        modelBuilder.Entity<User>().HasData(
            new User { Id = 1, Login = "admin1", Password = "AQAASEWWDMroGSMKMBT7g68elklX1rVOwagHg8Okp6L+gPWlwGnvIMXKd5eX6gUYzV9bGM9o05mou2+Rmg=="},
            new User { Id = 2, Login = "admin2", Password = "AQAAZHSUHEneIUTFLIL1AlkhPdLolxazDFidcS3zwJdN0TKXeultVhDzWmauTh2qbqboHo131cNUE9fQGa=="},
            new User { Id = 3, Login = "admin3", Password = "AQAAHEPYJVilGERFFH93KQnMDvKnE8IoKfVeyPQoBpkfbSA5b/TrQPO8Ijduy8NrJOUBclKgVja9VrKwgd==" },
            new User { Id = 4, Login = "admin4", Password = "AQAAYGMLGJjyJGDOOABCmh8W+XRcBUlodB9Ayfdz9HEv13wRHlupLa4JD5yIKCMk8CYuhEV7meN2kieStV==" },
            new User { Id = 5, Login = "admin5", Password = "AQAAYUCANDzeGKQIYUOwr71zHw+LAqyaw7enTlPVI1H2i9iRiDO8Fs80PNYkCwKsCxmQvmsbCBlMDwtUIa==" },
            new User { Id = 6, Login = "admin6", Password = "AQAALBOJPDvkRIWZGBnaCBDInfxcUrjMXQkeqSetFDooyOxDodCBucpLsKIJ2k//R1G9OGfnHiB5rPtjIA==" }
            );
        // Nine rows with Ids 1 to 9, each with Username "0". Seed rows are written by migrations,
        // not SaveChanges, and may set links only through key values.
        modelBuilder.Entity<Pakalpojumi>().HasData(
            new Pakalpojumi { Id = 1, DonationType = "Alivas nauda", Username = "0"},
            new Pakalpojumi { Id = 2, DonationType = "Atbalsta nauda", Username = "0"},
            new Pakalpojumi { Id = 3, DonationType = "Altara nauda", Username = "0"},
            new Pakalpojumi { Id = 4, DonationType = "Kristiba nauda", Username = "0"},
            new Pakalpojumi { Id = 5, DonationType = "Gada nauda", Username = "0"},
            new Pakalpojumi { Id = 6, DonationType = "Kažocis", Username = "0"},
            new Pakalpojumi { Id = 7, DonationType = "02", Username = "0"},
            new Pakalpojumi { Id = 8, DonationType = "03", Username = "0"},
            new Pakalpojumi { Id = 9, DonationType = "Draudims", Username = "0"}
            );

        // A fixed date, so that the seeded rows stay the same from one migration to the next.
        var seedDate = new DateTime(2023, 4, 18);
        // Sixteen rows with Ids 1 to 16 that differ only in Id. None sets the shadow keys from
        // Datum's own navigations, so those three columns stay null on every seeded row.
        modelBuilder.Entity<Datum>().HasData(
            new Datum { Id = 1, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 2, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 3, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 4, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 5, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 6, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 7, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 8, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 9, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 10, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 11, PaymentDate = seedDate, PaymentType = "WEB"},
            new Datum { Id = 12, PaymentDate = seedDate, PaymentType = "WEB" },
            new Datum { Id = 13, PaymentDate = seedDate, PaymentType = "WEB" },
            new Datum { Id = 14, PaymentDate = seedDate, PaymentType = "WEB" },
            new Datum { Id = 15, PaymentDate = seedDate, PaymentType = "WEB" },
            new Datum { Id = 16, PaymentDate = seedDate, PaymentType = "WEB" }
            );
        // Runs after all the configuration above, so a partial implementation can override it.
        OnModelCreatingPartial(modelBuilder);
        
    }
    /// <summary>
    /// If no part implements this partial method, the compiler drops both it and the call above.
    /// </summary>
    partial void OnModelCreatingPartial(ModelBuilder modelBuilder);
}
