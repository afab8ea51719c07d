/*
 * Switches the PASSWORD column of table USER between the ntext and TEXT column types, keeping it
 * nullable both ways. Up and Down are exact inverses. The id in the Migration attribute sets this
 * migration's order and is what the migrations history table records once it is applied.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using orthodox.MaDbContext;

#nullable disable

namespace orthodox.Migrations
{
    [DbContext(typeof(OrthodoxContext))]
    [Migration("20230418124047_OrthodoxMigration")]
    public class OrthodoxMigration : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<string>(
                name: "PASSWORD",
                table: "USER",
                type: "TEXT",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "ntext",
                oldNullable: true);
        }

        /// <summary>
        /// Restores ntext, so rolling back undoes only the type change and leaves nullability as it
        /// was.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AlterColumn<string>(
                name: "PASSWORD",
                table: "USER",
                type: "ntext",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "TEXT",
                oldNullable: true);
        }
    }
}
