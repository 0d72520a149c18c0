/*
 * Declares the enumerations for byte order, API version, terminal status, currencies and
 * countries, tag kinds, payment, authentication, receipts and transaction result codes. Every enum
 * carries Json.NET's StringEnumConverter, so its values cross JSON as member names, and
 * ComVisible(true), so COM callers see the underlying integers. Renaming a member therefore
 * changes what JSON peers must send, and renumbering one changes what COM peers must pass. The
 * types hold no state and call nothing. No enum here is marked Flags, so each value stands for one
 * choice rather than a combination. The attributes are written fully qualified, so this using
 * directive is not what resolves them.
 */
using Newtonsoft.Json;

namespace BravaRia
{
    #region Base Socket protocol objects

    /// <summary>
    /// Both members are explicit, LSB = 0 and MSB = 1, so default(RENDARENByteOrder) is LSB and a
    /// byte order field left unset reads as LSB.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENByteOrder
    {
        LSB = 0,
        MSB = 1,
    }
    #endregion

    #region RENDAREN Connector
    /// <summary>
    /// Only version 1 is defined and there is no zero member, so default(CPSAPIVersion) is the
    /// unnamed value 0, which StringEnumConverter writes as the bare number 0 instead of a name.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum CPSAPIVersion
    {
        /// <summary>
        /// The member value equals the version number, so a COM client passing 1 selects
        /// RENDAREN_API_Version_1.
        /// </summary>
        RENDAREN_API_Version_1 = 1,
    }

    /// <summary>
    /// Numbering starts at 1 with no zero member, so an unset field holds 0, which has no name and
    /// is written to JSON as the number 0 rather than as RedirectionToUrl or EmbebedHtml.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum CPSeCommerceIntegrationMode
    {
        RedirectionToUrl = 1,
        EmbebedHtml = 2,
    }

    /// <summary>
    /// The values run 0 to 3 in declared order and the default is Locked, so a status that was
    /// never filled in reads as Locked rather than as InService.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENTerminalOperativeStatus
    {
        Locked = 0,
        Stopped = 1,
        OutOfOrder = 2,
        InService = 3,
    }

    /// <summary>
    /// Unknown = 0 is the default, so an unset operational status reads as Unknown; values 1 to 9
    /// follow the member list and must stay fixed for COM clients, which see only the numbers.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENTerminalOperationalStatus
    {
        Unknown = 0,
        Error = 1,
        /// <summary>
        /// This member is serialized with exactly this spelling, so JSON peers must send "Iddle" to
        /// match it.
        /// </summary>
        Iddle = 2,
        WaitingTag = 3,
        InsertingOrReadingTag = 4,
        WaitingTagEjection = 5,
        WaitingPIN = 6,
        WaitingSignature = 7,
        ProcessingTransaction = 8,
        WaitingResponse = 9,
    }
    #endregion

