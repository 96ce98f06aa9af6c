/*
 * One entry of the device list: the name and tool tip shown under the device's picture, the
 * pictures (normal, selected and shadow) with the picture's margin, and the settings page
 * (DeviceData) that DevicesListBox shows when the entry is selected.
 */
using System.Windows;
using System.Windows.Media.Imaging;

namespace Welberex.ElroLio.Devices
{
    public class Device
    {
        public Device(string name, string toolTip, FrameworkElement deviceData, BitmapImage image, BitmapImage selectedImage, BitmapImage shadowImage, Thickness imageMargin)
        {
            Name = name;
            ToolTip = toolTip;
            DeviceData = deviceData;
            Image = image;
            SelectedImage = selectedImage;
            ShadowImage = shadowImage;
            ImageMargin = imageMargin;
        }

        public string Name { get; private set; }

        public string ToolTip { get; private set; }

        public FrameworkElement DeviceData { get; private set; }

        public BitmapImage Image { get; private set; }

        public BitmapImage SelectedImage { get; private set; }

        public BitmapImage ShadowImage { get; private set; }

        public Thickness ImageMargin { get; private set; }
    }
}
