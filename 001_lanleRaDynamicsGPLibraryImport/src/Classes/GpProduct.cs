namespace lanleRa.Dynamics.GP.LibraryImport.Classes
{
    /// <summary>
    /// Installed product id with its name; ToString returns the name for list display.
    /// </summary>
    public class GpProduct
    {
        public GpProduct(short productId, string productName)
        {
            ProductId = productId;
            ProductName = productName;
        }

        public short ProductId { get; set; }
        public string ProductName { get; set; }

        public override string ToString()
        {
            return ProductName;
        }
    }
}
