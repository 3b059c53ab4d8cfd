using System.Linq;

namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// Grid display formats ("{0:...}") built from the functional currency's settings. The
    /// negative value format is 1 for a leading minus, 2 for parentheses and 3 for a trailing
    /// minus. The decimal and thousands symbols come from the culture the grid formats with, and
    /// each caller passes its own decimal places.
    /// </summary>
    public class NumberFormats
    {
        private bool _isSymbolFront;
        private short _negativeValueFormat;
        private bool _clearZeros;

        public string FunctionalCurrencyId { get; set; }

        public string CurrencySymbol { get; set; }

        public void GenerateNumberFormats(short decimalSymbolType, bool isSymbolFront, short negativeValueFormat, short clearZeros, short currencyDecimalPlaces, short currencyTotalAmountDecimalPlaces, short currencyExchangeRateDecimalPlaces)
        {
            _isSymbolFront = isSymbolFront;
            _negativeValueFormat = negativeValueFormat;
            _clearZeros = clearZeros != 0;
        }

        public string GetNumberFormat(bool useCurrencySymbol, bool useThousands, bool usePercentSymbol, short decimals)
        {
            var format = useThousands ? "#,##0" : "0";
            if (decimals > 0)
            {
                format += "." + new string('0', decimals);
            }
            if (usePercentSymbol)
            {
                format += "%";
            }
            if (useCurrencySymbol && !string.IsNullOrEmpty(CurrencySymbol))
            {
                // Every character of the symbol is escaped, so "kr." stays text.
                var symbol = string.Concat(CurrencySymbol.Select(c => "\\" + c));
                format = _isSymbolFront ? symbol + format : format + symbol;
            }

            string negative;
            switch (_negativeValueFormat)
            {
                case 2:
                    negative = "(" + format + ")";
                    break;
                case 3:
                    negative = format + "-";
                    break;
                default:
                    negative = "-" + format;
                    break;
            }

            return "{0:" + format + ";" + negative + (_clearZeros ? ";''" : string.Empty) + "}";
        }
    }
}
