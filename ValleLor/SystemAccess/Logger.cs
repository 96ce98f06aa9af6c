/*
 * Write takes a message and does nothing with it.
 */
namespace ValleLor.SystemAccess
{
    public static class Logger
    {
        public static void Write(string message)
        {
        }
    }
}
