/*
 * Turns a ListBox into an animated device picker whose template supplies an items panel, a
 * spotlight element with its own TranslateTransform, and a TransitionPresenter for details.
 * OnApplyTemplate resolves those parts, and OnSelectionChanged drives everything else. It centres
 * the spotlight under the chosen item container, grows that item's content to 1.2 while shrinking
 * the previous one back to 1, and shows the chosen Device's DeviceData with a slide whose
 * direction follows the index change. m_oldSelectedIndex carries the previous selection from one
 * call to the next, with -1 meaning none. Clearing the selection, and any arrange pass while
 * nothing is selected, fades the spotlight out.
 */
using System;
using System.Windows.Controls.Primitives;
using System.Windows.Media.Animation;
using System.Windows.Media;
using System.Windows;
using System.Windows.Controls;

namespace Welberex.ElroLio.Devices
{
    /// <summary>
    /// Item containers are read from the panel's Children by SelectedIndex, so the panel's child
    /// order must match the item order.
    /// </summary>
    public class DevicesListBox : ListBox
    {
        /// <summary>
        /// Grows the selected item's content to 1.2 in 200 ms, starting from its current scale and
        /// slowing towards the end.
        /// </summary>
        private readonly DoubleAnimation m_contentMover;

        /// <summary>
        /// From and To are both 1.2 with zero duration, so the content snaps to full size when
        /// SkipSelectionAnimation is true.
        /// </summary>
        private readonly DoubleAnimation m_contentMoverFast;

        private readonly DoubleAnimation m_contentReturner;

        private readonly DoubleAnimation m_spotlightFadeIn;

        private readonly DoubleAnimation m_spotlightFadeOut;

        /// <summary>
        /// Dips the spotlight from 1 to 0.4 over 300 ms and, through AutoReverse, back to 1, taking
        /// 600 ms in all.
        /// </summary>
        private readonly DoubleAnimation m_spotlightMoveFader;

        private readonly DoubleAnimation m_spotlightMover;

        private readonly DoubleAnimation m_spotlightQuickFadeIn;

        private readonly Library.Utility.Transitions.TranslateTransition m_translateTransition;

        private Panel m_container;

        private double m_itemWidth;

        /// <summary>
        /// Index selected before the current change; -1 means there was none, so the next selection
        /// places the spotlight without sliding it.
        /// </summary>
        private int m_oldSelectedIndex;

        private FrameworkElement m_spotlight;

        private double m_spotlightOffset;

        private TranslateTransform m_spotlightTranslate;

        private Library.Utility.Transitions.TransitionPresenter m_transitionPresenter;

        /// <summary>
        /// Fixed spotlight width used to centre the spotlight under an item: offset = (item width -
        /// 259) / 2.
        /// </summary>
        private const double spotlightWidth = 259;

        /// <summary>
        /// Defaults to true, so by default the fade-in and the growth happen instantly; the
        /// spotlight slide is started whatever this value is.
        /// </summary>
        public static readonly DependencyProperty SkipSelectionAnimationProperty =
            DependencyProperty.Register(
                "SkipSelectionAnimation",
                typeof (bool),
                typeof (DevicesListBox),
                new FrameworkPropertyMetadata(true));

        static DevicesListBox()
        { 
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
                typeof (DevicesListBox),
                new FrameworkPropertyMetadata(typeof (DevicesListBox))
            ); 
        }

        public bool SkipSelectionAnimation
        {
            get { return (bool) GetValue(SkipSelectionAnimationProperty); }
            set { SetValue(SkipSelectionAnimationProperty, value); }
        }

        /// <summary>
        /// Whenever layout arranges the list with nothing selected, the fade-out is restarted;
        /// m_spotlight must already have been resolved by OnApplyTemplate.
        /// </summary>
        protected override Size ArrangeOverride(Size arrangeBounds)
        {
            if (SelectedIndex == -1)
            {
                m_spotlight.BeginAnimation(
                    OpacityProperty,
                    m_spotlightFadeOut
                );
            }

            return base.ArrangeOverride(arrangeBounds);
        }

