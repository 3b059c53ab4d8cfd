// Plain stand-in for the Dynamics GP runtime's Microsoft.Dexterity.Bridge assembly: the host's
// fields, forms, windows, tables, procedures and functions as the add-ins call them. It does what the
// host does in the plainest way (fields hold values, tables hold rows in memory, events are raised
// around an "original" that only answers what the host runner told it) and reports each step on Trace.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace Microsoft.Dexterity.Bridge
{
    public interface IDexterityAddIn
    {
        void Initialize();
    }

    public enum TableError
    {
        NoError = 0,
        NotFound = 1,
        EndOfTable = 2,
        Duplicate = 3
    }

    /// <summary>What the host saw: every invoke, form open/close and window field the add-ins set.</summary>
    public static class DexterityHost
    {
        public static event Action<string> Trace;

        internal static void Write(string text)
        {
            Trace?.Invoke(text);
        }

        internal static string Show(object value)
        {
            return value == null ? "<null>" : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        internal static object Empty(Type type)
        {
            return type == typeof(string) ? string.Empty : (type.IsValueType ? Activator.CreateInstance(type) : null);
        }

        /// <summary>Turns the runner's text into a value of the resource's type.</summary>
        public static object Parse(string text, Type type)
        {
            if (text == null || type == typeof(string)) return text;
            if (type == typeof(DateTime)) return DateTime.Parse(text, CultureInfo.InvariantCulture);
            if (type == typeof(bool)) return text == "1" || text.Equals("true", StringComparison.OrdinalIgnoreCase);
            return Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
        }
    }

    public abstract class DexResource
    {
        private string name;

        protected DexResource(string name = null)
        {
            // The derived class's own initialisers have run by now, so the resources it holds exist.
            Name = name ?? System.Text.RegularExpressions.Regex.Replace(GetType().Name, "(Form|Window|Table|Procedure|Function)$", "");
        }

        /// <summary>The resource's path as the host names it; what it holds is named below it.</summary>
        public string Name
        {
            get { return name; }
            set
            {
                name = value;
                foreach (var property in GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (typeof(DexResource).IsAssignableFrom(property.PropertyType) && property.GetIndexParameters().Length == 0
                        && property.GetValue(this) is DexResource child)
                    {
                        child.Name = value + "." + property.Name;
                    }
                }
            }
        }
    }

    public abstract class DexField : DexResource
    {
        /// <summary>Set by Fill: the field stands at its highest value.</summary>
        internal bool IsMax;

        /// <summary>Table buffers are not traced.</summary>
        internal bool Quiet;

        protected DexField(string name) : base(name) { }

        public abstract Type ValueType { get; }

        /// <summary>The value as the host sets it: untraced.</summary>
        public abstract object HostValue { get; set; }
    }

    public class FieldReadOnly<T> : DexField
    {
        private T value = typeof(T) == typeof(string) ? (T)(object)string.Empty : default(T);

        public FieldReadOnly(string name = null) : base(name) { }

        public T Value
        {
            get { return value; }
            set
            {
                this.value = value;
                IsMax = false;
                if (!Quiet) DexterityHost.Write("set " + Name + " = " + DexterityHost.Show(value));
            }
        }

        public override Type ValueType => typeof(T);

        public override object HostValue
        {
            get { return value; }
            set { this.value = (T)value; IsMax = false; }
        }

        public static implicit operator T(FieldReadOnly<T> field)
        {
            return field.Value;
        }

        public static implicit operator FieldReadOnly<T>(T value)
        {
            return new FieldReadOnly<T> { value = value };
        }

        public override string ToString()
        {
            return DexterityHost.Show(value);
        }
    }

    public class SingleSelectList<T> : FieldReadOnly<T>
    {
        public SingleSelectList(string name = null) : base(name) { }
    }

    public class ButtonField : FieldReadOnly<short>
    {
        public ButtonField(string name = null) : base(name) { }

        public event EventHandler ClickBeforeOriginal;
        public event EventHandler ClickAfterOriginal;

        /// <summary>The user clicks the button.</summary>
        public void RunClick()
        {
            // RunClick raises the before handlers and then the after handlers back to back, with
            // no button script between them; in the host, the button's own script runs between the
            // two.
            DexterityHost.Write("click " + Name);
            ClickBeforeOriginal?.Invoke(this, EventArgs.Empty);
            ClickAfterOriginal?.Invoke(this, EventArgs.Empty);
        }
    }

    public abstract class DexWindow : DexResource
    {
        protected DexWindow(string name = null) : base(name) { }
    }

    public abstract class DexForm : DexResource
    {
        protected DexForm(string name = null) : base(name) { }

        public bool IsOpen { get; private set; }

        public event EventHandler OpenBeforeOriginal;
        public event EventHandler OpenAfterOriginal;
        public event CancelEventHandler CloseBeforeOriginal;
        public event EventHandler CloseAfterOriginal;

        /// <summary>
        /// Open only marks the form open between its two sets of handlers; in the host, the form's
        /// own open script runs between them.
        /// </summary>
        public void Open()
        {
            DexterityHost.Write("open form " + Name);
            OpenBeforeOriginal?.Invoke(this, EventArgs.Empty);
            IsOpen = true;
            OpenAfterOriginal?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Close only marks the form closed once no before handler has cancelled; in the host, the
        /// form's own close script also runs before the after handlers.
        /// </summary>
        public void Close()
        {
            var cancel = new CancelEventArgs();
            CloseBeforeOriginal?.Invoke(this, cancel);
            if (cancel.Cancel) return;
            DexterityHost.Write("close form " + Name);
            IsOpen = false;
            CloseAfterOriginal?.Invoke(this, EventArgs.Empty);
        }
    }

    /// <summary>Holds a form's procedures or functions.</summary>
    public abstract class DexResourceGroup : DexResource
    {
        protected DexResourceGroup(string name = null) : base(name) { }
    }

    public class DexInvokeEventArgs : EventArgs
    {
        internal object[] Values;
        internal object ResultValue;

        protected T Get<T>(int index)
        {
            return (T)Values[index];
        }

        protected void Set(int index, object value)
        {
            Values[index] = value;
        }

        protected T GetResult<T>()
        {
            return (T)ResultValue;
        }

        protected void SetResult(object value)
        {
            ResultValue = value;
        }
    }

    /// <summary>
    /// A procedure or function. Invoke runs the InvokeBeforeOriginal handlers, the original (which
    /// fills the out parameters and the result from what the host was told to answer), then the
    /// InvokeAfterOriginal handlers, and returns what the event args hold at the end.
    /// </summary>
    public abstract class DexInvocable<TArgs> : DexResource where TArgs : DexInvokeEventArgs, new()
    {
        private readonly List<string[]> answers = new List<string[]>();

        protected DexInvocable(string name = null) : base(name) { }

        public event EventHandler<TArgs> InvokeBeforeOriginal;
        public event EventHandler<TArgs> InvokeAfterOriginal;

        /// <summary>
        /// The host's answer: one text per parameter of Invoke, then one for the result of a function.
        /// In-parameters match the call ("*" matches any); out-parameters and the result are set.
        /// A new answer for the same in-parameters replaces the one given before.
        /// </summary>
        public void AddAnswer(params string[] values)
        {
            var parameters = GetType().GetMethod("Invoke").GetParameters();
            answers.RemoveAll(a => Enumerable.Range(0, parameters.Length).All(i => parameters[i].ParameterType.IsByRef
                || (i < a.Length ? a[i] : null) == (i < values.Length ? values[i] : null)));
            answers.Add(values);
        }

        protected TArgs Run(params object[] values)
        {
            var e = new TArgs { Values = values };
            var invoke = GetType().GetMethod("Invoke");
            var parameters = invoke.GetParameters();
            // Out and ref parameters are set from the host's answer; in-parameters must match it.
            DexterityHost.Write("invoke " + Name + "(" + string.Join(", ", values.Select((v, i) => parameters[i].IsOut ? "out" : DexterityHost.Show(v))) + ")");
            InvokeBeforeOriginal?.Invoke(this, e);
            foreach (var answer in answers)
            {
                bool matches = true;
                for (int i = 0; i < parameters.Length && i < answer.Length; i++)
                {
                    if (!parameters[i].ParameterType.IsByRef && answer[i] != "*" && answer[i] != DexterityHost.Show(values[i])) matches = false;
                }
                if (!matches) continue;
                for (int i = 0; i < parameters.Length && i < answer.Length; i++)
                {
                    if (parameters[i].ParameterType.IsByRef && answer[i] != "*") values[i] = DexterityHost.Parse(answer[i], parameters[i].ParameterType.GetElementType());
                }
                if (answer.Length > parameters.Length) e.ResultValue = DexterityHost.Parse(answer[parameters.Length], invoke.ReturnType);
                break;
            }
            // What the host leaves unanswered is empty: a string is never null here.
            if (e.ResultValue == null && invoke.ReturnType != typeof(void)) e.ResultValue = DexterityHost.Empty(invoke.ReturnType);
            for (int i = 0; i < parameters.Length; i++)
            {
                if (parameters[i].IsOut && values[i] == null) values[i] = DexterityHost.Empty(parameters[i].ParameterType.GetElementType());
            }
            InvokeAfterOriginal?.Invoke(this, e);
            if (parameters.Any(p => p.ParameterType.IsByRef) || invoke.ReturnType != typeof(void))
                DexterityHost.Write("  -> " + string.Join(", ", values.Where((v, i) => parameters[i].ParameterType.IsByRef).Concat(invoke.ReturnType == typeof(void) ? new object[0] : new[] { e.ResultValue }).Select(DexterityHost.Show)));
            return e;
        }
    }

    // Procedures and functions by their in-parameters: a dictionary's resource derives from one of these
    // and adds nothing. One with out or ref parameters derives from DexInvocable itself.
    public class DexInvokeEventArgs<T1> : DexInvokeEventArgs { public T1 inParam1 => Get<T1>(0); }
    public class DexInvokeEventArgs<T1, T2> : DexInvokeEventArgs<T1> { public T2 inParam2 => Get<T2>(1); }
    public class DexInvokeEventArgs<T1, T2, T3> : DexInvokeEventArgs<T1, T2> { public T3 inParam3 => Get<T3>(2); }
    public class DexInvokeEventArgs<T1, T2, T3, T4> : DexInvokeEventArgs<T1, T2, T3> { public T4 inParam4 => Get<T4>(3); }
    public class DexInvokeEventArgs<T1, T2, T3, T4, T5> : DexInvokeEventArgs<T1, T2, T3, T4> { public T5 inParam5 => Get<T5>(4); }
    public class DexInvokeEventArgs<T1, T2, T3, T4, T5, T6> : DexInvokeEventArgs<T1, T2, T3, T4, T5> { public T6 inParam6 => Get<T6>(5); }
    public class DexInvokeEventArgs<T1, T2, T3, T4, T5, T6, T7> : DexInvokeEventArgs<T1, T2, T3, T4, T5, T6> { public T7 inParam7 => Get<T7>(6); }
    public class DexInvokeEventArgs<T1, T2, T3, T4, T5, T6, T7, T8> : DexInvokeEventArgs<T1, T2, T3, T4, T5, T6, T7> { public T8 inParam8 => Get<T8>(7); }

    public class DexProcedure : DexInvocable<DexProcedure.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs { }
        public void Invoke() => Run();
    }

    public class DexProcedure<T1> : DexInvocable<DexProcedure<T1>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1> { }
        public void Invoke(T1 inParam1) => Run(inParam1);
    }

    public class DexProcedure<T1, T2> : DexInvocable<DexProcedure<T1, T2>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2> { }
        public void Invoke(T1 inParam1, T2 inParam2) => Run(inParam1, inParam2);
    }

    public class DexProcedure<T1, T2, T3> : DexInvocable<DexProcedure<T1, T2, T3>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3> { }
        public void Invoke(T1 inParam1, T2 inParam2, T3 inParam3) => Run(inParam1, inParam2, inParam3);
    }

    public class DexProcedure<T1, T2, T3, T4> : DexInvocable<DexProcedure<T1, T2, T3, T4>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3, T4> { }
        public void Invoke(T1 inParam1, T2 inParam2, T3 inParam3, T4 inParam4) => Run(inParam1, inParam2, inParam3, inParam4);
    }

    public class DexProcedure<T1, T2, T3, T4, T5> : DexInvocable<DexProcedure<T1, T2, T3, T4, T5>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3, T4, T5> { }
        public void Invoke(T1 inParam1, T2 inParam2, T3 inParam3, T4 inParam4, T5 inParam5) => Run(inParam1, inParam2, inParam3, inParam4, inParam5);
    }

    public class DexProcedure<T1, T2, T3, T4, T5, T6> : DexInvocable<DexProcedure<T1, T2, T3, T4, T5, T6>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3, T4, T5, T6> { }
        public void Invoke(T1 inParam1, T2 inParam2, T3 inParam3, T4 inParam4, T5 inParam5, T6 inParam6) => Run(inParam1, inParam2, inParam3, inParam4, inParam5, inParam6);
    }

    public class DexProcedure<T1, T2, T3, T4, T5, T6, T7> : DexInvocable<DexProcedure<T1, T2, T3, T4, T5, T6, T7>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3, T4, T5, T6, T7> { }
        public void Invoke(T1 inParam1, T2 inParam2, T3 inParam3, T4 inParam4, T5 inParam5, T6 inParam6, T7 inParam7) => Run(inParam1, inParam2, inParam3, inParam4, inParam5, inParam6, inParam7);
    }

    public class DexProcedure<T1, T2, T3, T4, T5, T6, T7, T8> : DexInvocable<DexProcedure<T1, T2, T3, T4, T5, T6, T7, T8>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3, T4, T5, T6, T7, T8> { }
        public void Invoke(T1 inParam1, T2 inParam2, T3 inParam3, T4 inParam4, T5 inParam5, T6 inParam6, T7 inParam7, T8 inParam8) => Run(inParam1, inParam2, inParam3, inParam4, inParam5, inParam6, inParam7, inParam8);
    }

    public class DexFunction<TResult> : DexInvocable<DexFunction<TResult>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs { public TResult result { get { return GetResult<TResult>(); } set { SetResult(value); } } }
        public TResult Invoke() => Run().result;
    }

    public class DexFunction<T1, TResult> : DexInvocable<DexFunction<T1, TResult>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1> { public TResult result { get { return GetResult<TResult>(); } set { SetResult(value); } } }
        public TResult Invoke(T1 inParam1) => Run(inParam1).result;
    }

    public class DexFunction<T1, T2, TResult> : DexInvocable<DexFunction<T1, T2, TResult>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2> { public TResult result { get { return GetResult<TResult>(); } set { SetResult(value); } } }
        public TResult Invoke(T1 inParam1, T2 inParam2) => Run(inParam1, inParam2).result;
    }

    public class DexFunction<T1, T2, T3, TResult> : DexInvocable<DexFunction<T1, T2, T3, TResult>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3> { public TResult result { get { return GetResult<TResult>(); } set { SetResult(value); } } }
        public TResult Invoke(T1 inParam1, T2 inParam2, T3 inParam3) => Run(inParam1, inParam2, inParam3).result;
    }

    public class DexFunction<T1, T2, T3, T4, TResult> : DexInvocable<DexFunction<T1, T2, T3, T4, TResult>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3, T4> { public TResult result { get { return GetResult<TResult>(); } set { SetResult(value); } } }
        public TResult Invoke(T1 inParam1, T2 inParam2, T3 inParam3, T4 inParam4) => Run(inParam1, inParam2, inParam3, inParam4).result;
    }

    public class DexFunction<T1, T2, T3, T4, T5, TResult> : DexInvocable<DexFunction<T1, T2, T3, T4, T5, TResult>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3, T4, T5> { public TResult result { get { return GetResult<TResult>(); } set { SetResult(value); } } }
        public TResult Invoke(T1 inParam1, T2 inParam2, T3 inParam3, T4 inParam4, T5 inParam5) => Run(inParam1, inParam2, inParam3, inParam4, inParam5).result;
    }

    public class DexFunction<T1, T2, T3, T4, T5, T6, TResult> : DexInvocable<DexFunction<T1, T2, T3, T4, T5, T6, TResult>.InvokeEventArgs>
    {
        public class InvokeEventArgs : DexInvokeEventArgs<T1, T2, T3, T4, T5, T6> { public TResult result { get { return GetResult<TResult>(); } set { SetResult(value); } } }
        public TResult Invoke(T1 inParam1, T2 inParam2, T3 inParam3, T4 inParam4, T5 inParam5, T6 inParam6) => Run(inParam1, inParam2, inParam3, inParam4, inParam5, inParam6).result;
    }

    /// <summary>A table: rows in memory, a buffer of fields, keys, a range and a cursor.</summary>
    public abstract class DexTable : DexResource
    {
        private readonly string[][] keys;
        private readonly List<DexField> fields;
        private readonly List<object[]> rows = new List<object[]>();
        private object[] rangeStart, rangeEnd;
        private bool[] rangeStartMax, rangeEndMax;
        private object[] current;

        /// <param name="keys">Each key as its comma-separated field names; key 1 is the primary key.</param>
        protected DexTable(params string[] keys)
        {
            fields = GetType().GetProperties().Where(p => typeof(DexField).IsAssignableFrom(p.PropertyType))
                .Select(p => (DexField)p.GetValue(this)).ToList();
            foreach (var field in fields) field.Quiet = true;
            this.keys = keys.Select(k => k.Split(',')).ToArray();
            Clear();
        }

        public short Key { get; set; } = 1;

        private int[] KeyFields(int key)
        {
            return keys[Math.Max(1, Math.Min(key, keys.Length)) - 1]
                .Select(n => fields.FindIndex(f => f.Name.EndsWith("." + n.Trim()))).ToArray();
        }

        private static int CompareValues(object a, bool aMax, object b, bool bMax)
        {
            if (aMax || bMax) return aMax == bMax ? 0 : (aMax ? 1 : -1);
            if (a is string sa && b is string sb) return string.Compare(sa.TrimEnd(), sb.TrimEnd(), StringComparison.OrdinalIgnoreCase);
            return Comparer.Default.Compare(a, b);
        }

        private int CompareRow(object[] row, object[] values, bool[] max, int[] keyFields)
        {
            foreach (var i in keyFields)
            {
                int c = CompareValues(row[i], false, values[i], max != null && max[i]);
                if (c != 0) return c;
            }
            return 0;
        }

        /// <summary>Where the row with the same primary key (key 1) stands, or -1.</summary>
        private int IndexOfPrimaryKey(object[] values)
        {
            return rows.FindIndex(r => CompareRow(r, values, null, KeyFields(1)) == 0);
        }

        private object[] Buffer()
        {
            return fields.Select(f => f.HostValue).ToArray();
        }

        private List<object[]> Ordered()
        {
            var keyFields = KeyFields(Key);
            var list = rows.Where(r => rangeStart == null || (CompareRow(r, rangeStart, rangeStartMax, keyFields) >= 0
                && CompareRow(r, rangeEnd ?? rangeStart, rangeEnd == null ? rangeStartMax : rangeEndMax, keyFields) <= 0)).ToList();
            list.Sort((a, b) => CompareRow(a, b, null, keyFields));
            return list;
        }

        private TableError Load(object[] row)
        {
            current = row;
            if (row == null) return TableError.EndOfTable;
            for (int i = 0; i < fields.Count; i++) fields[i].HostValue = row[i];
            return TableError.NoError;
        }

        public void Clear()
        {
            foreach (var field in fields)
            {
                field.HostValue = DexterityHost.Empty(field.ValueType);
            }
        }

        public void Fill()
        {
            foreach (var field in fields) field.IsMax = true;
        }

        public void RangeStart()
        {
            rangeStart = Buffer();
            rangeStartMax = fields.Select(f => f.IsMax).ToArray();
        }

        public void RangeEnd()
        {
            rangeEnd = Buffer();
            rangeEndMax = fields.Select(f => f.IsMax).ToArray();
        }

        public void RangeClear()
        {
            rangeStart = rangeEnd = null;
        }

        public TableError GetFirst()
        {
            return Load(Ordered().FirstOrDefault());
        }

        public TableError GetLast()
        {
            return Load(Ordered().LastOrDefault());
        }

        public TableError GetNext()
        {
            var list = Ordered();
            int at = current == null ? -1 : list.IndexOf(current);
            return Load(at + 1 < list.Count ? list[at + 1] : null);
        }

        public TableError GetPrevious()
        {
            var list = Ordered();
            int at = current == null ? list.Count : list.IndexOf(current);
            return Load(at > 0 ? list[at - 1] : null);
        }

        public TableError Get()
        {
            var buffer = Buffer();
            var found = rows.FirstOrDefault(r => CompareRow(r, buffer, null, KeyFields(Key)) == 0);
            return found == null ? TableError.NotFound : Load(found);
        }

        /// <summary>
        /// Change here is Get under another name: it reads the matching row into the buffer and
        /// takes no lock. In the host, Change reads a record so that it can be changed and locks
        /// it.
        /// </summary>
        public TableError Change()
        {
            return Get();
        }

        /// <summary>
        /// Save always returns NoError and quietly replaces any row with the same primary key. In
        /// the host, saving a record that was not read with Change, over a key that already exists,
        /// gives a duplicate error instead.
        /// </summary>
        public TableError Save()
        {
            var buffer = Buffer();
            int at = IndexOfPrimaryKey(buffer);
            if (at >= 0) rows[at] = buffer; else rows.Add(buffer);
            current = buffer;
            DexterityHost.Write("save " + Name + " " + string.Join(" ", fields.Select(f => f.Name.Substring(Name.Length + 1) + "=" + DexterityHost.Show(f.HostValue))));
            return TableError.NoError;
        }

        public TableError Remove()
        {
            var buffer = Buffer();
            int at = IndexOfPrimaryKey(buffer);
            if (at < 0) return TableError.NotFound;
            rows.RemoveAt(at);
            current = null;
            DexterityHost.Write("remove " + Name + " " + string.Join(" ", KeyFields(1).Select(i => DexterityHost.Show(buffer[i]))));
            return TableError.NoError;
        }

        /// <summary>
        /// Release here only forgets the current row for GetNext and GetPrevious; in the host it
        /// also gives up the lock that Change took, and this stub takes no locks.
        /// </summary>
        public void Release()
        {
            current = null;
        }

        public void Close()
        {
            RangeClear();
            current = null;
            Key = 1;
            Clear();
        }

        /// <summary>The host puts a row in the table: field name to text. A row with the same key replaces the one there, as Save does.</summary>
        public void AddRow(IDictionary<string, string> values)
        {
            var row = fields.Select(f =>
            {
                string shortName = f.Name.Substring(Name.Length + 1);
                return values.TryGetValue(shortName, out var text) ? DexterityHost.Parse(text, f.ValueType)
                    : DexterityHost.Empty(f.ValueType);
            }).ToArray();
            int at = IndexOfPrimaryKey(row);
            if (at >= 0) rows[at] = row; else rows.Add(row);
        }

        /// <summary>The rows the table holds, as field name to value.</summary>
        public IEnumerable<IDictionary<string, object>> Rows
        {
            get { return rows.Select(r => (IDictionary<string, object>)fields.Select((f, i) => new KeyValuePair<string, object>(f.Name.Substring(Name.Length + 1), r[i])).ToDictionary(p => p.Key, p => p.Value)); }
        }
    }
}
