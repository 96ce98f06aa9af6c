/*
 * Wraps a XAML-defined animation in a user control whose bool IsAnimating property starts or stops
 * it. Setting the property runs a change callback that looks up the "RootStoryboard" resource and
 * calls Begin on true or Stop on false.
 */
namespace Welberex.ElroLio.Views.Animations
{
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;

    public partial class AllScroll : UserControl
    {
        public AllScroll()
        {
            this.InitializeComponent();
        }

        public static readonly DependencyProperty IsAnimatingProperty = DependencyProperty.Register(
            "IsAnimating",
            typeof(bool),
            typeof(AllScroll),
            new UIPropertyMetadata(OnIsAnimatingChanged));
        
        /// <summary>
        /// Runs only when the value actually changes. Because the metadata gives no default, the
        /// value starts as false, so the storyboard first begins when IsAnimating is set to true.
        /// </summary>
        private static void OnIsAnimatingChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            AllScroll thisControl = d as AllScroll;
            if((bool)e.NewValue)
            { 
                ((Storyboard)thisControl.FindResource("RootStoryboard")).Begin();
            }
            else //false
            {
                ((Storyboard)thisControl.FindResource("RootStoryboard")).Stop();
            }
        }
        
        public bool IsAnimating
        { 
            get  { return (bool)GetValue(IsAnimatingProperty); } 
            set  { SetValue(IsAnimatingProperty, value); }
        }
    }
}
