namespace elmeTia.Utilities
{
    // Właściwości uruchomionego programu; ustawia je program, który ładuje bibliotekę.
    public static class Cl_ProgramProperties
    {
        public static bool IsDesktopApplication { get; set; }

        public static Cl_User User { get; set; }
    }

    public class Cl_User
    {
        public int Id { get; set; }

        public string FullName { get; set; }
    }
}
