/*
 * Write accepts a message and returns at once without recording it.
 */
namespace Welberex.ElroLio.SystemAccess
{
    public static class Logger
    {
        public static void Write( string message )
        {
        }
    }
}
