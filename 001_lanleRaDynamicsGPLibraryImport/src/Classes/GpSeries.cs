/*
 * Pairs a short number with a name, and ToString returns only the name, so the name is what
 * appears wherever the object is turned into text.
 */
namespace lanleRa.Dynamics.GP.LibraryImport.Classes
{
    public class GpSeries
    {
        public GpSeries(short number, string name)
        {
            Number = number;
            Name = name;
        }

        public short Number { get; set; }
        public string Name { get; set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
