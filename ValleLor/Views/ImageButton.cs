/*
 * The button of the window header (minimize, close).
 */
using System.Windows.Controls;

namespace ValleLor.Views
{
    public class ImageButton : Button
    {
    }
}
