/*
 * Plain data item pairing a ClickActionType with display text and an integer value; it holds no
 * logic.
 */
namespace Welberex.ElroLio.Models
{
    public class ClickActionItem
    {
        public ClickActionType ActionType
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
