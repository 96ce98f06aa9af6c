/*
 * The main window: borderless, with the ValleLor header on top that closes, minimizes and moves it.
 */
using System;
using System.Windows;

namespace Welberex.ElroLio
{
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            InitializeComponent();
        }

        void OnHeaderClose(object sender, EventArgs e)
        {
            Close();
        }

        void OnHeaderMinimize(object sender, EventArgs e)
        {
            WindowState = WindowState.Minimized;
        }

        void OnHeaderDrag(object sender, EventArgs e)
        {
            DragMove();
        }
    }
}
