/*
 * Holds one header line as a field name and its value.
 */
namespace VALSANO.Email
{
    public class MimeHeader
    {
        public string Field;
        public string Value;
    }
}
