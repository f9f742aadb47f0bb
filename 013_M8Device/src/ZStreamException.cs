/*
 * An IOException subtype, thrown with or without a message.
 */
namespace M8Device
{
    public class ZStreamException : System.IO.IOException
    {
        public ZStreamException() { }
        public ZStreamException(string s) : base(s) { }
    } 
}