    #region RENDAREN Transaction
    /// <summary>
    /// Values follow the ISO 4217 numeric currency codes, for example Euro = 978 and US_Dollar =
    /// 840, and Unspecified = 0 is the default. Json.NET writes the member name, such as "Euro", so
    /// the code number does not appear in JSON. A number not listed here, for example 999, has no
    /// name and is written as the bare integer.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENCurrency
    {
        /// <summary>
        /// Any currency field left unset holds Unspecified, because a C# enum defaults to 0.
        /// </summary>
        Unspecified = 0,
        Lek = 8,
        Algerian_Dinar = 12,
        Argentine_Peso = 32,
        Australian_Dollar = 36,
        Bahamian_Dollar = 44,
        Bahraini_Dinar = 48,
        Taka = 50,
        Armenian_Dram = 51,
        Barbados_Dollar = 52,
        Bermudian_Dollar = 60,
        Ngultrum = 64,
        Boliviano = 68,
        Pula = 72,
        Belize_Dollar = 84,
        Solomon_Islands_Dollar = 90,
        Brunei_Dollar = 96,
        Kyat = 104,
        Burundi_Franc = 108,
        Riel = 116,
        Canadian_Dollar = 124,
        Cabo_Verde_Escudo = 132,
        Cayman_Islands_Dollar = 136,
        Sri_Lanka_Rupee = 144,
        Chilean_Peso = 152,
        Yuan_Renminbi = 156,
        Colombian_Peso = 170,
        /// <summary>
        /// The trailing underscore is part of the member name and so part of the JSON string
        /// "Comorian_Franc_"; trimming it would change what is written and what is accepted on
        /// read.
        /// </summary>
        Comorian_Franc_ = 174,
        Costa_Rican_Colon = 188,
        Kuna = 191,
        Cuban_Peso = 192,
        Czech_Koruna = 203,
        Danish_Krone = 208,
        Dominican_Peso = 214,
        El_Salvador_Colon = 222,
        Ethiopian_Birr = 230,
        Nakfa = 232,
        Falkland_Islands_Pound = 238,
        Fiji_Dollar = 242,
        Djibouti_Franc = 262,
        Dalasi = 270,
        Gibraltar_Pound = 292,
        Quetzal = 320,
        Guinean_Franc = 324,
        Guyana_Dollar = 328,
        Gourde = 332,
        Lempira = 340,
        Hong_Kong_Dollar = 344,
        Forint = 348,
        Iceland_Krona = 352,
        Indian_Rupee = 356,
        Rupiah = 360,
        Iranian_Rial = 364,
        Iraqi_Dinar = 368,
        New_Israeli_Sheqel = 376,
        Jamaican_Dollar = 388,
        Yen = 392,
        Tenge = 398,
        Jordanian_Dinar = 400,
        Kenyan_Shilling = 404,
        North_Korean_Won = 408,
        Won = 410,
        Kuwaiti_Dinar = 414,
        Som = 417,
        Lao_Kip = 418,
        Lebanese_Pound = 422,
        Loti = 426,
        Liberian_Dollar = 430,
        Libyan_Dinar = 434,
        Pataca = 446,
        Malawi_Kwacha = 454,
        Malaysian_Ringgit = 458,
        Rufiyaa = 462,
        Mauritius_Rupee = 480,
        Mexican_Peso = 484,
        Tugrik = 496,
        Moldovan_Leu = 498,
        Moroccan_Dirham = 504,
        Rial_Omani = 512,
        Namibia_Dollar = 516,
        Nepalese_Rupee = 524,
        Netherlands_Antillean_Guilder = 532,
        Aruban_Florin = 533,
        Vatu = 548,
        New_Zealand_Dollar = 554,
        Cordoba_Oro = 558,
        Naira = 566,
        Norwegian_Krone = 578,
        Pakistan_Rupee = 586,
        Balboa = 590,
        Kina = 598,
        Guarani = 600,
        Sol = 604,
        Philippine_Peso = 608,
        Qatari_Rial = 634,
        Russian_Ruble = 643,
        Rwanda_Franc = 646,
        Saint_Helena_Pound = 654,
        Saudi_Riyal = 682,
        Seychelles_Rupee = 690,
        Leone = 694,
        Singapore_Dollar = 702,
        Dong = 704,
        Somali_Shilling = 706,
        Rand = 710,
        South_Sudanese_Pound = 728,
        Lilangeni = 748,
        Swedish_Krona = 752,
        Swiss_Franc = 756,
        Syrian_Pound = 760,
        Baht = 764,
        Paanga = 776,
        Trinidad_and_Tobago_Dollar = 780,
        UAE_Dirham = 784,
        Tunisian_Dinar = 788,
        Uganda_Shilling = 800,
        Denar = 807,
        Egyptian_Pound = 818,
        Pound_Sterling = 826,
        Tanzanian_Shilling = 834,
        US_Dollar = 840,
        Peso_Uruguayo = 858,
        Uzbekistan_Sum = 860,
        Tala = 882,
        Yemeni_Rial = 886,
        New_Taiwan_Dollar = 901,
        Peso_Convertible = 931,
        Zimbabwe_Dollar = 932,
        Turkmenistan_New_Manat = 934,
        Ghana_Cedi = 936,
        Sudanese_Pound = 938,
        Uruguay_Peso_en_Unidades_Indexadas_UI = 940,
        Serbian_Dinar = 941,
        Mozambique_Metical = 943,
        Azerbaijan_Manat = 944,
        Romanian_Leu = 946,
        WIR_Euro = 947,
        WIR_Franc = 948,
        Turkish_Lira = 949,
        CFA_Franc_BEAC = 950,
        East_Caribbean_Dollar = 951,
        CFA_Franc_BCEAO = 952,
        CFP_Franc = 953,
        SDR_Special_Drawing_Right = 960,
        Zambian_Kwacha = 967,
        Surinam_Dollar = 968,
        Malagasy_Ariary = 969,
        Unidad_de_Valor_Real = 970,
        Afghan_afghani = 971,
        Somoni = 972,
        Kwanza = 973,
        Bulgarian_Lev = 975,
        Congolese_Franc = 976,
        Convertible_Mark = 977,
        /// <summary>
        /// Euro serializes as "Euro" in JSON, while a COM client passing the integer 978 gets this
        /// same member.
        /// </summary>
        Euro = 978,
        Mexican_Unidad_de_Inversion_UDI = 979,
        Hryvnia = 980,
        Lari = 981,
        Mvdol = 984,
        Zloty = 985,
        Brazilian_Real = 986,
        Unidad_de_Fomento = 990,
        US_Dollar_Next_day = 997,
    }

