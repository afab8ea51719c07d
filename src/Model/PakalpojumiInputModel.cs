/*
 * Flat input shape that combines Pakalpojumi fields with person contact fields. OrthodoxContext
 * has no set for it, so it is never stored directly.
 */
namespace orthodox.Model
{
    public class PakalpojumiInputModel
    {
        public string DonationType { get; set; }
        public string Username { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public string Phone { get; set; }
        public string Information { get; set; }
    }
}
