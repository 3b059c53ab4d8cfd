using System.Globalization;

namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// A built-in list: the dictionary id of its product and its list number. Its id is
    /// Constants.DynamicsPrefix followed by ProductId * 32768 + Number, the packing the go-to
    /// values use, so core list 101 is ".101" and list 1 of dictionary 258 is ".8454145".
    /// </summary>
    public class SmartListResource
    {
        private const int ProductFactor = 32768;

        public SmartListResource(string smartlistId)
        {
            var packed = int.Parse(smartlistId.Substring(Constants.DynamicsPrefix.Length), CultureInfo.InvariantCulture);
            ProductId = (short)(packed / ProductFactor);
            Number = (short)(packed % ProductFactor);
        }

        public SmartListResource(short number) : this(Constants.DynamicsDict, number)
        {
        }

        public SmartListResource(short productId, short number)
        {
            ProductId = productId;
            Number = number;
        }

        public short ProductId { get; private set; }

        public short Number { get; private set; }

        public string Id
        {
            get { return Constants.DynamicsPrefix + (ProductId * ProductFactor + Number).ToString(CultureInfo.InvariantCulture); }
        }
    }
}