    /// <summary>
    /// Values follow the ISO 3166-1 numeric country codes and are grouped by region rather than
    /// sorted by number; every value is explicit, so reordering lines changes nothing. There is no
    /// zero member, so default(RENDARENCountry) is an unnamed 0 that Json.NET writes as a number.
    /// Some codes coincide with RENDARENCurrency codes, for example 840 for both
    /// United_States_of_America and US_Dollar, but a cast is no conversion in general: Euro (978)
    /// has no country with that number here.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENCountry
    {
        Algeria = 12,
        Egypt = 818,
        Libya = 434,
        Morocco = 504,
        Sudan = 729,
        Tunisia = 788,
        Western_Sahara = 732,
        British_Indian_Ocean_Territory = 86,
        Burundi = 108,
        Comoros = 174,
        Djibouti = 262,
        Eritrea = 232,
        Ethiopia = 231,
        French_Southern_Territories = 260,
        Kenya = 404,
        Madagascar = 450,
        Malawi = 454,
        Mauritius = 480,
        Mayotte = 175,
        Mozambique = 508,
        /// <summary>
        /// Non-ASCII letters such as this é are legal in C# identifiers and go into JSON unchanged
        /// as "Réunion", so a peer must send the accented name; the same holds for the other
        /// accented members in this enum.
        /// </summary>
        Réunion = 638,
        Rwanda = 646,
        Seychelles = 690,
        Somalia = 706,
        South_Sudan = 728,
        Uganda = 800,
        United_Republic_of_Tanzania = 834,
        Zambia = 894,
        Zimbabwe = 716,
        Angola = 24,
        Cameroon = 120,
        Central_African_Republic = 140,
        Chad = 148,
        Congo = 178,
        Democratic_Republic_of_the_Congo = 180,
        Equatorial_Guinea = 226,
        Gabon = 266,
        Sao_Tome_and_Principe = 678,
        Botswana = 72,
        Eswatini = 748,
        Lesotho = 426,
        Namibia = 516,
        South_Africa = 710,
        Benin = 204,
        Burkina_Faso = 854,
        Cabo_Verde = 132,
        Côte_dIvoire = 384,
        Gambia = 270,
        Ghana = 288,
        Guinea = 324,
        Guinea_Bissau = 624,
        Liberia = 430,
        Mali = 466,
        Mauritania = 478,
        Niger = 562,
        Nigeria = 566,
        Saint_Helena = 654,
        Senegal = 686,
        Sierra_Leone = 694,
        Togo = 768,
        Anguilla = 660,
        Antigua_and_Barbuda = 28,
        Aruba = 533,
        Bahamas = 44,
        Barbados = 52,
        Bonaire = 53,
        /// <summary>
        /// The leading underscore is part of the name, so JSON carries "_Sint_Eustatius_and_Saba"
        /// including it.
        /// </summary>
        _Sint_Eustatius_and_Saba = 535,
        British_Virgin_Islands = 92,
        Cayman_Islands = 136,
        Cuba = 192,
        Curaçao = 531,
        Dominica = 212,
        Dominican_Republic = 214,
        Grenada = 308,
        Guadeloupe = 312,
        Haiti = 332,
        Jamaica = 388,
        Martinique = 474,
        Montserrat = 500,
        Puerto_Rico = 630,
        Saint_Barthélemy = 652,
        Saint_Kitts_and_Nevis = 659,
        Saint_Lucia = 662,
        Saint_Martin_French_Part = 663,
        Saint_Vincent_and_the_Grenadines = 670,
        Sint_Maarten_Dutch_part = 534,
        Trinidad_and_Tobago = 780,
        Turks_and_Caicos_Islands = 796,
        United_States_Virgin_Islands = 850,
        Belize = 84,
        Costa_Rica = 188,
        El_Salvador = 222,
        Guatemala = 320,
        Honduras = 340,
        Mexico = 484,
        Nicaragua = 558,
        Panama = 591,
        Argentina = 32,
        Bolivia_Plurinational_State_of = 68,
        Bouvet_Island = 74,
        Brazil = 76,
        Chile = 152,
        Colombia = 170,
        Ecuador = 218,
        Falkland_Islands_Malvinas = 238,
        French_Guiana = 254,
        Guyana = 328,
        Paraguay = 600,
        Peru = 604,
        South_Georgia_and_the_South_Sandwich_Islands = 239,
        Suriname = 740,
        Uruguay = 858,
        Venezuela_Bolivarian_Republic_of = 862,
        Bermuda = 60,
        Canada = 124,
        Greenland = 304,
        Saint_Pierre_and_Miquelon = 666,
        United_States_of_America = 840,
        Antarctica = 10,
        Kazakhstan = 398,
        Kyrgyzstan = 417,
        Tajikistan = 762,
        Turkmenistan = 795,
        Uzbekistan = 860,
        China = 156,
        China_Hong_Kong_Special_Administrative_Region = 344,
        China_Macao_Special_Administrative_Region = 446,
        Democratic_Peoples_Republic_of_Korea = 408,
        Japan = 392,
        Mongolia = 496,
        Republic_of_Korea = 410,
        Brunei_Darussalam = 96,
        Cambodia = 116,
        Indonesia = 360,
        Lao_Peoples_Democratic_Republic = 418,
        Malaysia = 458,
        Myanmar = 104,
        Philippines = 608,
        Singapore = 702,
        Thailand = 764,
        Timor_Leste = 626,
        Viet_Nam = 704,
        Afghanistan = 4,
        Bangladesh = 50,
        Bhutan = 64,
        India = 356,
        Iran_Islamic_Republic_of = 364,
        Maldives = 462,
        Nepal = 524,
        Pakistan = 586,
        Sri_Lanka = 144,
        Armenia = 51,
        Azerbaijan = 31,
        Bahrain = 48,
        Cyprus = 196,
        Georgia = 268,
        Iraq = 368,
        Israel = 376,
        Jordan = 400,
        Kuwait = 414,
        Lebanon = 422,
        Oman = 512,
        Qatar = 634,
        Saudi_Arabia = 682,
        State_of_Palestine = 275,
        Syrian_Arab_Republic = 760,
        Turkey = 792,
        United_Arab_Emirates = 784,
        Yemen = 887,
        Belarus = 112,
        Bulgaria = 100,
        Czechia = 203,
        Hungary = 348,
        Poland = 616,
        Republic_of_Moldova = 498,
        Romania = 642,
        Russian_Federation = 643,
        Slovakia = 703,
        Ukraine = 804,
        Åland_Islands = 248,
        Guernsey = 831,
        Jersey = 832,
        Sark = 680,
        Denmark = 208,
        Estonia = 233,
        Faroe_Islands = 234,
        Finland = 246,
        Iceland = 352,
        Ireland = 372,
        Isle_of_Man = 833,
        Latvia = 428,
        Lithuania = 440,
        Norway = 578,
        Svalbard_and_Jan_Mayen_Islands = 744,
        Sweden = 752,
        United_Kingdom_of_Great_Britain_and_Northern_Ireland = 826,
        Albania = 8,
        Andorra = 20,
        Bosnia_and_Herzegovina = 70,
        Croatia = 191,
        Gibraltar = 292,
        Greece = 300,
        Holy_See = 336,
        Italy = 380,
        Malta = 470,
        Montenegro = 499,
        North_Macedonia = 807,
        Portugal = 620,
        San_Marino = 674,
        Serbia = 688,
        Slovenia = 705,
        Spain = 724,
        Austria = 40,
        Belgium = 56,
        France = 250,
        Germany = 276,
        Liechtenstein = 438,
        Luxembourg = 442,
        Monaco = 492,
        Netherlands = 528,
        Switzerland = 756,
        Australia = 36,
        Christmas_Island = 162,
        Cocos_Keeling_Islands = 166,
        Heard_Island_and_McDonald_Islands = 334,
        New_Zealand = 554,
        Norfolk_Island = 574,
        Fiji = 242,
        New_Caledonia = 540,
        Papua_New_Guinea = 598,
        Solomon_Islands = 90,
        Vanuatu = 548,
        Guam = 316,
        Kiribati = 296,
        Marshall_Islands = 584,
        Micronesia_Federated_States_of = 583,
        Nauru = 520,
        Northern_Mariana_Islands = 580,
        Palau = 585,
        United_States_Minor_Outlying_Islands = 581,
        American_Samoa = 16,
        Cook_Islands = 184,
        French_Polynesia = 258,
        Niue = 570,
        Pitcairn = 612,
        Samoa = 882,
        Tokelau = 772,
        Tonga = 776,
        Tuvalu = 798,
        Wallis_and_Futuna_Islands = 876,
    }

