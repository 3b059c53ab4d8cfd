/*
 * Holds one record as a list of fields.
 */
using System.Collections.Generic;

namespace lanleRa.Dynamics.GP.LibraryImport.Classes
{
    public class GpRecord
    {
        public List<GpField> FIELDS { get; set; }
    }
}
