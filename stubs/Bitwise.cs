// Replacement for the Bitwise library.
namespace Bitwise
{
    public class Bitwise
    {
        /// <summary>
        /// The number in hexadecimal digits.
        /// </summary>
        public string DecToHex(int value)
        {
            return value.ToString("X");
        }
    }
}