    /// <summary>
    /// Card = 0 is the default and this enum has no unknown member, so an unset tag type reads as
    /// Card.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENTagType
    {
        Card = 0,
        MifareTag = 1,
        Barcode_QRCode = 2,
    }

    /// <summary>
    /// Values run contiguously from Unknown = 0 to Mifare_DESFire = 19, and Unknown is the default,
    /// so a tag kind that was never set reads as Unknown.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENTagKind
    {
        Unknown = 0,
        Propietary = 1,
        Visa = 2,
        VisaElectron = 3,
        Mastercard = 4,
        Maestro = 5,
        JCB = 6,
        Union_Pay = 7,
        American_Express = 8,
        Diners_Club = 9,
        Discover = 10,
        Gasoleo_Bonificado = 11,
        Barcode = 12,
        QRCode = 13,
        NIF = 14,
        Mifare_1K = 15,
        Mifare_4K = 16,
        Mifare_Light = 17,
        Mifare_Ultralight = 18,
        Mifare_DESFire = 19,
    }

    /// <summary>
    /// Movistar = 0 is the first member and so the default, which means an unset operator field
    /// reads as Movistar rather than as absent; values 0 to 26 are contiguous.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENMobileOperator
    {
        Movistar = 0,
        Vodafone = 1,
        Orange = 2,
        Yoigo = 3,
        Carrefour = 4,
        Lebara_On = 5,
        MasMovil_On = 6,
        Euskaltel = 7,
        DigiMobil = 8,
        Simyo = 9,
        Blau = 10,
        TalkOut = 11,
        MundiMovil = 12,
        Hongda = 13,
        HablaFacil = 14,
        HitsMobile = 15,
        LlamaYa_On = 16,
        Orbitel_On = 17,
        LycaMobile = 18,
        Ortel = 19,
        Tuenti = 20,
        JazztelMovil = 21,
        HappyMovil_On = 22,
        GTMobile = 23,
        BestMovil = 24,
        EPlus = 25,
        Allow = 26
    }

