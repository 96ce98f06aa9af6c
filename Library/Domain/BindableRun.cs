/*
 * Adds a BoundText dependency property to Run whose change callback copies each new value into
 * Text, so binding BoundText sets the displayed text, while edits made to Text are not copied
 * back.
 */
using System.Windows;
using System.Windows.Documents;

namespace Welberex.ElroLio.Library.Domain
{
    public class BindableRun : Run
    {
        public string BoundText
        {
            get
            {
                return (string)this.GetValue(BoundTextProperty);
            }
            set
            {
                this.SetValue(BoundTextProperty, value);
            }
        }

        public static readonly DependencyProperty BoundTextProperty = DependencyProperty.Register(
              "BoundText", typeof(string), typeof(BindableRun),
              new PropertyMetadata(OnBoundTextChanged));

        private static void OnBoundTextChanged(DependencyObject d,
             DependencyPropertyChangedEventArgs e)
        {
            ((Run)d).Text = (string)e.NewValue;
        }
    }
}
