// Plain stand-in for the DevExpress WinForms controls used by 003 (SmartView): editors, editor
// buttons and the repository items that the ribbon and the grid hold.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    public enum FilterEditorViewMode
    {
        Visual,
        Text,
        VisualAndText
    }

    public enum WaitAnimationOptions
    {
        Indicator
    }

    public class SimpleButton : Button
    {
    }

    // The in-place check box of a ribbon edit item; validating it posts its state to the item.
    public class CheckEdit : CheckBox
    {
        internal BarEditItem Owner { get; set; }

        /// <summary>
        /// DoValidate always returns true here, unlike DevExpress, where it returns whether the
        /// editor's value passed validation.
        /// </summary>
        public bool DoValidate()
        {
            if (Owner != null)
            {
                Owner.EditValue = Checked;
            }

            return true;
        }
    }

    public class FilterDateElement
    {
        /// <summary>
        /// The tooltip argument is dropped in this stub, unlike DevExpress, whose element keeps it
        /// as its tooltip.
        /// </summary>
        public FilterDateElement(string caption, string tooltip, CriteriaOperator criteria)
        {
            Caption = caption;
            Criteria = criteria;
        }

        internal string Caption { get; }

        internal CriteriaOperator Criteria { get; }
    }
}

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles
    {
        Default,
        NoBorder,
        UltraFlat
    }

    public enum ButtonPredefines
    {
        Combo
    }

    public enum StyleIndeterminate
    {
        Grayed
    }

    public class EditorButton
    {
        public EditorButton()
        {
        }

        /// <summary>
        /// The kind is ignored in this stub, unlike DevExpress, which sets the button's kind from
        /// it.
        /// </summary>
        public EditorButton(ButtonPredefines kind)
        {
        }
    }

    public class EditorButtonCollection : Collection<EditorButton>
    {
        public void AddRange(EditorButton[] buttons)
        {
            foreach (EditorButton button in buttons)
            {
                Add(button);
            }
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : Component, ISupportInitialize
    {
        public bool AutoHeight { get; set; } = true;

        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();

        public string Name { get; set; }

        public event EventHandler EditValueChanged;

        internal void RaiseEditValueChanged(object editor)
        {
            EditValueChanged?.Invoke(editor, EventArgs.Empty);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public bool AutoWidth { get; set; }

        public string Caption { get; set; }

        public HorzAlignment GlyphAlignment { get; set; }

        public StyleIndeterminate NullStyle { get; set; }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemTimeEdit : RepositoryItemButtonEdit
    {
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items)
        {
            foreach (RepositoryItem item in items)
            {
                Add(item);
            }
        }
    }
}
