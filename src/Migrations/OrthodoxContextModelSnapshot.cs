/*
 * EF Core compares against this snapshot when scaffolding the next migration; BuildModel adds
 * nothing, so it records no entities.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using orthodox.MaDbContext;

#nullable disable

namespace orthodox.Migrations
{
    [DbContext(typeof(OrthodoxContext))]
    partial class OrthodoxContextModelSnapshot : ModelSnapshot
    {
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
        }
    }
}
