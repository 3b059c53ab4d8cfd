/*
 * Checks SmartView's value classes directly, without the host: parsing and building list and
 * extender ids, splitting a field id, choosing and offering fiscal dates, and the .NET format
 * strings built from number settings. Each test builds its object, calls it, and joins the results
 * into one string or array, so a single assertion covers a whole case. Show formats with the
 * invariant culture, so the separators in the expected strings do not depend on the machine's
 * culture.
 */
using System;
using System.Globalization;
using lanleRa.Dynamics.GP.SmartView;
using lanleRa.Dynamics.GP.SmartView.Classes;
using Xunit;

namespace GpAddIns.Tests
{
    /// <summary>003: the rules of SmartView's own classes: list and field ids, fiscal dates, number formats.</summary>
    public class SmartViewClassesTests
    {
        [Theory]
        [InlineData(".101", 0, 101)]
        [InlineData(".8454145", 258, 1)]
        public void BuiltInListIdsCarryProductAndNumber(string id, short productId, short number)
        {
            // The built-in ids fit ProductId * 32768 + Number after the dot: 258 * 32768 + 1 =
            // 8454145, and with product 0 the id is just the number, as in .101.
            var parsed = new SmartListResource(id);

            Assert.Equal(new[] { productId, number }, new[] { parsed.ProductId, parsed.Number });
            // Building from the two parts must give back the same text, so parsing and building
            // are checked as a round trip.
            Assert.Equal(id, new SmartListResource(productId, number).Id);
        }

        [Fact]
        public void ACoreListNumberAloneIsTheCoreProductsList()
        {
            Assert.Equal(new SmartListResource(0, 2).Id, new SmartListResource(2).Id);
        }

        [Theory]
        [InlineData(":2:CONTACTS", 2, "CONTACTS")]
        [InlineData(":26:ORDER:LINES", 26, "ORDER:LINES")]
        public void ExtenderListIdsCarryTypeAndResourceId(string id, int type, string resourceId)
        {
            // Only the part between the first two colons is the type; everything after it, colons
            // included, stays the resource id, as ORDER:LINES shows.
            var parsed = new ExtenderResource(id);

            Assert.Equal(type, parsed.Type);
            Assert.Equal(resourceId, parsed.Id);
        }

        [Fact]
        public void AFieldIdSplitsIntoTableAndField()
        {
            // The same 32768 step as in list ids: 3 * 32768 + 105 = 98409 splits into table 3 and
            // field 105.
            var field = new SmartListField(3 * 32768 + 105);

            Assert.Equal(3, field.TableNumber);
            Assert.Equal(105, field.FieldNumber);
        }

        [Fact]
        public void FiscalDatesAreOfferedAndReadByTypeAndOffset()
        {
            var day = new DateTime(2024, 1, 1);
            // Each date is a different day offset from the first of the year, so the days string
            // shows which setting each type and offset read.
            var settings = new FiscalPeriodSettings
            {
                StartOfCurrentPeriod = day.AddDays(1), EndOfCurrentPeriod = day.AddDays(2),
                StartOfPreviousPeriod = day.AddDays(3), EndOfPreviousPeriod = day.AddDays(4),
                StartOfNextPeriod = day.AddDays(5), EndOfNextPeriod = day.AddDays(6),
                StartOfCurrentFiscalYear = day.AddDays(7), EndOfCurrentFiscalYear = day.AddDays(8),
                StartOfPreviousFiscalYear = day.AddDays(9), EndOfPreviousFiscalYear = day.AddDays(10),
                StartOfNextFiscalYear = day.AddDays(11), EndOfNextFiscalYear = day.AddDays(12),
                DisplayPreviousPeriod = true, DisplayNextFiscalYear = true
            };

            var offered = string.Empty;
            var days = string.Empty;
            foreach (Enums.PeriodType type in Enum.GetValues(typeof(Enums.PeriodType)))
            {
                foreach (Enums.PeriodNumber offset in Enum.GetValues(typeof(Enums.PeriodNumber)))
                {
                    // One Y or N per pair in enum order; YYNYNY means the current entries are
                    // offered as they are, the previous period and the next fiscal year only
                    // through the Display flags set here, and the rest are left out.
                    offered += settings.DisplayFiscalDateOption(type, offset) ? "Y" : "N";
                    days += (settings.GetPeriodDate(Enums.PeriodStartEnd.Start, type, offset) - day).Days + "-" + (settings.GetPeriodDate(Enums.PeriodStartEnd.End, type, offset) - day).Days + " ";
                }
            }

            // Current, previous, next of the period, then of the fiscal year.
            Assert.Equal("YYNYNY", offered);
            Assert.Equal("1-2 3-4 5-6 7-8 9-10 11-12 ", days);
        }

        [Theory]
        [InlineData(true, 2, 1, "$1,234.50|($1,234.50)|")]
        [InlineData(false, 3, 0, "1,234.50kr.|1,234.50kr.-|0.00kr.")]
        public void CurrencyFormatsFollowTheCurrencySettings(bool symbolFront, short negativeFormat, short clearZeros, string expected)
        {
            var formats = new NumberFormats { CurrencySymbol = symbolFront ? "$" : "kr." };
            // By the data, negative format 2 puts negatives in parentheses, 3 puts the minus after
            // the symbol, and clear zeros 1 shows zero as an empty string.
            formats.GenerateNumberFormats(1, symbolFront, negativeFormat, clearZeros, 2, 2, 7);

            var format = formats.GetNumberFormat(true, true, false, 2);

            Assert.Equal(expected, Show(format, 1234.5m) + "|" + Show(format, -1234.5m) + "|" + Show(format, 0m));
        }

        [Fact]
        public void PercentAndPlainFormatsLeaveTheCurrencySymbolOut()
        {
            var formats = new NumberFormats { CurrencySymbol = "$" };
            formats.GenerateNumberFormats(1, true, 1, 0, 2, 2, 7);

            // The percent format scales by 100, so 0.1234 shows as 12.34%; the plain format with 0
            // decimals rounds -1234.5 away from zero to -1235 and has no group separator.
            Assert.Equal("12.34%", Show(formats.GetNumberFormat(false, true, true, 2), 0.1234m));
            Assert.Equal("-1235", Show(formats.GetNumberFormat(false, false, false, 0), -1234.5m));
        }

        private static string Show(string format, decimal value)
        {
            return string.Format(CultureInfo.InvariantCulture, format, value);
        }
    }
}
