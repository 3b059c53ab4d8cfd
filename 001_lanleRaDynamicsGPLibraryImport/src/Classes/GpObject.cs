/*
 * Acts as the top-level container: a list of tables, whose records hold the fields.
 */
using System.Collections.Generic;

namespace lanleRa.Dynamics.GP.LibraryImport.Classes
{
    public class GpObject
    {
        public List<GpTable> TABLES { get; set; }
    }
}
