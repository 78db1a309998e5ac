namespace elmeTia.Utilities
{
    // Połączenie z bazą danych; ustawia je program, który ładuje bibliotekę.
    public static class Cl_Connection
    {
        public static string ConnectionString { get; set; }
    }
}
