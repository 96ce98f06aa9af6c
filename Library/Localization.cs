/*
 * Loads XAML string dictionaries for each language into the application's merged resources and
 * reads strings back from them. The loaders build a relative URI from a path prefix, a culture
 * name and ".xaml". They rely on a missing file making the Source assignment throw IOException,
 * and fall back through parent cultures and en-US. GetLocalizedStringResource finds a key anywhere
 * in the application's resources, so a loader must run before strings are read; each loader call
 * merges at most one more dictionary.
 */
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows;

namespace Welberex.ElroLio.Library
{
    /// <summary>
    /// Provides methods for string resource localization.
    /// </summary>
    /// <remarks>
    ///  The class loads proper string resource dictionary depending on current culture or UI culture specified.
    /// </remarks>
    public static class Localization
    {

        /// <summary>
        /// Returns the localized msg if the resource Key can be resolved, else returns string.empty.
        /// </summary>
        /// <param name="resourceKey">The key of the localized string resource.</param>
        public static String GetLocalizedStringResource(String resourceKey)
        {
            // TryFindResource returns null for an unknown key instead of throwing, and a value
            // that is found is turned into text with ToString.
            Object lookup = Application.Current.TryFindResource(resourceKey);
            return (lookup == null) ? String.Empty : lookup.ToString();
        }

        /// <summary>
        /// Loads string resources defined in the given resource dictionary for the given UI culture.
        /// </summary>
        /// <param name="pathToResourceXaml">The path to the resource file without culture info and file extension.</param>
        public static void LoadStringResourcesForUICulture(String pathToResourceXaml, CultureInfo culture)
        {
            // Uses the assembly that contains this class and passes the invariant culture's name
            // as the neutral culture name.
            LoadStringResourcesForUICulture(Assembly.GetExecutingAssembly(), culture, pathToResourceXaml, CultureInfo.InvariantCulture.Name);
        }

        public static void LoadStringResourcesForUICulture(Assembly executingAssembly, CultureInfo uiCulture, String pathToResourceXaml, String neutralCultureName)
        {
            ResourceDictionary dict = new ResourceDictionary();
            Application app = Application.Current;

            if (String.IsNullOrEmpty(neutralCultureName))
            {
                try
                {
                    // Example: prefix "Lang\Strings." with culture de-AT tries
                    // Lang\Strings.de-AT.xaml, then Lang\Strings.de.xaml, then
                    // Lang\Strings.en-US.xaml; a failure of the last one is not caught.
                    dict.Source = new Uri(pathToResourceXaml + uiCulture.Name + ".xaml", UriKind.Relative);
                }
                catch (System.IO.IOException)
                {
                    try
                    {
                        dict.Source = new Uri(pathToResourceXaml + uiCulture.Parent.Name + ".xaml", UriKind.Relative);
                    }
                    catch (System.IO.IOException)
                    {
                        dict.Source = new Uri(pathToResourceXaml + "en-US.xaml", UriKind.Relative);
                    }
                }
                app.Resources.MergedDictionaries.Add(dict);
            }
            else
            {
                // Use the assembly's NeutralResourcesLanguageAttribute to determine 
                // whether resources need to be loaded
                Object[] attributes =
                    executingAssembly.GetCustomAttributes(typeof(NeutralResourcesLanguageAttribute), true);
                // An attribute on the assembly overrides the neutral name that was passed in.
                if (attributes.Length > 0)
                {
                    NeutralResourcesLanguageAttribute attrib = (NeutralResourcesLanguageAttribute)attributes[0];
                    neutralCultureName = attrib.CultureName;
                }

                // Only load resources if the current culture isn't defined directly
                // in the assembly's resources.
                if (!uiCulture.Name.Equals(neutralCultureName))
                {
                    // Walks up the parent cultures until a dictionary loads. Each step tries the
                    // culture's own file and then en-US, and only when both throw does the outer
                    // catch move to the parent, so an existing en-US file always ends the loop on
                    // the first pass.
                    while (uiCulture != CultureInfo.InvariantCulture)
                    {
                        try
                        {
                            try
                            {
                                dict.Source = new Uri(pathToResourceXaml + uiCulture.Name + ".xaml", UriKind.Relative);
                            }
                            catch (System.IO.IOException)
                            {
                                dict.Source = new Uri(pathToResourceXaml + "en-US.xaml", UriKind.Relative);
                            }
                            app.Resources.MergedDictionaries.Add(dict);

                        }
                        catch (System.IO.IOException)
                        {
                            uiCulture = uiCulture.Parent;
                            continue;
                        }
                        break;
                    }
                }
            }
        }
    }
}
