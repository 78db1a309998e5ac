/*
 * Gives each module a fixed integer value from 1 to 5.
 */
namespace elmeTia
{
    public enum E_Modul
    {
        #region Production

        // Zlecenia
        Technologia = 1,

        Zlecenia = 2,

        // OrderRealisations
        Realizacje = 3,

        Zamowienie = 4,

        #endregion
        Produkty = 5,
    }
}
