/*
 * Holds dates and flags written elsewhere and answers two lookups over them. GetPeriodDate picks
 * one of the twelve dates by start or end, by period or fiscal year, and by previous, current or
 * next. DisplayFiscalDateOption picks the matching Display flag. In both methods, any offset other
 * than Previous or Next means current, and any type other than Period means fiscal year.
 */
using System;

namespace lanleRa.Dynamics.GP.SmartView.Classes
{
    /// <summary>
    /// Start and end dates of the current, previous and next fiscal period and fiscal year,
    /// filled by DataAccess.CalculatePeriodDates. The current ones are always offered; a previous
    /// or next one only when it exists.
    /// </summary>
    public class FiscalPeriodSettings
    {
        public DateTime StartOfCurrentPeriod { get; set; }

        public DateTime EndOfCurrentPeriod { get; set; }

        public DateTime StartOfPreviousPeriod { get; set; }

        public DateTime EndOfPreviousPeriod { get; set; }

        public DateTime StartOfNextPeriod { get; set; }

        public DateTime EndOfNextPeriod { get; set; }

        public DateTime StartOfCurrentFiscalYear { get; set; }

        public DateTime EndOfCurrentFiscalYear { get; set; }

        public DateTime StartOfPreviousFiscalYear { get; set; }

        public DateTime EndOfPreviousFiscalYear { get; set; }

        public DateTime StartOfNextFiscalYear { get; set; }

        public DateTime EndOfNextFiscalYear { get; set; }

        /// <summary>
        /// A false flag means that previous or next period or year does not exist, and its start
        /// and end dates are not meant to be offered.
        /// </summary>
        public bool DisplayPreviousPeriod { get; set; }

        public bool DisplayNextPeriod { get; set; }

        public bool DisplayPreviousFiscalYear { get; set; }

        public bool DisplayNextFiscalYear { get; set; }

        public bool DisplayFiscalDateOption(Enums.PeriodType periodYear, Enums.PeriodNumber offset)
        {
            switch (offset)
            {
                case Enums.PeriodNumber.Previous:
                    return periodYear == Enums.PeriodType.Period ? DisplayPreviousPeriod : DisplayPreviousFiscalYear;
                case Enums.PeriodNumber.Next:
                    return periodYear == Enums.PeriodType.Period ? DisplayNextPeriod : DisplayNextFiscalYear;
                default:
                    // Current options have no flag and are always offered.
                    return true;
            }
        }

        /// <summary>
        /// This method does not check the Display flags. For example, (End, Period, Previous)
        /// returns EndOfPreviousPeriod even when DisplayPreviousPeriod is false.
        /// </summary>
        public DateTime GetPeriodDate(Enums.PeriodStartEnd startEnd, Enums.PeriodType periodYear, Enums.PeriodNumber offset)
        {
            // Any value other than Start selects the end date.
            var start = startEnd == Enums.PeriodStartEnd.Start;
            if (periodYear == Enums.PeriodType.Period)
            {
                switch (offset)
                {
                    case Enums.PeriodNumber.Previous:
                        return start ? StartOfPreviousPeriod : EndOfPreviousPeriod;
                    case Enums.PeriodNumber.Next:
                        return start ? StartOfNextPeriod : EndOfNextPeriod;
                    default:
                        return start ? StartOfCurrentPeriod : EndOfCurrentPeriod;
                }
            }

            // Every type other than Period reaches the fiscal year dates here.
            switch (offset)
            {
                case Enums.PeriodNumber.Previous:
                    return start ? StartOfPreviousFiscalYear : EndOfPreviousFiscalYear;
                case Enums.PeriodNumber.Next:
                    return start ? StartOfNextFiscalYear : EndOfNextFiscalYear;
                default:
                    return start ? StartOfCurrentFiscalYear : EndOfCurrentFiscalYear;
            }
        }
    }
}
