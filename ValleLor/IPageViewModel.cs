/*
 * A page of the ValleLor part that the main window hosts: its title and a fixed identifier.
 */
namespace ValleLor
{
    public interface IPageViewModel
    {
        /// <summary>
        /// The page's title in the UI language.
        /// </summary>
        string Name { get; }

        /// <summary>
        /// The identifier of the page, the same in every language.
        /// </summary>
        string ViewModelID { get; }
    }
}
