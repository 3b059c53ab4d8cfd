namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// A field id packed as TableNumber * 32768 + FieldNumber, as the go-to values pack product
    /// and number.
    /// </summary>
    public class SmartListField
    {
        public SmartListField(int fieldId)
        {
            TableNumber = (short)(fieldId / 32768);
            FieldNumber = (short)(fieldId % 32768);
        }

        public short TableNumber { get; private set; }

        public short FieldNumber { get; private set; }
    }
}
