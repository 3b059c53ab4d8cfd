using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GpHostRunner;
using lanleRa.Dynamics.GP.SmartView;
using Microsoft.Dexterity.Bridge;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GpAddIns.Tests
{
    /// <summary>
    /// SmartView (003) loaded in this process as the host runner loads it, once, with the host's
    /// side from host.steps; what the host saw is kept in Seen.
    /// </summary>
    public static class SmartViewHost
    {
        public static readonly List<string> Seen = new List<string>();
        private static bool started;

        public static void Start()
        {
            if (started) return;
            started = true;
            DexterityHost.Trace += Seen.Add;
            HostRunner.Run(Path.Combine(HostProcess.Folder, "lanleRa.Dynamics.GP.SmartView.dll"), "@" + Path.Combine(HostProcess.Folder, "host.steps"));
        }

        /// <summary>Runs host steps, as the runner's arguments do, e.g. Step("--invoke", "SmartView.Procedures.OpenSmartView", "0").</summary>
        public static void Step(string step, params string[] values)
        {
            Start();
            HostRunner.Step(step, values);
            Application.DoEvents();
        }

        /// <summary>The host answers for a list over two companies: TWO (Fabrikam, Inc.) and THREE (Three's Co).</summary>
        public static void OverTwoCompanies(string smartlistId)
        {
            Step("--answer", "SmartView.Functions.IsMulticompany", smartlistId, "1");
            Step("--answer", "SmartView.Functions.FillSmartListCompanyList", smartlistId, "2");
            Step("--answer", "SmartView.Procedures.GetSmartListCompanyDetails", "1", "TWO", "Fabrikam, Inc.");
            Step("--answer", "SmartView.Procedures.GetSmartListCompanyDetails", "2", "THREE", "Three's Co");
        }

        /// <summary>The SmartView windows that are open.</summary>
        public static List<FormSmartView> Windows => Application.OpenForms.OfType<FormSmartView>().ToList();
    }
}
