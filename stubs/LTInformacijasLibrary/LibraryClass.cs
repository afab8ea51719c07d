// Stand-in for the maker's own LTInformacijasLibrary, which no package registry serves. It holds
// only the member that the back end calls: it hands back a receipt text built from the information
// of a form post, and touches no database.
namespace LTInformacijasLibrary
{
    public static class LibraryClass
    {
        public static string INformacija(string informacija)
        {
            var text = informacija.Trim();
            return $"Informācija saņemta ({text.Length} zīmes): {text}";
        }
    }
}
