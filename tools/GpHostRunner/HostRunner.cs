// The host runner: does the Dynamics GP host's part for an add-in assembly and no more. It loads the
// assembly, creates each IDexterityAddIn in it and calls Initialize, sets the host values and fires
// the host events that its arguments name, runs the message loop while a window is open, and prints
// what the host saw.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Microsoft.Dexterity.Bridge;
using Microsoft.Dynamics.GP.ServiceIntegration.DrillBackService;

namespace GpHostRunner
{
    /// <summary>
    /// Run loads the add-in and then runs each step; the tests call Run once through SmartViewHost
    /// and afterwards call Step by itself.
    /// </summary>
    public static class HostRunner
    {
        public const string Usage = @"usage: GpHostRunner <add-in.dll> [step ...]
steps, run in order (PATH names a host resource, e.g. SmartListBuilder.Forms.LbImport):
  --set PATH=VALUE          set a window field or global
  --row PATH FIELD=VALUE... put a row in a table
  --answer PATH VALUE...    what a procedure or function answers: one value per parameter
                            (in-parameters must match, * matches any), then the result;
                            a later answer for the same in-parameters replaces the earlier
  --open PATH | --close PATH   open or close a form
  --click PATH              click a button
  --invoke PATH VALUE...    invoke a procedure or function
  --drillback URL           deliver a drill-back link
  --cd FOLDER               change the current directory
  @FILE                     the arguments in FILE, one step a line (# starts a comment line;
                            a value with spaces is written in double quotes)";

        public static int Main(string[] args)
        {
            // The first argument must be the add-in's path, so a missing one, or one starting with
            // --, prints the usage and exits with 2; an @FILE first argument passes this check and
            // is expanded in Run.
            if (args.Length == 0 || args[0].StartsWith("--"))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            // Every line the host traces is printed with a "host: " prefix as the steps run.
            DexterityHost.Trace += line => Console.WriteLine("host: " + line);
            try
            {
                Run(args);
            }
            catch (Exception ex)
            {
                // Steps call into resources through MethodInfo.Invoke, which wraps anything they
                // throw in a TargetInvocationException, so the inner exception is printed instead
                // and the runner exits with 1.
                Console.Error.WriteLine("host runner: " + (ex is TargetInvocationException ? ex.InnerException : ex));
                return 1;
            }
            // The add-in's windows get the message loop until the last one closes.
            if (Application.OpenForms.Count > 0)
            {
                var context = new ApplicationContext();
                // Idle fires after each burst of messages has been handled, so the loop ends soon
                // after the last form closes; without this check Application.Run would never
                // return.
                Application.Idle += (s, e) => { if (Application.OpenForms.Count == 0) context.ExitThread(); };
                Application.Run(context);
            }
            return 0;
        }

        /// <summary>Loads the add-in, initialises it and runs the steps; returns the add-ins created.</summary>
        public static List<IDexterityAddIn> Run(params string[] args)
        {
            // Because @FILE is expanded first, the add-in path itself may come from a file, and a
            // file's steps run in its place among the other arguments.
            args = args.SelectMany(a => a.StartsWith("@") ? ReadSteps(a.Substring(1)) : new[] { a }).ToArray();
            var addIns = Load(args[0]);
            for (int i = 1; i < args.Length; i++)
            {
                string step = args[i];
                // Each following argument that does not start with -- becomes a value of this
                // step, so a value can never begin with --, and a step with no values gets an
                // empty list.
                var values = new List<string>();
                while (i + 1 < args.Length && !args[i + 1].StartsWith("--")) values.Add(args[++i]);
                Step(step, values);
            }
            return addIns;
        }

        private static IEnumerable<string> ReadSteps(string file)
        {
            // Lines whose first non-blank character is # are dropped, and blank lines yield
            // nothing; every other line splits into tokens, each either a double-quoted run
            // without its quotes or a run of non-spaces, so --answer X "Fabrikam, Inc." gives
            // three tokens, and a # later in a line is kept.
            return File.ReadAllLines(file).Where(l => !l.TrimStart().StartsWith("#"))
                .SelectMany(l => System.Text.RegularExpressions.Regex.Matches(l, "\"([^\"]*)\"|(\\S+)").Cast<System.Text.RegularExpressions.Match>())
                .Select(m => m.Groups[1].Success ? m.Groups[1].Value : m.Groups[2].Value);
        }

