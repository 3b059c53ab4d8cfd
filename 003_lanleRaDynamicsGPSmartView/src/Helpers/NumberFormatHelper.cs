/*
 * Builds a NumberFormats object for the functional currency. The currency id comes from the host's
 * globals. A host procedure returns that currency's display settings through out parameters. The
 * symbol is copied onto the object as it is, and the remaining settings go to the object's own
 * GenerateNumberFormats, which derives the formats.
 */
using Microsoft.Dexterity.Applications;
using lanleRa.Dynamics.GP.SmartView.Classes;

namespace lanleRa.Dynamics.GP.SmartView.Helpers
{
    internal class NumberFormatHelper
    {
        public static NumberFormats GenerateNumberFormats()
        {
            var numberFormats = new NumberFormats
            {
                FunctionalCurrencyId = Microsoft.Dexterity.Applications.Dynamics.Globals.FunctionalCurrency.Value
            };

            string currencySymbol;
            short decimalSymbolType;

            short negativeValueFormat, clearZeros, currencyDecimalPlaces, currencyTotalAmountDecimalPlaces, currencyExchangeRateDecimalPlaces;

            bool isSymbolFront;

            // FunctionalCurrencyId has to be set on numberFormats before this call, because it is
            // the argument used to look up the settings.
            Microsoft.Dexterity.Applications.SmartView.Procedures.GetCurrencySettings.Invoke(numberFormats.FunctionalCurrencyId, out currencySymbol, out decimalSymbolType, out isSymbolFront, out negativeValueFormat, out clearZeros, out currencyDecimalPlaces, out currencyTotalAmountDecimalPlaces, out currencyExchangeRateDecimalPlaces);


            numberFormats.CurrencySymbol = currencySymbol;

            numberFormats.GenerateNumberFormats(decimalSymbolType, isSymbolFront, negativeValueFormat, clearZeros, currencyDecimalPlaces, currencyTotalAmountDecimalPlaces, currencyExchangeRateDecimalPlaces);

            return numberFormats;
        }
    }
}