    /// <summary>
    /// ByAmount = 0 is the default, so an unset redeem type reads as ByAmount rather than
    /// ByPresents.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENRedeemType
    {
        ByAmount = 0,
        ByPresents = 1,
    }

    /// <summary>
    /// Unknow = 0 is the default, so a payment kind that was never set reads as Unknow; the member
    /// name is serialized exactly as spelled.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENPaymentKind
    {
        Unknow = 0,
        Credit = 1,
        Debit = 2,
    }

    /// <summary>
    /// GenericTag = 0 is the default, so a payment method that was never set reads as GenericTag.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENPaymentMethod
    {
        GenericTag = 0,
        Bizum = 1,
        Paypal = 2,
        Transfer = 3,
        Masterpass = 4
    }

    /// <summary>
    /// Values start at 1 with no zero member, so an unset recharge type is the unnamed 0 and is
    /// written to JSON as a number instead of a name.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENRechargeType
    {
        Mobile = 1,
        EthnicCards = 2,
        InternetPayment = 3,
        PrivateCards = 4,
        DigitalContents = 5,
        SelectableInTerminal = 6,
    }

    /// <summary>
    /// Normal = 0 is the default, and values 1 to 7 follow the member order.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENPaymentType
    {
        Normal = 0,
        Installments = 1,
        Recurring = 2,
        Reauthorization = 3,
        Resubmission = 4,
        Delayed = 5,
        Incremental = 6,
        NoShow = 7
    }

    /// <summary>
    /// Declared without explicit values, so Withholding = 0 and Validation = 1 by position.
    /// Inserting a member before Validation would renumber it for COM clients, while JSON, which
    /// carries names, would be unaffected.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENPreauthorizationType { Withholding, Validation }

