/*
 * Maps a numeric field type code to the label shown for it, grouping related codes under one
 * label, for example both integer kinds under "Integer" and both currency kinds under "Currency".
 * Any code not listed gives an empty string.
 */
namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    internal class FieldHelper
    {
        public static string GetFieldTypeDescription(short fieldType)
        {
            // Phone, SSN and account category codes all show as "String", and both index and
            // account codes show as "Account Number".
            switch (fieldType)
            {
                case Constants.FieldTypeInteger:
                case Constants.FieldTypeLongInteger:
                    return "Integer";
                case Constants.FieldTypeDate:
                    return "Date";
                case Constants.FieldTypeCurrency:
                case Constants.FieldTypeMulticurrency:
                    return "Currency";
                case Constants.FieldTypeString:
                case Constants.FieldTypePhone:
                case Constants.FieldTypeSsn:
                case Constants.FieldTypeAccountCategory:
                    return "String";
                case Constants.FieldTypeBoolean:
                    return "Yes/No";
                case Constants.FieldTypeList:
                    return "List";
                case Constants.FieldTypeIndex:
                case Constants.FieldTypeAccount:
                    return "Account Number";
                case Constants.FieldTypeTime:
                    return "Time";
                case Constants.FieldTypePercentage:
                    return "Percentage";
                case Constants.FieldTypeQuantity:
                    return "Quantity";
                case Constants.FieldTypeText:
                    return "Text";
            }
            return string.Empty;
        }
    }
}
