/*
 * Plays gesture demo clips in the view's MediaElement. The tap clip starts as soon as the control
 * is built, and entering any gesture panel swaps in that gesture's clip and plays it. Because the
 * XAML sets LoadedBehavior to Manual, playback only happens through the Play calls here.
 * StopMediaPlayback lets a host halt and release the media.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
 using System;
using System.Windows.Resources;
using System.Windows.Markup;
namespace ValleLor
{
	public partial class GestureView : System.Windows.Controls.UserControl	
	{
        private ObservableCollection<string> files = new ObservableCollection<string>();
		public GestureView()
		{
		    this.InitializeComponent();
            InitMediaPlayback();
            // The handler is subscribed once for the control's lifetime, so it applies to
            // whichever clip Source currently holds.
            myMediaElement.MediaEnded += new RoutedEventHandler(media_MediaEnded);
		}
        
        private void InitMediaPlayback()
        {
            Uri u = new Uri("1F_Tap.avi", UriKind.Relative);
            myMediaElement.Source = u;
            myMediaElement.Play();
        }
        public void StopMediaPlayback()
        {
            // Checking IsInitialized skips Stop and Close on an element that has not finished
            // initializing; Close also releases the loaded media.
            if (myMediaElement.IsInitialized)
            {
                myMediaElement.Stop();
                myMediaElement.Close();
            }
        }

        void OnMouseEnterPanel(object sender, MouseEventArgs e)
        {
            // Only the ten panels in the XAML route to this handler, so the cast always yields a
            // StackPanel whose x:Name selects the clip.
            StackPanel panel = sender as StackPanel;
            Uri u;
            //Define 10 types of file for our 10 different Panel.
            switch (panel.Name)
            {
                case "OneFingerSelect_Panel":
                    u = new Uri("1F_Tap.avi", UriKind.Relative);
                    break;
                case "OneFingerActivate_Panel":
                    u = new Uri("1F_Activate.avi", UriKind.Relative);
                    break;
                case "OneFingerDrag_Panel":
                    u = new Uri("1F_Drag.avi", UriKind.Relative);
                    break;
                case "TwoFingersPopupMenu_Panel":
                    u = new Uri("2F_Popup.avi", UriKind.Relative);
                    break;
                case "TwoFingersScroll_Panel":
                    u = new Uri("2F_Scroll.avi", UriKind.Relative);
                    break;
                case "TwoFingersZoom_Panel":
                    u = new Uri("2F_zoom_all.avi", UriKind.Relative);
                    break;
                case "TwoFingersRotate_Panel":
                    u = new Uri("2F_Rotation.avi", UriKind.Relative);
                    break;
                case "ThreeFingersLR_Panel":
                    u = new Uri("3F_SwitchPage.avi", UriKind.Relative);
                    break;
                case "ThreeFingersUp_Panel":
                    Version version = Environment.OSVersion.Version;
                    // When Environment.OSVersion reports 6.2, the upward three-finger swipe shows
                    // a different clip; every other version gets the window-switch clip.
                    if (version.Major == 6 && version.Minor == 2)
                    {
                        u = new Uri("3F_Changepage_tab.avi", UriKind.Relative);                        
                    }
                    else
                    {
                        u = new Uri("3F_SwitchWnd.avi", UriKind.Relative);
                    }
                    break;
                case "ThreeFingersDown_Panel":
                    u = new Uri("3F_ReturnDesktop.avi", UriKind.Relative);
                    break;
                // Names not listed above fall back to the same tap clip shown at startup.
                default:
                    u = new Uri("1F_Tap.avi", UriKind.Relative);
                    break;
            }
            // Each entry switches straight to the new clip. The leave handler has no statements,
            // so the last clip keeps playing until another panel is entered.
            myMediaElement.Source = u;
            myMediaElement.Play();
        }

        void media_MediaEnded(object sender, RoutedEventArgs e)
        {
            // Setting the position back to zero on end leaves the element at the clip's start
            // rather than on its last frame.
            myMediaElement.Position = TimeSpan.FromSeconds(0);
        }

        void OnMouseLeavePanel(object sender, MouseEventArgs e)
        {
        }
	}
}
