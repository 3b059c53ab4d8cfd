// Plain stand-in for the Dynamics GP runtime's Dynamics dictionary resources that SmartView (003) calls:
// the MainMenu form, the system tables it reads and the globals. Tables hold the rows the host runner put
// in them; globals hold what it set.
using System;
using Microsoft.Dexterity.Applications.DynamicsDictionary;
using Microsoft.Dexterity.Bridge;

namespace Microsoft.Dexterity.Applications
{
    public static partial class Dynamics
    {
        public static partial class Forms
        {
            public static MainMenuForm MainMenu { get; } = new MainMenuForm();
        }

        public static partial class Tables
        {
            public static SyAccountFormatSetupTable SyAccountFormatSetup { get; } = new SyAccountFormatSetupTable();
            public static SyCompanyMstrTable SyCompanyMstr { get; } = new SyCompanyMstrTable();
            public static SyUsersMstrTable SyUsersMstr { get; } = new SyUsersMstrTable();
            public static SySecurityMstrRoleTable SySecurityMstrRole { get; } = new SySecurityMstrRoleTable();
            public static SyPeriodHdrTable SyPeriodHdr { get; } = new SyPeriodHdrTable();
            public static SyPeriodSetpTable SyPeriodSetp { get; } = new SyPeriodSetpTable();
        }

        public static partial class Globals
        {
            public static FieldReadOnly<string> AccountSegmentSeperator { get; } = new FieldReadOnly<string>("AccountSegmentSeperator");
            public static FieldReadOnly<short> CompanyId { get; } = new FieldReadOnly<short>("CompanyId");
            public static FieldReadOnly<string> CompanyName { get; } = new FieldReadOnly<string>("CompanyName");
            public static FieldReadOnly<string> FunctionalCurrency { get; } = new FieldReadOnly<string>("FunctionalCurrency");
            public static FieldReadOnly<short> FunctionalDecimalPlaces { get; } = new FieldReadOnly<short>("FunctionalDecimalPlaces");
            public static FieldReadOnly<string> IntercompanyId { get; } = new FieldReadOnly<string>("IntercompanyId");
            public static FieldReadOnly<short> NumberOfSegments { get; } = new FieldReadOnly<short>("NumberOfSegments");
            public static FieldReadOnly<string> SystemDatabaseName { get; } = new FieldReadOnly<string>("SystemDatabaseName");
            public static FieldReadOnly<DateTime> UserDate { get; } = new FieldReadOnly<DateTime>("UserDate");
            public static FieldReadOnly<string> UserId { get; } = new FieldReadOnly<string>("UserId");
        }
    }
}

namespace Microsoft.Dexterity.Applications.DynamicsDictionary
{
    /// <summary>
    /// MainMenuForm is empty in this stub, with none of the windows, fields or procedures the
    /// Dynamics GP form has.
    /// </summary>
    public class MainMenuForm : DexForm { }

    /// <summary>
    /// Each table class here defines only a few of its fields and at most two keys, whereas the
    /// Dynamics GP tables have many more fields.
    /// </summary>
    public class SyAccountFormatSetupTable : DexTable
    {
        public FieldReadOnly<short> SegmentNumber { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> LengthOfSegment { get; } = new FieldReadOnly<short>();

        public SyAccountFormatSetupTable() : base("SegmentNumber") { }
    }

    public class SyCompanyMstrTable : DexTable
    {
        public FieldReadOnly<short> CompanyId { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<string> CompanyName { get; } = new FieldReadOnly<string>();

        public SyCompanyMstrTable() : base("CompanyId") { }
    }

    public class SyUsersMstrTable : DexTable
    {
        public FieldReadOnly<string> UserId { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> UserName { get; } = new FieldReadOnly<string>();

        public SyUsersMstrTable() : base("UserId") { }
    }

    public class SySecurityMstrRoleTable : DexTable
    {
        public FieldReadOnly<string> SecurityRoleId { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<string> SecurityRoleName { get; } = new FieldReadOnly<string>();

        public SySecurityMstrRoleTable() : base("SecurityRoleId") { }
    }

    public class SyPeriodHdrTable : DexTable
    {
        public FieldReadOnly<short> Year { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<DateTime> FirstFiscalDay { get; } = new FieldReadOnly<DateTime>();
        public FieldReadOnly<DateTime> LastFiscalDay { get; } = new FieldReadOnly<DateTime>();
        public FieldReadOnly<short> NumberOfPeriods { get; } = new FieldReadOnly<short>();

        public SyPeriodHdrTable() : base("Year") { }
    }

    // Key 2 reads one year's periods of an origin in date order.
    public class SyPeriodSetpTable : DexTable
    {
        public FieldReadOnly<bool> FirstOrigin { get; } = new FieldReadOnly<bool>();
        public FieldReadOnly<short> Year { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<short> Series { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<string> OriginDescription { get; } = new FieldReadOnly<string>();
        public FieldReadOnly<short> PeriodId { get; } = new FieldReadOnly<short>();
        public FieldReadOnly<DateTime> PeriodDate { get; } = new FieldReadOnly<DateTime>();
        public FieldReadOnly<DateTime> PeriodEndingDate { get; } = new FieldReadOnly<DateTime>();

        public SyPeriodSetpTable() : base("FirstOrigin,Year,Series,OriginDescription,PeriodId", "FirstOrigin,Year,Series,OriginDescription,PeriodDate") { }
    }
}
