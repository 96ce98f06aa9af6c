/*
 * Gives launch actions explicit hexadecimal codes; Run is 5, the same value as
 * ClickActionType.Run.
 */
namespace Welberex.ElroLio.Models
{
    public enum LaunchActionType
    {
        BlankScreen = 0x45,
        DefaultMail = 0x24,
        DefaultWeb = 0x25,
        LockComputer = 0x46,
        MinimizeAll = 0x38,
        Run = 0x05
    }
}