        /// <summary>
        /// Items added or removed before the selected one move it without a selection change, so
        /// the previous index follows it here.
        /// </summary>
        protected override void OnItemsChanged(System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            base.OnItemsChanged(e);
            m_oldSelectedIndex = SelectedIndex;
        }

        public DevicesListBox()
        {
            m_spotlightFadeIn = new DoubleAnimation(
                1,
                new Duration(
                    TimeSpan.FromMilliseconds(200))
            );

            // Holds opacity at 1 at once; it is used instead of the 200 ms fade-in when
            // SkipSelectionAnimation is true.
            m_spotlightQuickFadeIn = new DoubleAnimation(
                1,
                1,
                new Duration(
                    TimeSpan.FromMilliseconds(0))
            );

            m_spotlightFadeOut = new DoubleAnimation(
                0,
                new Duration(
                    TimeSpan.FromMilliseconds(300))
            );

            m_spotlightMover = new DoubleAnimation(
                0,
                new Duration(
                    TimeSpan.FromMilliseconds(300))
            );

            m_spotlightMoveFader = new DoubleAnimation(
                1,
                0.4,
                new Duration(
                    TimeSpan.FromMilliseconds(300))
            );

            m_contentMover = new DoubleAnimation(
                1.2,
                new Duration(
                    TimeSpan.FromMilliseconds(200))
            );

            m_contentMoverFast = new DoubleAnimation(
                1.2,
                1.2,
                new Duration(
                    TimeSpan.FromMilliseconds(0))
            );

            m_contentReturner = new DoubleAnimation(
                1,
                new Duration(
                    TimeSpan.FromMilliseconds(200))
            );

            SelectionMode = SelectionMode.Single;

            m_spotlightMover.AccelerationRatio = 0.5;
            m_spotlightMover.DecelerationRatio = 0.5;

            m_spotlightMoveFader.AccelerationRatio = 0.5;
            m_spotlightMoveFader.DecelerationRatio = 0.5;
            m_spotlightMoveFader.AutoReverse = true;

            m_contentMover.DecelerationRatio = 0.5;
            m_contentReturner.DecelerationRatio = 0.5;

            // One instance is shared by every change of details; later code changes only its
            // StartPoint, to (1,0) or (-1,0).
            m_translateTransition = new Library.Utility.Transitions.TranslateTransition
            {
                Duration = new Duration(TimeSpan.FromMilliseconds(400)),
                StartPoint = new Point(1, 0)
            };

            m_oldSelectedIndex = SelectedIndex;
        }

