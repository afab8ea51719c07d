/*
 * Builds the web host with controllers and an SQLite OrthodoxContext from the "Orthodox"
 * connection string, creates the database at startup, then serves the controllers.
 */
using Microsoft.EntityFrameworkCore;
using orthodox.MaDbContext;

var builder = WebApplication.CreateBuilder(args);

builder.Services.AddControllers();
builder.Services.AddDbContext<OrthodoxContext>(options =>
    options.UseSqlite(builder.Configuration.GetConnectionString("Orthodox")));

var app = builder.Build();

// The context is resolved inside its own scope, and EnsureCreated runs before Run, so the database
// exists before the first request.
using (var scope = app.Services.CreateScope())
{
    scope.ServiceProvider.GetRequiredService<OrthodoxContext>().Database.EnsureCreated();
}

app.MapControllers();

app.Run();
