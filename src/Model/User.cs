/*
 * Login account entity, seeded by OrthodoxContext; only Password may be null.
 */
namespace orthodox.Model
{
    public partial class User
    {
        public int Id { get; set; }
        public string Login { get; set; }
        public string? Password { get; set; }

    }
}
