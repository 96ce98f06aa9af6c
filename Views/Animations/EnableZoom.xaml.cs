/*
 * Lets bindings, styles or code start and stop the control's "RootStoryboard" animation by setting
 * the IsAnimating dependency property.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Welberex.ElroLio.Views.Animations
{
    public partial class EnableZoom : UserControl
    {
        public EnableZoom()
        {
            InitializeComponent();
        }
  
        // Using a DependencyProperty as the backing store for IsAnimating.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty IsAnimatingProperty =
            DependencyProperty.Register("IsAnimating", typeof(bool), typeof(EnableZoom), new UIPropertyMetadata(new PropertyChangedCallback(OnIsAnimatingChanged)));

        /// <summary>
        /// WPF calls this only when the value actually changes. The default is false, so the
        /// storyboard first begins when the property becomes true.
        /// </summary>
        private static void OnIsAnimatingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            EnableZoom target = d as EnableZoom;
            if (target != null)
            {
                if ((bool)e.NewValue)
                {
                    // FindResource searches this control, then its ancestors and the application
                    // resources, and throws if the key is not found.
                    Storyboard sb = (Storyboard)target.FindResource("RootStoryboard");
                    sb.Begin();
                }
                else
                {
                    Storyboard sb = (Storyboard)target.FindResource("RootStoryboard");
                    sb.Stop();
                }
            }
        }

        /// <summary>
        /// XAML and bindings call GetValue and SetValue directly, bypassing this wrapper, so any
        /// start or stop logic belongs in the callback rather than here.
        /// </summary>
        public bool IsAnimating
        {
            get { return (bool)GetValue(IsAnimatingProperty); }
            set { SetValue(IsAnimatingProperty, value); }
        }
    }
}
