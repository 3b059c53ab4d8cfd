namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    internal class FieldHelper
    {
        /// <summary>
        /// Several type codes share one description. An unknown code gives an empty string, so
        /// callers should be ready to show blank text.
        /// </summary>
        public static string GetFieldTypeDescription(short fieldType)
        {
            switch (fieldType)
            {
                case 1:
                case 2:
                    return "Integer";
                case 3:
                    return "Date";
                case 4:
                case 17:
                    return "Currency";
                case 5:
                case 10:
                case 11:
                case 13:
                    return "String";
                case 6:
                    return "Yes/No";
                case 7:
                    return "List";
                case 8:
                case 9:
                    return "Account Number";
                case 12:
                    return "Time";
                case 14:
                    return "Percentage";
                case 15:
                    return "Quantity";
                case 16:
                    return "Text";
            }
            return string.Empty;
        }
    }
}
