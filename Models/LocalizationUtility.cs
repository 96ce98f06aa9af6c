/*
 * Maps a Windows locale identifier to a user interface CultureInfo through a fixed lookup table.
 * Some identifiers pass through unchanged, many regional variants are folded onto one culture of
 * the same language, and anything not listed falls back to 1033.
 */
using System.Globalization;

namespace Welberex.ElroLio.Models
{
    /// <summary>
    /// Internal class with one static method and no state, so calls need no instance or setup.
    /// </summary>
    class LocalizationUtility
    {
        /// <summary>
        /// The switch assigns cultureId on every path, including default, so GetCultureInfo always
        /// gets a value. It returns a cached read-only instance, so a caller that wants to change
        /// it must clone it first.
        /// </summary>
        internal static CultureInfo GetUICulture(int lcid)
        {
            int cultureId;

            //if LOCALE_PRIMARYLANGID loword of culture is same as sublangid then this is should be type
            // one eg English canada clid 4105 LANG_ENGLISH OR CLID1033 and subLANG_EN.
            switch ( lcid )
            {
                // An identifier packs sublanguage times 1024 plus primary language. So 1025 (1 x
                // 1024 + 1), 2049, 3073 and the other listed entries with primary language 1, up
                // to 16385, all map to 14337 (13 x 1024 + 1).
                case 1025: cultureId = 14337; break;
                case 1026: cultureId = 1033; break;
                case 1027: cultureId = 1033; break;
                case 1028: cultureId = 1028; break;
                case 1029: cultureId = 1029; break;
                case 1030: cultureId = 1030; break;
                case 1031: cultureId = 1031; break;
                case 1032: cultureId = 1032; break;
                case 1033: cultureId = 1033; break;
                // Not every variant follows its primary language: 1034 has primary language 10
                // like 3082 (3 x 1024 + 10) but is sent to 1033, while 4106, 5130 and later
                // primary-language-10 entries go to 3082.
                case 1034: cultureId = 1033; break;
                case 1035: cultureId = 1035; break;
                case 1036: cultureId = 1036; break;
                case 1037: cultureId = 1037; break;
                case 1038: cultureId = 1038; break;
                case 1039: cultureId = 1033; break;
                case 1040: cultureId = 1040; break;
                case 1041: cultureId = 1041; break;
                case 1042: cultureId = 1042; break;
                case 1043: cultureId = 1043; break;
                case 1044: cultureId = 1044; break;
                case 1045: cultureId = 1045; break;
                case 1046: cultureId = 1046; break;
                case 1047: cultureId = 1033; break;
                case 1048: cultureId = 1048; break;
                case 1049: cultureId = 1049; break;
                case 1050: cultureId = 1050; break;
                case 1051: cultureId = 1051; break;
                case 1052: cultureId = 1033; break;
                case 1053: cultureId = 1053; break;
                case 1054: cultureId = 1054; break;
                case 1055: cultureId = 1055; break;
                case 1056: cultureId = 1033; break;
                case 1057: cultureId = 1057; break;
                case 1058: cultureId = 1033; break;
                case 1059: cultureId = 1033; break;
                case 1060: cultureId = 1060; break;
                case 2049: cultureId = 14337; break;
                case 2052: cultureId = 2052; break;
                // Example: 2055 is 2 x 1024 + 7, and the same primary language 7 gives 1031 (1 x
                // 1024 + 7), so 2055, 3079, 4103 and 5127 all resolve to 1031.
                case 2055: cultureId = 1031; break;
                case 2058: cultureId = 2058; break;
                case 2059: cultureId = 1033; break;
                case 2060: cultureId = 1036; break;
                case 2064: cultureId = 1040; break;
                case 2065: cultureId = 1033; break;
                case 2066: cultureId = 1033; break;
                case 2067: cultureId = 1043; break;
                case 2068: cultureId = 1044; break;
                case 2069: cultureId = 1033; break;
                case 2070: cultureId = 2070; break;
                case 2077: cultureId = 1053; break;
                case 3073: cultureId = 14337; break;
                case 3076: cultureId = 3076; break;
                case 3079: cultureId = 1031; break;
                case 3082: cultureId = 3082; break;
                case 3083: cultureId = 1033; break;
                case 3084: cultureId = 3084; break;
                case 4097: cultureId = 14337; break;
                // Primary language 4 is split three ways: 4100 (4 x 1024 + 4) goes to 2052, 31748
                // goes to 3076, and 1028 keeps its own value.
                case 4100: cultureId = 2052; break;
                case 4103: cultureId = 1031; break;
                case 4106: cultureId = 3082; break;
                case 4107: cultureId = 1033; break;
                case 4108: cultureId = 1036; break;
                case 4122: cultureId = 1050; break;
                case 5121: cultureId = 14337; break;
                case 5124: cultureId = 3076; break;
                case 5127: cultureId = 1031; break;
                case 5130: cultureId = 3082; break;
                case 5131: cultureId = 1033; break;
                case 5132: cultureId = 1036; break;
                case 6145: cultureId = 14337; break;
                case 6154: cultureId = 3082; break;
                case 6155: cultureId = 1033; break;
                case 6156: cultureId = 1036; break;
                case 7169: cultureId = 14337; break;
                case 7178: cultureId = 3082; break;
                case 8193: cultureId = 14337; break;
                case 8202: cultureId = 3082; break;
                case 9217: cultureId = 14337; break;
                case 9226: cultureId = 3082; break;
                case 10241: cultureId = 14337; break;
                case 10250: cultureId = 3082; break;
                case 11265: cultureId = 14337; break;
                case 11274: cultureId = 3082; break;
                case 12289: cultureId = 14337; break;
                case 12298: cultureId = 3082; break;
                case 13313: cultureId = 14337; break;
                case 13322: cultureId = 3082; break;
                case 14337: cultureId = 14337; break;
                case 14346: cultureId = 3082; break;
                case 15361: cultureId = 14337; break;
                case 15370: cultureId = 3082; break;
                case 16385: cultureId = 14337; break;
                case 16394: cultureId = 3082; break;
                case 17418: cultureId = 3082; break;
                case 18442: cultureId = 3082; break;
                case 19466: cultureId = 3082; break;
                case 20490: cultureId = 3082; break;
                case 21514: cultureId = 3082; break;
                case 31748: cultureId = 3076; break;
                // Any identifier missing from the table ends up here and yields 1033, for example
                // 4105 (4 x 1024 + 9). Several listed ones, such as 1026 and 1039, also resolve to
                // 1033.
                default: cultureId = 1033; break;
            }

            return CultureInfo.GetCultureInfo(cultureId);
        }

    }
}
