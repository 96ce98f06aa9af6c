/*
 * A user control whose IsAnimating dependency property drives an animation: each change of the
 * property starts or stops the storyboard resource keyed "RootStoryboard", so the animation can
 * follow a binding or a value set in code.
 */
namespace Welberex.ElroLio.Views.Animations {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media.Animation;
    
    /// <summary>
    /// Interaction logic for DoubleClickSpeed.xaml
    /// </summary>
    public partial class DoubleClickSpeed : UserControl {
        
        /// <summary>
        /// No default value is given, so IsAnimating starts as false and nothing runs until it is
        /// first set to true.
        /// </summary>
        public static readonly DependencyProperty IsAnimatingProperty = DependencyProperty.Register(
               "IsAnimating",
               typeof(bool),
               typeof(DoubleClickSpeed),
               new UIPropertyMetadata(OnIsAnimatingChanged));
        
        public DoubleClickSpeed() {
            this.InitializeComponent();
        }

        #region IsAnimating
        /// <summary>
        /// Gets or sets whether or not this control is animating.
        /// </summary>
        public bool IsAnimating {
            get { return (bool)this.GetValue(IsAnimatingProperty); }
            set { this.SetValue(IsAnimatingProperty, value); }
        }

        /// <summary>
        /// Runs only when the value actually changes; FindResource throws if no resource with that
        /// key exists on the control or its ancestors.
        /// </summary>
        private static void OnIsAnimatingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            DoubleClickSpeed c = d as DoubleClickSpeed;
            if (c != null) {
                if (((bool)e.NewValue) == true)
                    ((Storyboard)c.FindResource("RootStoryboard")).Begin();
                else
                    ((Storyboard)c.FindResource("RootStoryboard")).Stop();
            }
        }
        #endregion
    }
}
