/*
 * Merges a language-specific XAML string dictionary into the application resources and reads
 * strings back from them. LoadStringResourcesForUICulture builds a file name from a path prefix, a
 * culture name and ".xaml". When setting the source throws IOException it falls back to other
 * culture names and then en-US, and adds the result to
 * Application.Current.Resources.MergedDictionaries. GetLocalizedStringResource reads keys back
 * through the application resource lookup. LocalizationUtility maps a Windows language ID to the
 * culture whose file should be requested, folding regional variants onto one representative.
 */
using System;
using System.Linq;
using System.Windows;
using System.Reflection;
using System.Resources;
using System.IO;
using System.Globalization;

namespace ValleLor.Library
{
    public static class Localization
    {
        /// <summary>
        /// TryFindResource searches the application resources including merged dictionaries; a
        /// missing key yields String.Empty rather than null.
        /// </summary>
        public static String GetLocalizedStringResource(string resourceKey)
        {
            object resourceValue = Application.Current.TryFindResource(resourceKey);
            if (resourceValue != null)
            {
                return resourceValue.ToString();
            };

            return String.Empty;
        }

        /// <summary>
        /// Uses the assembly containing this code and the invariant culture's name as the neutral
        /// culture name.
        /// </summary>
        public static void LoadStringResourcesForUICulture(string pathToResourceXaml, CultureInfo culture)
        {
            LoadStringResourcesForUICulture(Assembly.GetExecutingAssembly(),
                                            culture,
                                            pathToResourceXaml,
                                            CultureInfo.InvariantCulture.Name);
        }

