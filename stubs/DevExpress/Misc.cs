// Plain stand-in for the DevExpress WinForms controls used by 003 (SmartView): printing and the
// XLS, XLSX and PDF exports (a renderer: they keep their settings, do nothing and return), the
// wait form manager (a renderer too: it only tracks whether its form is shown) and the layout
// control that holds the filter editor's buttons.
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraLayout.Utils;

namespace DevExpress.XtraPrinting
{
    public enum BrickAlignment
    {
        Near,
        Center
    }

    public enum TextExportMode
    {
        Value,
        Text
    }

    public class TextExportOptions
    {
        public string Separator { get; set; } = ",";

        public TextExportMode TextExportMode { get; set; }

        public bool QuoteStringsWithSeparators { get; set; }
    }

    public class PageArea
    {
        public StringCollection Content { get; } = new StringCollection();

        public Font Font { get; set; } = Control.DefaultFont;

        public BrickAlignment LineAlignment { get; set; }
    }

    public class PageHeaderArea : PageArea
    {
    }

    public class PageFooterArea : PageArea
    {
    }

    public class PageHeaderFooter
    {
        public PageHeaderArea Header { get; } = new PageHeaderArea();

        public PageFooterArea Footer { get; } = new PageFooterArea();

        public bool IncreaseMarginsByContent { get; set; }
    }

    public class PrintingDocument
    {
        public int AutoFitToPagesWidth { get; set; }
    }

    public class PrintingSystem : Component
    {
        public PrintingDocument Document { get; } = new PrintingDocument();
    }

    public class PrintableComponentLink : Component
    {
        public object Component { get; set; }

        public object PageHeaderFooter { get; } = new PageHeaderFooter();

        public bool Landscape { get; set; }

        public void CreateDocument(PrintingSystem ps)
        {
        }

        public void ExportToPdf(string path)
        {
        }

        public void ExportToXls(string path)
        {
        }

        public void ExportToXlsx(string path)
        {
        }

        public void PrintDlg()
        {
        }

        public void ShowPreview()
        {
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
        }

        public bool IsSplashFormVisible { get; private set; }

        public void ShowWaitForm()
        {
            IsSplashFormVisible = true;
        }

        public void CloseWaitForm()
        {
            IsSplashFormVisible = false;
        }

        public void SetWaitFormDescription(string description)
        {
        }
    }
}

namespace DevExpress.XtraLayout.Utils
{
    public enum LayoutVisibility
    {
        Always,
        Never
    }
}

namespace DevExpress.XtraLayout
{
    public class BaseLayoutItem
    {
        private readonly Control _control;

        internal BaseLayoutItem(Control control)
        {
            _control = control;
        }

        public LayoutVisibility Visibility
        {
            get { return _control.Visible ? LayoutVisibility.Always : LayoutVisibility.Never; }
            set { _control.Visible = value != LayoutVisibility.Never; }
        }
    }

    public class LayoutControl : FlowLayoutPanel
    {
        public BaseLayoutItem GetItemByControl(Control control)
        {
            return control != null && control.Parent == this ? new BaseLayoutItem(control) : null;
        }
    }
}
