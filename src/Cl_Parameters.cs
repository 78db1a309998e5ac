/*
 * Registers the production settings with Cl_ParameterBase and reads them back as typed values.
 * Init declares each of the 40 Cl_ParameterName keys once, giving each a description, sometimes a
 * default, and always E_DefaultValueType.DatabaseOnly. GetBooleanParameter and GetIntegerParameter
 * then read a value through the base indexer and convert it. Both constructors only forward their
 * argument to the base, and nothing in this class calls Init itself. Keys are passed as constants,
 * so a misspelled name fails to compile instead of looking up a missing setting.
 */
using elmeTia.Utilities.Parameter;
using elmeTia.Utilities.Parameter.Utilities;

namespace ProductionCommon
{
    public class Cl_Parameters : Cl_ParameterBase
    {
        public Cl_Parameters(elmeTia.Utilities.Utilities.I_LicenseDetails vrpLicense)
            : base(vrpLicense) { }

        public Cl_Parameters(int vrpProgramId)
            : base(vrpProgramId) { }

        #region Init

        /// <summary>
        /// InitParamWithDescription takes an explicit default as its third argument, and
        /// InitAllowNullParam takes none. A new setting needs a constant in Cl_ParameterName and
        /// one line here. Description strings may be empty, as most of them are.
        /// </summary>
        protected override void Init()
        {
            // The default is 7, the number of days the order list shows according to its
            // description.
            base.InitParamWithDescription(Cl_ParameterName.cncOrderListVisibleDays, "Ilość wyświetlanych dni dla listy zamówień", 7, E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncIloscDniZlecenie, "", 7, E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncAktualizujCeneProd, "", false, E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncAktualizujCeneProdPoziom, "", E_DefaultValueType.DatabaseOnly);
            // The default is 2 decimal places for prices.
            base.InitParamWithDescription(Cl_ParameterName.cncDecimalSpaces, "Ilość miejsc po przecinku dla ceny", 2, E_DefaultValueType.DatabaseOnly);
            // Uses the described overload with an explicit null default, while the lines after it
            // pass no default at all.
            base.InitParamWithDescription(Cl_ParameterName.cncMagProdukcyjny, "", null, E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncMagMaterialow, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncMagProduktow, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncGenerujRuchyMagazynowe, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncPrzyjecieProduktu, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncPrzyjeciePolproduktu, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncGenerujRozchod, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncPrzeniesProdNaMagProd, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncPrzeniesPolpNaMagPolp, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncPoziomCen, "Poziom cen dla składników", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncPoziomCenEwid, "Poziom cen dla ceny ewidencyjnej", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncKategoriaPWKompletacji, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncKategoriaRWKompletacji, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncKategoriaMMSurKompletacji, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncKategoriaMMProdKompletacji, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncKategoriaPWDekompletacji, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncKategoriaRWDekompletacji, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncKategoriaMMSurDekompletacji, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncKategoriaMMProdDekompletacji, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncOsobnaNumeracjaTech, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncOsobnaNumeracjaZlec, "", E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncAutozatwierdzanie, "Automatyczne zatwierdzanie", E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncProductSumAllWarehouses, "Sumować produkty ze wszystkich magazynów czy tylko z magazynu na którym wystawiono ZK (dotyczy modułu zamówienia)", false, E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncProductionOrdersWithoutCustomer, "Wskazuje czy sumować produkowane towary tylko ze zleceń bez kontrahenta", false, E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncOrderProductWarehouse, "Wskazuje czy na zleceniu będzie wybrany magazyn widniejący na zamówieniu", false, E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncProducedQuantity, "Sugerowana ilość produktu podczas uzupełniania produktów poniżej stanów magazynowych (względem ilości dostępnej, stanu)", E_DefaultValueType.DatabaseOnly);
            // The default is the integer 0, so GetIntegerParameter yields 0 whether 0 is stored or
            // the value is null.
            base.InitParamWithDescription(Cl_ParameterName.cncProdOrderDesc, "Określa czy opis zlecenia produkcyjnego pobrać z dokumenty ZK, czy z pozycji dokumentu ZK", 0, E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncGroupOrderImport, "Określa czy grupowo importować dokumenty ZK.", false, E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncIncludeResevations, "", false, E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncIncludeMinQuan, "", false, E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncRoundType, "", E_DefaultValueType.DatabaseOnly);
            base.InitParamWithDescription(Cl_ParameterName.cncLinkOrders, "Decyduje o tym czy uzupełniać ilości produktów na zleceni z ZK względem ilości już produkowanej", false, E_DefaultValueType.DatabaseOnly);
            // The only boolean registered with true as its default; a null value still reads as
            // false through GetBooleanParameter.
            base.InitParamWithDescription(Cl_ParameterName.cncShowDocumentWithErrors, "Wyświetlaj dokumenty dla których wystąpiły błędy", true, E_DefaultValueType.DatabaseOnly);
            // Like cncMagProdukcyjny, this key is registered through the described overload with
            // an explicit null default.
            base.InitParamWithDescription(Cl_ParameterName.cncProductionReceiptReceiveDocumentType, "Określa czy przy przyjmowaniu produkcji generować przyjęcie zewnętrzne", null, E_DefaultValueType.DatabaseOnly);
            base.InitAllowNullParam(Cl_ParameterName.cncCustomerOnReceiveDocument, "Określa klienta na dokument PZ", E_DefaultValueType.DatabaseOnly);
        }

        #endregion Init

        #region Functions

        /// <summary>
        /// A null value and a stored false both give false, so here an unset setting cannot be told
        /// from a false one. Otherwise Convert.ToBoolean decides: true or the string "True" gives
        /// true, and any nonzero number gives true, while a string such as "1" throws
        /// FormatException.
        /// </summary>
        public bool GetBooleanParameter(string vrpParameterName)
        {
            bool vpvResult = false;

            object vpvTemp = this[vrpParameterName];

            if (vpvTemp != null)
                vpvResult = System.Convert.ToBoolean(vpvTemp);

            return vpvResult;
        }

        /// <summary>
        /// A null value gives 0. Otherwise Convert.ToInt32 applies: the string "7" becomes 7,
        /// fractional numbers round half to even (2.5 gives 2, 3.5 gives 4), and non-numeric text
        /// throws FormatException.
        /// </summary>
        public int GetIntegerParameter(string vrpParameterName)
        {
            int vpvResult = 0;

            object vpvTemp = this[vrpParameterName];

            if (vpvTemp != null)
                vpvResult = System.Convert.ToInt32(vpvTemp);

            return vpvResult;
        }

        #endregion Functions
    }
}
