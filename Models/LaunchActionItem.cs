/*
 * Plain data item pairing a LaunchActionType with display text and an integer value, holding no
 * logic.
 */
namespace Welberex.ElroLio.Models
{
    public class LaunchActionItem
    {
        public LaunchActionType ActionType
        {
            get;
            set;
        }

        public string Text
        {
            get;
            set;
        }

        public int Value
        {
            get;
            set;
        }

    }
}