    /// <summary>
    /// Device = 0 is the default, so a restart type left unset reads as Device.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENRestartType
    {
        Device = 0,
        Pup = 1,
        Service = 2,
    }

    /// <summary>
    /// Text = 0 is the default, so an unset encoding reads as Text rather than Hex.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENEncoding
    {
        Text = 0,
        Hex = 1,
    }

    /// <summary>
    /// None = 0 is the default reading sensor, so an unset sensor is distinct from every real one
    /// from CardReader = 1 up to NFC = 5.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENReadingSensor
    {
        None = 0,
        CardReader = 1,
        FrontalCamera = 2,
        BackCamera = 3,
        Scanner = 4,
        NFC = 5,
    }

    /// <summary>
    /// Values start at 1 with no zero member, so an unset flash mode is the unnamed 0, serialized
    /// as a number instead of one of the four names.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENFlashMode
    {
        AlwaysOff = 1,
        AlwaysOn = 2,
        StartOff = 3,
        StartOn = 4,
    }

    /// <summary>
    /// Text = 0 is the default, so a receipt type that was never set reads as Text.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENReceiptType
    {
        /// <summary>
        /// RENDARENEncoding also has a member named Text with value 0. The two are distinct types
        /// and only match by number.
        /// </summary>
        Text = 0,
        Html = 1,
        Esc_Pos = 2,
        Image = 3,
    }

    /// <summary>
    /// Unknow = 0 and None = 1 are distinct: default(RENDARENAuthenticationMethod) is Unknow, so a
    /// method that was never filled in does not equal an explicit None.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENAuthenticationMethod
    {
        Unknow = 0,
        None = 1,
        Signature = 2,
        Pin = 3,
        EMV3DSecure = 4,
    }

    /// <summary>
    /// Auto = 0 is the default, so an authentication mode left unset reads as Auto.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENAuthenticationMode
    {
        Auto = 0,
        SolicitedNoAuthentication = 1,
        MOTO = 2,
    }

    /// <summary>
    /// Values run contiguously from Unknow = 0 to Pago_con_cuenta = 49, and Unknow is the default.
    /// Members are written to JSON in their exact spelling, so renaming one changes the strings
    /// peers must send and receive.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENProcessedPaymentMethod
    {
        Unknow = 0,
        Visa_Secure = 1,
        Tradicional_Mundial = 2,
        Finanet = 3,
        Capacidad_FINANET = 4,
        Capacidad_Visa_Secure = 5,
        Tradicional_UE = 6,
        MasterCard_Identity_Check = 7,
        Capacidad_Identity_Check = 8,
        Pago_AMEX = 9,
        Pago_MOTO = 10,
        Pago_JCB = 11,
        Pago_DINERS = 12,
        JCB_JSecure = 13,
        Capacidad_JSecure = 14,
        Domiciliacion = 15,
        Transferencia = 16,
        PayPal = 17,
        SafeKey = 18,
        Capacidad_SafeKey = 19,
        MasterPass_Wallet = 20,
        Bizum = 21,
        UPI_ExpressPay = 22,
        GooglePay = 23,
        ApplePay = 24,
        UPI_SecurePlus = 25,
        Capacidad_Discover = 26,
        Discover_ProtectBuy = 27,
        Discover = 28,
        Amazon_Pay = 29,
        Challenge_Visa = 30,
        Challenge_MasterCard = 31,
        Frictionless_Visa = 32,
        Frictionless_MasterCard = 33,
        Attempt_Visa = 34,
        Attempt_MasterCard = 35,
        Challenge_Amex = 36,
        Challenge_Discover = 37,
        Frictionless_Amex = 38,
        Frictionless_Discover = 39,
        Attempt_Amex = 40,
        Attempt_Discover = 41,
        Pago_DINERS_ProtectBuy = 42,
        Challenge_Diners_ProtectBuy = 43,
        Frictionless_Diners_ProtectBuy = 44,
        Pago_Attempt_Diners_ProtectBuy = 45,
        Challenge_JCB = 46,
        Frictionless_JCB = 47,
        Attempt_JCB = 48,
        Pago_con_cuenta = 49
    }

    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENRedeemablePresentDeliveryType
    {
        /// <summary>
        /// This shares Immediate = 0 with RENDARENPresentDeliveryType, but a numeric cast between
        /// the two maps Deferred (1) to AtSalesCenter (1). Convert by name instead.
        /// </summary>
        Immediate = 0,
        Deferred = 1,
    }

