/*
 * Defines the string keys under which the production settings are looked up, one constant per
 * setting, each prefixed "pa_". Cl_Parameters.Init registers each of the 40 constants exactly
 * once, and the getters look values up by these same strings. The string value, not the C# name,
 * is what identifies a setting.
 */
using elmeTia;
using elmeTia.Utilities;
using elmeTia.Utilities.Parameter;
using elmeTia.Utilities.Parameter.Utilities;
using System.Data.SqlClient;

namespace ProductionCommon
{
    /// <summary>
    /// Renaming a constant leaves stored values untouched, because only its string is used at run
    /// time; changing the string points every caller at a different key. Several names and strings
    /// differ, such as cncPoziomCenEwid with pa_CenaEwid, and cncProductionOrdersWithoutCustomer
    /// with pa_ProdOrdersNoCustomer.
    /// </summary>
    public static class Cl_ParameterName
    {
        #region Production

        /// <summary>
        /// Registered with a default of 7.
        /// </summary>
        public const string cncOrderListVisibleDays = "pa_OrderListVisibleDays";

        public const string cncIloscDniZlecenie = "pa_IlDniZlec";

        public const string cncAktualizujCeneProd = "pa_AktCeneProd";

        public const string cncAktualizujCeneProdPoziom = "pa_AktCeneProdPoz";

        /// <summary>
        /// Registered with a default of 2.
        /// </summary>
        public const string cncDecimalSpaces = "pa_DecimalSpaces";

        public const string cncMagProdukcyjny = "pa_MgProdukcyjny";

        public const string cncMagMaterialow = "pa_MgMat";

        public const string cncMagProduktow = "pa_MgProd";

        public const string cncGenerujRuchyMagazynowe = "pa_GenRuchMag";

        public const string cncPrzyjecieProduktu = "pa_PrzyjProd";

        public const string cncPrzyjeciePolproduktu = "pa_PrzyjPolp";

        public const string cncGenerujRozchod = "pa_GenRoz";

        public const string cncPrzeniesProdNaMagProd = "pa_PrzenProdNaMgProd";

        public const string cncPrzeniesPolpNaMagPolp = "pa_PrzenPolpNaMgPolp";

        public const string cncPoziomCen = "pa_PoziomCen";

        // #Production: Cena dla ceny ewidencyjnej.
        public const string cncPoziomCenEwid = "pa_CenaEwid";

        /// <summary>
        /// The eight category keys form a grid: the prefixes PW, RW, MMSur and MMProd, each with a
        /// Kompl and a Dekompl variant.
        /// </summary>
        public const string cncKategoriaPWKompletacji = "pa_KatPWKompl";

        public const string cncKategoriaRWKompletacji = "pa_KatRWKompl";

        public const string cncKategoriaMMSurKompletacji = "pa_KatMMSurKompl";

        public const string cncKategoriaMMProdKompletacji = "pa_KatMMProdKompl";

        public const string cncKategoriaPWDekompletacji = "pa_KatPWDekompl";

        public const string cncKategoriaRWDekompletacji = "pa_KatRWDekompl";

        public const string cncKategoriaMMSurDekompletacji = "pa_KatMMSurDekompl";

        public const string cncKategoriaMMProdDekompletacji = "pa_KatMMProdDekompl";

        public const string cncOsobnaNumeracjaTech = "pa_OsNumTech";

        public const string cncOsobnaNumeracjaZlec = "pa_OsNumZlec";

        public const string cncAutozatwierdzanie = "pa_Autozatwierdzanie";

        // Default: false
        public const string cncProductSumAllWarehouses = "pa_ProductSumAllWarehouses";

        // Default: false
        public const string cncProductionOrdersWithoutCustomer = "pa_ProdOrdersNoCustomer";

        // Default: false
        public const string cncOrderProductWarehouse = "pa_OrderProductWarehouse";

        public const string cncProducedQuantity = "pa_ProducedQuantity";

        // Determines where to get description for production order from (document or document items)
        public const string cncProdOrderDesc = "pa_ProdOrderDesc";

        public const string cncGroupOrderImport = "pa_GroupOrderImport";

        /// <summary>
        /// The identifier and the string spell this key differently; only the string is used for
        /// lookup.
        /// </summary>
        public const string cncIncludeResevations = "pa_IncludeReservations";

        public const string cncIncludeMinQuan = "pa_IncludeMinQuan";

        public const string cncRoundType = "pa_RoundType";

        public const string cncLinkOrders = "pa_LinkOrders";

        public const string cncShowDocumentWithErrors = "pa_ShowDocumentWithErrors";

        public const string cncProductionReceiptReceiveDocumentType = "pa_ProductionReceiptReceiveDocumentType";

        public const string cncCustomerOnReceiveDocument = "pa_CustomerOnReceiveDocument";

        #endregion Production
    }
}