        public static List<IDexterityAddIn> Load(string path)
        {
            string folder = Path.GetDirectoryName(Path.GetFullPath(path));
            // Dependencies the runtime cannot find are looked for beside the add-in, by simple
            // name plus .dll; returning null lets the load fail as it normally would.
            AppDomain.CurrentDomain.AssemblyResolve += (s, e) =>
            {
                string candidate = Path.Combine(folder, new AssemblyName(e.Name).Name + ".dll");
                return File.Exists(candidate) ? Assembly.LoadFrom(candidate) : null;
            };
            var assembly = Assembly.LoadFrom(path);
            // Every concrete type that implements IDexterityAddIn is created through its
            // parameterless constructor; a type without one makes Activator throw.
            var addIns = assembly.GetTypes()
                .Where(t => typeof(IDexterityAddIn).IsAssignableFrom(t) && !t.IsAbstract && !t.IsInterface)
                .Select(t => (IDexterityAddIn)Activator.CreateInstance(t)).ToList();
            // Initialize runs only once all add-ins have been created, in the order GetTypes
            // returned their types.
            foreach (var addIn in addIns) addIn.Initialize();
            return addIns;
        }

        public static void Step(string step, IList<string> values)
        {
            switch (step)
            {
                case "--set":
                    // Only the first = splits the pair, so a value may itself contain =.
                    int at = values[0].IndexOf('=');
                    var field = (DexField)Resolve(values[0].Substring(0, at));
                    field.HostValue = DexterityHost.Parse(values[0].Substring(at + 1), field.ValueType);
                    break;
                // Each FIELD=VALUE is split at its first =; naming a field twice makes
                // ToDictionary throw.
                case "--row":
                    ((DexTable)Resolve(values[0])).AddRow(values.Skip(1).ToDictionary(v => v.Substring(0, v.IndexOf('=')), v => v.Substring(v.IndexOf('=') + 1)));
                    break;
                case "--answer":
                    var answered = Resolve(values[0]);
                    // AddAnswer is looked up by name on the resource's runtime type, because
                    // procedures and functions are different types; every value after the path is
                    // passed as one string array.
                    answered.GetType().GetMethod("AddAnswer").Invoke(answered, new object[] { values.Skip(1).ToArray() });
                    break;
                case "--open":
                    ((DexForm)Resolve(values[0])).Open();
                    break;
                case "--close":
                    ((DexForm)Resolve(values[0])).Close();
                    break;
                case "--click":
                    ((ButtonField)Resolve(values[0])).RunClick();
                    break;
                case "--invoke":
                    var invoked = Resolve(values[0]);
                    var invoke = invoked.GetType().GetMethod("Invoke");
                    // Values after the path are matched to parameters by position; out parameters
                    // get null, and a parameter with no value is parsed from null.
                    var parameters = invoke.GetParameters();
                    object result = invoke.Invoke(invoked, parameters.Select((p, n) => p.IsOut ? null
                        : DexterityHost.Parse(n + 1 < values.Count ? values[n + 1] : null, p.ParameterType)).ToArray());
                    // Only a non-void result is printed, so a function's answer appears in the
                    // runner's output.
                    if (invoke.ReturnType != typeof(void)) Console.WriteLine("result: " + result);
                    break;
                case "--drillback":
                    DynamicsGPDrillBack.Instance.Receive(new Uri(values[0]));
                    break;
                case "--cd":
                    Environment.CurrentDirectory = values[0];
                    break;
                default:
                    throw new ArgumentException("unknown step " + step + "\n" + Usage);
            }
        }

        /// <summary>
        /// Finds a host resource by its path: the dictionary (SmartListBuilder, SmartView, ...), its
        /// Forms, Procedures, Functions, Tables or Globals, then the resource and what it holds.
        /// </summary>
        public static object Resolve(string path)
        {
            var parts = path.Split('.');
            // The first part names a dictionary class in Microsoft.Dexterity.Applications; ??
            // turns a missing one into a clear error.
            Type type = Assembly.Load("Microsoft.Dexterity.Applications").GetType("Microsoft.Dexterity.Applications." + parts[0])
                ?? throw new ArgumentException("no dictionary " + parts[0]);
            object current = null;
            for (int i = 1; i < parts.Length; i++)
            {
                // Until an object has been reached, a part that names a nested type steps into
                // that type; after that, nested types are no longer looked for.
                if (current == null && type.GetNestedType(parts[i]) != null)
                {
                    type = type.GetNestedType(parts[i]);
                    continue;
                }
                // Every other part is a property: the first is read statically, since current is
                // still null, and later ones on the object already reached, whose runtime type is
                // used for the next lookup.
                var property = type.GetProperty(parts[i]) ?? throw new ArgumentException("no " + parts[i] + " in " + path);
                current = property.GetValue(current);
                type = current.GetType();
            }
            // A path made only of the dictionary and nested types returns null.
            return current;
        }
    }
}