        /// <summary>
        /// The culture name is appended directly to pathToResourceXaml, e.g. prefix "Lang/" with
        /// fr-FR requests "Lang/fr-FR.xaml". An empty neutral name always loads some file; a
        /// non-empty one may skip loading entirely.
        /// </summary>
        public static void LoadStringResourcesForUICulture(Assembly executingAssembly,
                                                           CultureInfo uiCulture,
                                                           string pathToResourceXaml,
                                                           string neutralCultureName)
        {
            // Only this dictionary's Source changes between attempts, so at most one dictionary is
            // added per call; repeated calls append more, and WPF lookup prefers the most recently
            // merged one for duplicate keys.
            ResourceDictionary stringResources = new ResourceDictionary();
            Application app = Application.Current;

            if (string.IsNullOrEmpty(neutralCultureName))
            {
                try
                {
                    // Setting Source loads the file at once, so a missing file is expected to
                    // surface here as IOException, which moves on to the next fallback.
                    stringResources.Source = new Uri(pathToResourceXaml + uiCulture.Name + ".xaml", UriKind.Relative);
                }
                catch (IOException)
                {
                    // Second attempt uses the parent culture, e.g. de-AT falls back to de.xaml;
                    // the en-US attempt after it is not guarded, so its exception reaches the
                    // caller.
                    try
                    {
                        //Resource with such culture name does not exist 
                        //then try to load it by ignoring current culture 
                        //more info about CultureInfo:
                        //http://blogs.msdn.com/b/bclteam/p/archive/2007/06/26/what-s-in-a-culture-name-non-specific-cultures-p-r-single.aspx
                        stringResources.Source = new Uri(pathToResourceXaml + uiCulture.Parent.Name + ".xaml", UriKind.Relative);
                    }
                    catch (IOException)
                    {
                        //Resourse either with such culture name nor with its part exist 
                        //then load LoadInvariantResources() //en
                        stringResources.Source = new Uri(pathToResourceXaml + "en-US.xaml", UriKind.Relative);
                    }
                }
                app.Resources.MergedDictionaries.Add(stringResources);
            }
            else
            {
                //Check if the current culture is the applications default so that no language 
                //specific resource file should be loaded. The system will use the built-in neutral 
                //resources from the main assembly assembly

                object[] attribs =
                  executingAssembly.GetCustomAttributes(typeof(NeutralResourcesLanguageAttribute), true);

                // Only the first NeutralResourcesLanguageAttribute counts; if the assembly has
                // none, the passed neutralCultureName stays.
                foreach (var attrib in attribs)
                {
                    NeutralResourcesLanguageAttribute langAttrib =
                       (NeutralResourcesLanguageAttribute)attrib;
                    neutralCultureName = langAttrib.CultureName;
                    break;
                }

                // Ordinal, case-sensitive match: with neutral en-US, UI culture en-US loads
                // nothing while en-GB enters the loop.
                if (!uiCulture.Name.Equals(neutralCultureName))
                {
                    // CultureInfo has no equality operator, so this compares references; the loop
                    // ends after the first successful Add or on reaching the invariant culture
                    // instance.
                    while (uiCulture != CultureInfo.InvariantCulture)
                    {
                        try
                        {
                            try
                            {
                                // If this assignment throws IOException, the inner catch
                                // hands it to the parent walk while the culture has a parent
                                // language, and substitutes en-US only at a neutral culture.
                                stringResources.Source = new Uri(pathToResourceXaml + uiCulture.Name + ".xaml", UriKind.Relative);
                            }
                            catch (IOException)
                            {
                                if (uiCulture.Parent != CultureInfo.InvariantCulture)
                                {
                                    throw;
                                }
                                //Resourse either with such culture name nor with its part exist 
                                //then load LoadInvariantResources() //en
                                stringResources.Source = new Uri(pathToResourceXaml + "en-US.xaml", UriKind.Relative);
                            }

                            app.Resources.MergedDictionaries.Add(stringResources);
                        }
                        catch (IOException)
                        {
                            // The regional file is missing: step to the parent culture, e.g.
                            // fr-CA to fr, and retry.
                            uiCulture = uiCulture.Parent;
                            continue;
                        }
                        break;
                    }
                }
            }
        }
    }
    internal class LocalizationUtility
    {
        /// <summary>
        /// Collapses regional variants onto one ID per language, then calls
        /// CultureInfo.GetCultureInfo, which returns a cached read-only culture. Example: 0x2C0A
        /// (SPANISH_ARGENTINA) returns the culture for 0x0C0A; any unlisted ID falls to 0x409.
        /// </summary>
        internal static CultureInfo GetUICulture(int lcid)
        {
            int cultureID;
            //Set default language file 
            switch (lcid)
            {
                // Every Arabic regional ID shares the file of 0x3801 (ARABIC_UAE), not the first
                // ID listed.
                case 0x401: /*ARABIC_SAUDI_ARABIA*/ case 0x801: /*ARABIC_IRAQ*/
                case 0xc01: /*ARABIC_EGYPT*/ case 0x1001: /*ARABIC_LIBYA*/ case 0x1401: /*ARABIC_ALGERIA*/
                case 0x1801: /*ARABIC_MOROCCO*/ case 0x1c01: /*ARABIC_TUNISIA*/ case 0x2001: /*ARABIC_OMAN*/
                case 0x2401: /*ARABIC_YEMEN*/ case 0x2801: /*ARABIC_SYRIA*/ case 0x2c01: /*ARABIC_JORDAN*/
                case 0x3001: /*ARABIC_LEBANON*/ case 0x3401: /*ARABIC_KUWAIT*/ case 0x3801: /*ARABIC_UAE*/
                case 0x3c01: /*ARABIC_BAHRAIN*/ case 0x4001: /*ARABIC_QATAR*/
                    {
                        cultureID = 0x3801;
                        break;
                    }
                // Chinese splits three ways: 0x804 with 0x1004, 0x404 alone, and Hong Kong, Macau
                // and the neutral traditional ID under 0xc04.
                case 0x804: /*CHINESE_PRC*/ case 0x1004: /*CHINESE_SINGAPORE*/ { cultureID = 0x804; break; }
                case 0x404: /*CHINESE_TRADITIONAL*/ { cultureID = 0x404; break; }
                case 0xc04: /*CHINESE_HONGKONG*/ case 0x1404: /*CHINESE_MACAU*/ case 0x7c04: /*CHINESE_TRADITIONAL_NEUTRAL*/
                    {
                        cultureID = 0xc04;
                        break;
                    }
                case 0x41a: /*CROATIAN*/ case 0x101a: /*CROATIAN_BOSNIA*/ { cultureID = 0x41a; break; }
                case 0x405: /*CZECH*/ { cultureID = 0x405; break; }
                case 0x406: /*DANISH*/ { cultureID = 0x406; break; }
                case 0x413: /*DUTCH_STANDARD*/ case 0x813: /*DUTCH_BELGIAN*/ { cultureID = 0x413; break; }
                case 0x40b: /*FINNISH*/ { cultureID = 0x40b; break; }
                case 0xc0c: /*FRENCH_CANADIAN*/ { cultureID = 0xc0c; break; }
                case 0x40c: /*FRENCH_STANDARD*/ case 0x80c: /*FRENCH_BELGIAN*/
                case 0x100c: /*FRENCH_SWISS*/ case 0x140c: /*FRENCH_LUXEMBOURG*/ case 0x180c: /*FRENCH_MONACO*/
                    {
                        cultureID = 0x40c;
                        break;
                    }
                case 0x407: /*GERMAN_STANDARD*/ case 0x807: /*GERMAN_SWISS*/ case 0xc07: /*GERMAN_AUSTRIAN*/
                case 0x1007: /*GERMAN_LUXEMBOURG*/ case 0x1407: /*GERMAN_LIECHTENSTEIN*/ { cultureID = 0x407; break; }
                case 0x408: /*GREEK*/ { cultureID = 0x408; break; }
                case 0x40d: /*HEBREW*/ { cultureID = 0x40d; break; }
                case 0x40e: /*HUNGARIAN*/ { cultureID = 0x40e; break; }
                case 0x421: /*INDONESIAN*/ { cultureID = 0x421; break; }
                case 0x410: /*ITALIAN_STANDARD*/ case 0x810: /*ITALIAN_SWISS*/ { cultureID = 0x410; break; }
                case 0x411: /*JAPANESE*/ { cultureID = 0x411; break; }
                case 0x412: /*KOREAN*/ { cultureID = 0x412; break; }
                case 0x414: /*NORWEGIAN_BOKMAL*/ case 0x814: /*NORWEGIAN_NYNORSK*/ { cultureID = 0x414; break; }
                case 0x415: /*POLISH*/ { cultureID = 0x415; break; }
                // The two Portuguese variants stay separate, each with its own file.
                case 0x416: /*PORTUGUESE_BRAZILIAN*/ { cultureID = 0x416; break; }
                case 0x816: /*PORTUGUESE_STANDARD*/ { cultureID = 0x816; break; }
                case 0x418: /*Romanian*/ { cultureID = 0x418; break; }
                case 0x419: /*RUSSIAN*/ { cultureID = 0x419; break; }
                case 0x41b: /*SLOVAK*/ { cultureID = 0x41b; break; }
                case 0x424: /*SLOVENIAN*/ { cultureID = 0x424; break; }
                case 0x080A: /*SPANISH_MEXICAN*/ { cultureID = 0x080A; break; }
                case 0x0C0A: /*SPANISH_MODERN*/ case 0x100A: /*SPANISH_GUATEMALA*/ case 0x140A: /*SPANISH_COSTARICA*/
                case 0x180A: /*SPANISH_PANAMA*/ case 0x1C0A: /*SPANISH_DOMINICAN_REPUBLIC*/
                case 0x200A: /*SPANISH_VENEZUELA*/ case 0x240A: /*SPANISH_COLOMBIA*/ case 0x280A: /*SPANISH_PERU*/
                case 0x2C0A: /*SPANISH_ARGENTINA*/ case 0x300A: /*SPANISH_ECUADOR*/ case 0x340A: /*SPANISH_CHILE*/
                case 0x380A: /*SPANISH_URUGUAY*/ case 0x3C0A: /*SPANISH_PARAGUAY*/ case 0x400A: /*SPANISH_BOLIVIA*/
                case 0x440A: /*SPANISH_EL_SALVADOR*/ case 0x480A: /*SPANISH_HONDURAS*/
                case 0x4c0A: /*SPANISH_NICARAGUA*/ case 0x500A: /*SPANISH_PUERTO_RICO*/ case 0x540A: /*SPANISH_US*/
                    {
                        cultureID = 0x0C0A;
                        break;
                    }
                case 0x41d: /*SWEDISH*/ case 0x81d: /*SWEDISH_FINLAND*/ { cultureID = 0x41d; break; }
                case 0x41e: /*THAI*/ { cultureID = 0x41e; break; }
                case 0x41f: /*TURKISH*/ { cultureID = 0x41f; break; }
                // Any unlisted ID lands here, so the switch itself never fails; GetCultureInfo can
                // still throw for an ID the system does not know.
                default: { cultureID = 0x409; break; } // LANG_ENGLISH
            }

            return CultureInfo.GetCultureInfo(cultureID);
        }
    }
}
