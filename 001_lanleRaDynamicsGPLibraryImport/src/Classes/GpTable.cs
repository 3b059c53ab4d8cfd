/*
 * Describes a table by name, a short product number and a separator string, and holds its records.
 */
using System.Collections.Generic;

namespace lanleRa.Dynamics.GP.LibraryImport.Classes
{
    public class GpTable
    {
        public string NAME { get; set; }
        public short PRODUCT { get; set; }
        public string SEPARATOR { get; set; }
        public List<GpRecord> RECORDS { get; set; }
    }
}
