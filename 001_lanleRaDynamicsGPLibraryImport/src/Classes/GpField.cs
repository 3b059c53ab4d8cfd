/*
 * Holds one named field with a string value and an optional list of text values.
 */
using System.Collections.Generic;

namespace lanleRa.Dynamics.GP.LibraryImport.Classes
{
    public class GpField
    {
        public string NAME { get; set; }
        public string VALUE { get; set; }
        public List<GpTextValue> TextValues { get; set; }
    }
}
