/*
 * Window header control that turns clicks into Close, Minimize and Drag events. It changes no
 * window state itself and leaves the host to act on them.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using ValleLor.Library;

namespace ValleLor
{
    public partial class Header : UserControl
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the Header class.
        /// </summary>
        public Header()
        {
            this.InitializeComponent();
        }

        #endregion


        #region Object model

        /// <summary> EventHandler to define the behavior of the close button. </summary>
        public event EventHandler Close;
        /// <summary> EventHandler to define the behavior of the header when it is dragged. </summary>
        public event EventHandler Drag;
        /// <summary> EventHandler to define the behavior of the minimize button. </summary>
        public event EventHandler Minimize;

        #endregion


        #region Private Helpers

        /// <summary>
        /// Raise the Close event when this button is clicked.
        /// </summary>
        private void close_Click(object sender, RoutedEventArgs e)
        {
            // The raise is skipped when nobody has subscribed, which avoids calling a null
            // delegate; the same check guards Drag and Minimize.
            if (this.Close != null)
            {
                this.Close(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Raise the Drag event when here is a click on the drag target area.
        /// </summary>
        private void dragTarget_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Fires on a left-button press over the rectangle. A Transparent fill, unlike no fill,
            // is hit-tested, so the empty header area still receives the press.
            if (this.Drag != null)
            {
                this.Drag(this, EventArgs.Empty);
            }
        }
        
        /// <summary>
        /// Raise the Minimize event when this button is clicked.
        /// </summary>
        private void minimize_Click(object sender, RoutedEventArgs e)
        {
            if (this.Minimize != null)
            {
                // The sender is the Header, not the button, so handlers can only tell which button
                // was pressed by which event fired.
                this.Minimize(this, EventArgs.Empty);
            }
        }

        #endregion
    }
}
