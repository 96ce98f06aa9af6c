/*
 * XAML markup extension that turns a resource key into a localized string. At design time it reads
 * the en-US string dictionary directly; otherwise it asks Localization for the string.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Markup;

namespace ValleLor.Library.Extensions
{
    // This is a subclass of markup extension. This is what allows property to look like this:
    // {ValleLor:LocalString ui_name}

    // This means that ValleLor can take the key, and lookup something in a resource dictionary, and place that in its place.
    [MarkupExtensionReturnType(typeof(string))]
    public class LocalStringExtension : MarkupExtension
    {
        #region private members
        private string m_sKey;      // The key that we are trying to look up.
        #endregion

        #region constructors
        // Initializes a new instance of the LocalizedStringResource class.
        public LocalStringExtension()
        {
            // With the parameterless form, the key stays empty until ResourceKey is set from XAML.
            m_sKey = string.Empty;
        }
        
        /// <summary>
        /// Initializes a new instance of the LocalizedStringResouce class.
        /// </summary>
        /// <param name="resourceKey">The resource key.</param>
        public LocalStringExtension(string resourceKey)
        {
            // A positional argument in the markup arrives through this constructor.
            this.m_sKey = resourceKey;
        }

        #endregion

        #region properties
        /// <summary>
        /// Get or Set the resource key.
        /// </summary>
        public string ResourceKey
        {
            get { return m_sKey; }
            // This setter lets XAML give the key as ResourceKey=… instead of positionally.
            set { m_sKey = value; }
        }

        #endregion

        #region method overrides
        /// <summary>
        /// When implemented in a derived class, returns an object that is provided as the value of the target property for this markup extension.
        /// </summary>
        /// <param name="serviceProvider">A service provider helper that can provide services for the markup extension.</param>
        /// <returns>The object value to set on the property where the extension is applied.</returns>
        public override object ProvideValue(IServiceProvider serviceProvider)
        {
            // TargetObject is the object whose property is being set. When it is not a
            // DependencyObject, the designer check cannot run and the normal lookup is used.
            var target = (IProvideValueTarget)serviceProvider.GetService(typeof(IProvideValueTarget));
            var dependencyObject = target.TargetObject as DependencyObject;

            if (dependencyObject != null && DesignerProperties.GetIsInDesignMode(dependencyObject))
            {
                // A key that is missing from this dictionary yields null, so the designer shows no
                // text for it.
                var resources = new ResourceDictionary{ Source = new Uri(@"..\Resources\Languages\StringResources.en-US.xaml", UriKind.Relative) };

                if (resources.Contains(m_sKey))
                {
                    return resources[m_sKey];
                }

                return null;
            }

            // Outside the designer, the key is passed to Localization unchanged.
            return Localization.GetLocalizedStringResource(m_sKey);
        }

        #endregion
    }
}
