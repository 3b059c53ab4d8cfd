/*
 * Wraps one text value string.
 */
namespace lanleRa.Dynamics.GP.LibraryImport.Classes
{
    public class GpTextValue
    {
        public string TEXTVAL { get; set; }
    }
}
