/*
 * Constants shared across the application: two encoding codes and a carriage-return newline
 * string.
 */
namespace Booter
{
    public static class DEFS
    {
        public const byte ASCII = 0;
        public const byte UTF8 = 1;
        public const string NewLineChar = "\r";
    }
}