        /// <summary>
        /// A missing or mistyped part leaves its field null, and the code that uses these fields
        /// does not check them, so the template must supply all four parts.
        /// </summary>
        public override void OnApplyTemplate()
        {
            m_container = Template.FindName("PART_ItemsContainer", this) as Panel;
            m_spotlight = Template.FindName("PART_Spotlight", this) as FrameworkElement;
            m_spotlightTranslate = Template.FindName("PART_SpotlightTranslate", this) as TranslateTransform;
            m_transitionPresenter = Template.FindName("PART_DeviceContentPresenter", this) as Library.Utility.Transitions.TransitionPresenter;
            
            base.OnApplyTemplate();
        }

        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
        {
            // AddedItems is empty when the selection was cleared, and single selection mode means
            // at most one item is added.
            if (e.AddedItems.Count > 0)
            {
                m_itemWidth = m_container.Children[SelectedIndex].RenderSize.Width;
                // Example: an item 300 wide gives (300 - 259) * 0.5 = 20.5, which centres the
                // spotlight; an item narrower than 259 gives a negative offset.
                m_spotlightOffset = (m_itemWidth - spotlightWidth) * 0.5;

                Point p = m_container.Children[SelectedIndex].TransformToAncestor(m_container).Transform(new Point(0, 0));

                // First selection: the spotlight jumps straight to the item and the details slide
                // from (-1,0).
                if (m_oldSelectedIndex == -1)
                {
                    m_spotlightTranslate.X = p.X + m_spotlightOffset;
                    m_translateTransition.StartPoint = new Point(-1, 0);
                }
                else
                {
                    // Later selections slide the spotlight from its current X to the new one,
                    // easing in and out.
                    m_spotlightMover.To = p.X + m_spotlightOffset;

                    m_spotlightTranslate.BeginAnimation(
                        TranslateTransform.XProperty,
                        m_spotlightMover
                    );

                    m_spotlight.BeginAnimation(
                        OpacityProperty,
                        m_spotlightMoveFader
                    );

                    // Moving to a higher index uses (1,0); moving to a lower or equal one uses
                    // (-1,0).
                    if (m_oldSelectedIndex < SelectedIndex)
                        m_translateTransition.StartPoint = new Point(1, 0);
                    else
                        m_translateTransition.StartPoint = new Point(-1, 0);

                }

                ListBoxItem selectedItem = m_container.Children[SelectedIndex] as ListBoxItem;

                // If the container is not a ListBoxItem, the method returns here, so the scaling,
                // the details, m_oldSelectedIndex and the base handler are all left untouched.
                if (selectedItem == null)
                    return;

                // Both named scale transforms of the item template, PART_ContentScaler and
                // PART_ContentShadowSlideScaler, are scaled on X and Y, so the item and its shadow
                // grow evenly.
                if (!SkipSelectionAnimation)
                {
                    // A later selection keeps the opacity dip started above, which ends at 1.
                    if (m_oldSelectedIndex == -1)
                        m_spotlight.BeginAnimation(
                            OpacityProperty,
                            m_spotlightFadeIn
                        );

                    (selectedItem.Template.FindName("PART_ContentScaler", selectedItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleXProperty, m_contentMover);
                    (selectedItem.Template.FindName("PART_ContentScaler", selectedItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleYProperty, m_contentMover);
                    (selectedItem.Template.FindName("PART_ContentShadowSlideScaler", selectedItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleXProperty, m_contentMover);
                    (selectedItem.Template.FindName("PART_ContentShadowSlideScaler", selectedItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleYProperty, m_contentMover);
                }
                else
                {
                    m_spotlight.BeginAnimation(
                        OpacityProperty,
                        m_spotlightQuickFadeIn
                    );

                    (selectedItem.Template.FindName("PART_ContentScaler", selectedItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleXProperty, m_contentMoverFast);
                    (selectedItem.Template.FindName("PART_ContentScaler", selectedItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleYProperty, m_contentMoverFast);
                    (selectedItem.Template.FindName("PART_ContentShadowSlideScaler", selectedItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleXProperty, m_contentMoverFast);
                    (selectedItem.Template.FindName("PART_ContentShadowSlideScaler", selectedItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleYProperty, m_contentMoverFast);
                }

                // The previous item is shrunk back only if there was one, and its template must
                // hold the same two named transforms.
                if (m_oldSelectedIndex > -1)
                {
                    ListBoxItem oldItem = m_container.Children[m_oldSelectedIndex] as ListBoxItem;
                    if (oldItem != null)
                    {
                        (oldItem.Template.FindName("PART_ContentScaler", oldItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleXProperty, m_contentReturner);
                        (oldItem.Template.FindName("PART_ContentScaler", oldItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleYProperty, m_contentReturner);
                        (oldItem.Template.FindName("PART_ContentShadowSlideScaler", oldItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleXProperty, m_contentReturner);
                        (oldItem.Template.FindName("PART_ContentShadowSlideScaler", oldItem) as ScaleTransform).BeginAnimation(ScaleTransform.ScaleYProperty, m_contentReturner);
                    }
                }

                // SelectedItem must be a Device or the cast throws; only its DeviceData is shown.
                m_transitionPresenter.Content = ((Device)SelectedItem).DeviceData;

                // The transition is attached once, after the first content has been set, and then
                // reused.
                if (m_transitionPresenter.Transition == null)
                    m_transitionPresenter.Transition = m_translateTransition;
            }
            else
            {
                m_transitionPresenter.Content = null;
                m_spotlight.BeginAnimation(
                    OpacityProperty,
                    m_spotlightFadeOut
                );
            }

            m_oldSelectedIndex = SelectedIndex;

            // The base call runs last, so SelectionChanged handlers see the animations already
            // started.
            base.OnSelectionChanged(e);
        }
    }
}
