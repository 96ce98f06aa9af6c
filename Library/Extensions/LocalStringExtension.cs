/*
 * Markup extension that turns a resource key written in XAML into a localized string. In the
 * designer it loads the en-US string dictionary from a relative path and returns the entry, or
 * null if the key is missing. Otherwise it asks Localization.GetLocalizedStringResource, which
 * returns an empty string for an unknown key.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace Welberex.ElroLio.Library.Extensions
{
    /// <summary>
    /// WPF localization extension.
    /// </summary>
    [MarkupExtensionReturnType(typeof(string))]
    public class LocalStringExtension : MarkupExtension
    {
        private String m_sKey;

        /// <summary>
        /// Initializes a new instance of the LocalStringExtension class.
        /// </summary>
        public LocalStringExtension()
        {
            m_sKey = String.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the LocalStringExtension class.
        /// </summary>
        /// <param name="resourceKey">Localization resource key.</param>
        public LocalStringExtension(String resourceKey)
        {
            m_sKey = resourceKey;
        }

        /// <summary>
        /// Gets or sets resource key.
        /// </summary>
        public String ResourceKey
        {
            get
            {
                return m_sKey;
            }
            set
            {
                m_sKey = value;
            }
        }

        /// <summary>
        /// Markup extension service provider.
        /// </summary>
        public override Object ProvideValue(IServiceProvider serviceProvider)
        {
            IProvideValueTarget target = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            // Targets that are not dependency objects skip the designer check and always take the
            // runtime path.
            var dependencyObject = target.TargetObject as DependencyObject;

            if (dependencyObject != null && DesignerProperties.GetIsInDesignMode(dependencyObject))
            {
                var resources = new ResourceDictionary()
                                    {
                                        Source =
                                            new Uri(
                                                @"..\Resources\Languages\StringResources.en-US.xaml",
                                                 UriKind.Relative
                                            )
                                    };

                if (resources.Contains(m_sKey))
                    return resources[m_sKey];
                else
                    return null;
            }
            else
            {
                // The value is produced once, when the XAML is loaded, so it reflects only the
                // dictionaries merged by then.
                return Localization.GetLocalizedStringResource(m_sKey);
            }

        }
    }
}