    /// <summary>
    /// HomeDelivery = 2 has no counterpart in RENDARENRedeemablePresentDeliveryType by name or
    /// number, so a numeric cast of it yields an unnamed value 2 there.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENPresentDeliveryType
    {
        Immediate = 0,
        AtSalesCenter = 1,
        HomeDelivery = 2,
    }

    /// <summary>
    /// Terminal = 0 is the default, so an unset closure type reads as Terminal rather than
    /// Commerce.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENClosureType
    {
        Terminal = 0,
        Commerce = 1,
    }

    /// <summary>
    /// Amount = 0 is the default, so a discount whose type is unset reads as Amount, not
    /// Percentage.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENDiscountType
    {
        Amount = 0,
        Percentage = 1,
    }

    /// <summary>
    /// Off = 0 is the default, so an unset shared mode reads as Off.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENSharedMode
    {
        Off = 0,
        Automatic = 1,
        Manual = 2,
    }

    /// <summary>
    /// Payment = 0 is the default, so an unset refund type reads as Payment rather than Recharge.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENPaymentRefundType
    {
        Payment = 0,
        Recharge = 1,
    }

    /// <summary>
    /// None = 0 is the default and is distinct from Unknown_Entry = 1, so an unset reading method
    /// does not equal one reported as an unknown entry.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENReadingMethod
    {
        None = 0,
        Unknown_Entry = 1,
        Chip = 2,
        Stripe = 3,
        Manual = 4,
        Contactless = 5,
        Scanner = 6,
        Camera = 7,
    }

    /// <summary>
    /// Values start at 1, so an unset environment is the unnamed 0, serialized as a number rather
    /// than as Preproduction or Production; no environment is selected by default.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENEnvironment
    {
        Preproduction = 1,
        Production = 2
    }

    /// <summary>
    /// Values run from Spanish = 1 to Turkish = 32 with no zero member, so an unset language is the
    /// unnamed 0 and is written to JSON as a number.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum RENDARENLanguage
    {
        Spanish = 1,
        English = 2,
        French = 3,
        German = 4,
        Catalan = 5,
        Valencian = 6,
        Euskera = 7,
        Galician = 8,
        Portuguese = 9,
        Italian = 10,
        Mexican = 11,
        Dutch = 12,
        Swedish = 13,
        Polish = 14,
        Bulgarian = 15,
        Chinese = 16,
        Croatian = 17,
        Czech = 18,
        Danish = 19,
        Estonian = 20,
        Finnish = 21,
        Greek = 22,
        Hungarian = 23,
        Japanese = 24,
        Latvian = 25,
        Lithuanian = 26,
        Maltese = 27,
        Romanian = 28,
        Russian = 29,
        Slovak = 30,
        Slovenian = 31,
        Turkish = 32,
    }

    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum CodigosResultadoStartTransaction
    {
        /// <summary>
        /// The numbering is implicit: OPERACION_COMPLETADA = 0 up to
        /// ERROR_AL_CONECTAR_CON_EL_SERVIDOR_RENDAREN = 3. Because the default is
        /// OPERACION_COMPLETADA, an unassigned result reads as completed. Add new codes at the end
        /// so COM numbers stay stable.
        /// </summary>
        OPERACION_COMPLETADA, OPERACION_NO_PERMITIDA, ERROR_AL_INICIAR_TRANSACCION, ERROR_AL_CONECTAR_CON_EL_SERVIDOR_RENDAREN
    }

    /// <summary>
    /// The first two members match CodigosResultadoStartTransaction by name and by implicit number,
    /// so a numeric cast between the two enums is consistent only for OPERACION_COMPLETADA and
    /// OPERACION_NO_PERMITIDA.
    /// </summary>
    [Newtonsoft.Json.JsonConverter(typeof(Newtonsoft.Json.Converters.StringEnumConverter))]
    [System.Runtime.InteropServices.ComVisible(true)]
    public enum CodigosResultadoEndTransaction
    {
        /// <summary>
        /// Implicit numbering gives OPERACION_COMPLETADA = 0 and OPERACION_NO_PERMITIDA = 1, so
        /// default(CodigosResultadoEndTransaction) reports completion; appending new codes keeps
        /// both existing numbers.
        /// </summary>
        OPERACION_COMPLETADA, OPERACION_NO_PERMITIDA
    }
    #endregion
}
