/*
 * Groups the add-in's enumerations as types nested in one class, so code refers to them as
 * Enums.Name. Most take implicit numbers, while the field and go-to types take theirs from
 * Constants to match the host's codes.
 */
using System;


namespace lanleRa.Dynamics.GP.SmartView
{
    public class Enums
    {
        /// <summary>
        /// Members take implicit values from zero in declared order, so inserting or reordering one
        /// renumbers every later member; new members belong at the end.
        /// </summary>
        public enum DateValueType
        {
            Today,
            Tomorrow,
            Yesterday,
            StartOfWeek,
            EndOfWeek,
            StartOfMonth,
            EndOfMonth,
            StartOfYear,
            EndOfYear,
            StartOfNextWeek,
            EndOfNextWeek,
            StartOfNextMonth,
            EndOfNextMonth,
            StartOfNextYear,
            EndOfNextYear,
            StartOfLastWeek,
            EndOfLastWeek,
            StartOfLastMonth,
            EndOfLastMonth,
            StartOfLastYear,
            EndOfLastYear,
            DayAfterTomorrow,
            StartOfTwoWeeksAway,
        }

        public enum SmartListType
        {
            Dynamics,
            SmartListBuilder,
            Extender
        }

        public enum PeriodNumber
        {
            Current,
            Previous,
            Next,
        }

        public enum PeriodStartEnd
        {
            Start,
            End,
        }

        public enum PeriodType
        {
            Period,
            FiscalYear,
        }

        /// <summary>
        /// Numbering starts at 1, so an unset value, default(SmartConnectClient), is 0 and matches
        /// no named member.
        /// </summary>
        public enum SmartConnectClient
        {
            WebService = 1,
            Console = 2
        }

        /// <summary>
        /// The host's field type numbers (Constants.FieldType*); a numeric field is a currency one.
        /// </summary>
        public enum FieldType
        {
            Numeric = Constants.FieldTypeCurrency
        }

        /// <summary>
        /// The host's go-to type numbers (Constants.GotoType*).
        /// </summary>
        public enum GotoType
        {
            /// <summary>
            /// Because each member's number comes from Constants, casting a host go-to number to
            /// this type yields the matching member directly.
            /// </summary>
            DexterityAction = Constants.GotoTypeRunScript,
            OpenSmartList = Constants.GotoTypeSmartList,
            WebGoto = Constants.GotoTypeOpenWebsite,
            Filter = Constants.GotoTypeDrillDown,
            BuiltInGoTo = Constants.GotoTypeBuiltIn
        }
    }
}
