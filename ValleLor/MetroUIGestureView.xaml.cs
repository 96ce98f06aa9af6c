/*
 * Shows a gesture preview video in one MediaElement and swaps the clip when the mouse enters an
 * option panel. The element's Tag string holds the playback mode that MediaEnded reads. "Normal"
 * rewinds the current clip, and "PlayList" advances through files and wraps around. The top-edge
 * panel starts the playlist and the other panels play single clips. Leaving any panel resets the
 * mode to "Normal".
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace ValleLor
{
    /// <summary>
    /// Interaction logic for MetroUIGestureView.xaml
    /// </summary>
    public partial class MetroUIGestureView : UserControl
    {
        /// <summary>
        /// Played in index order by MediaEnded, so list order sets the sequence.
        /// </summary>
        private ObservableCollection<string> files = new ObservableCollection<string>();
        /// <summary>
        /// Only ever grows; reads wrap with a modulo over files.Count.
        /// </summary>
        private int index = 0;
        public MetroUIGestureView()
        {
            InitializeComponent();
            InitMediaPlayback();
            this.files.Add("1F_appbar_top.avi");
            this.files.Add("1F_appbar_down.avi");
            myMediaElement.MediaEnded += new RoutedEventHandler(media_MediaEnded);
        }

        /// <summary>
        /// LoadedBehavior is Manual in the XAML, so nothing plays until Play is called here.
        /// </summary>
        private void InitMediaPlayback()
        {
            Uri resourceUri = new Uri("1F_charmbar.avi", UriKind.Relative);
            myMediaElement.Source = resourceUri;
            myMediaElement.Tag = "Normal";
            myMediaElement.Play();
        }

        /// <summary>
        /// Wired in the XAML only to the three StackPanels; their x:Name values select the clip.
        /// </summary>
        private void OnMouseEnterPanel(object sender, MouseEventArgs e)
        {
            Uri resourceUri;
            StackPanel panel = sender as StackPanel;

            switch(panel.Name)
            {
                case "ToggleCharmBar_Panel":
                    resourceUri = new Uri("1F_charmbar.avi", UriKind.Relative);
                    break;
                case "ToggleMenuBar_Panel":
                    resourceUri = new Uri("1F_appbar_top.avi", UriKind.Relative);
                    break;
                case "SwitchRunApps_Panel":
                    resourceUri = new Uri("1F_changepage.avi", UriKind.Relative);
                    break;
                default:
                    resourceUri = new Uri("1F_charmbar.avi", UriKind.Relative);
                    break;
            }

            myMediaElement.Tag = "Normal";
            myMediaElement.Source = resourceUri;
            // For the top-edge panel, PlayList replaces the Source set above and starts from the
            // first file.
            if(panel.Name.Equals("ToggleMenuBar_Panel"))
            {
                myMediaElement.Tag = "PlayList";
                this.PlayList();
            }
            else
            {
                myMediaElement.Tag = "Normal";
                myMediaElement.Play();
            }
        }

        public void PlayList()
        {
            if(this.files.Count > 0)
            {
                this.index = 0;
                myMediaElement.Source = new Uri(this.files[this.index], UriKind.Relative);
                myMediaElement.Play();
            }
        }

        void media_MediaEnded(object sender, RoutedEventArgs e)
        {
            if(myMediaElement.Tag.ToString().Equals("PlayList"))
            {
                this.index = this.index + 1;
                // Example with two files: index goes 1, 2, 3, so playback runs files[1], files[0],
                // files[1].
                myMediaElement.Source = new Uri(this.files[this.index % this.files.Count], UriKind.Relative);
                myMediaElement.Play();
            }
            else
            {
                myMediaElement.Position = TimeSpan.FromSeconds(0);
            }
        }

        /// <summary>
        /// Playback continues; only the mode seen at the next MediaEnded changes.
        /// </summary>
        private void OnMouseLeavePanel(object sender, MouseEventArgs e)
        {
            myMediaElement.Tag = "Normal";
        }
    }
}
