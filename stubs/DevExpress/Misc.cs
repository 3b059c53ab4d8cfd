// Plain stand-in for the DevExpress WinForms controls used by 003 (SmartView): printing (a device:
// PrintDlg and ShowPreview do nothing), the XLS, XLSX and PDF exports of a grid (written for real by
// the served packages NPOI and PdfSharpCore, from the captions and rows the grid shows), the wait
// form manager (a renderer: it only tracks whether its form is shown) and the layout control that
// holds the filter editor's buttons.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraLayout.Utils;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.XSSF.UserModel;
using PdfSharpCore;
using PdfSharpCore.Drawing;
using PdfSharpCore.Pdf;

namespace DevExpress.XtraPrinting
{
    /// <summary>
    /// In this stub PrintDlg and ShowPreview do nothing and the wait form manager shows no form,
    /// whereas DevExpress opens a print dialog, a preview window and a wait form. The XLS, XLSX and
    /// PDF exports are built here from the grid's columns and the text each cell shows, not by the
    /// DevExpress printing engine.
    /// </summary>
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
        // What CreateDocument took from the grid: the column captions, then each row's values, each
        // with the text the grid shows for it.
        private readonly List<string> _captions = new List<string>();
        private readonly List<KeyValuePair<object, string>[]> _rows = new List<KeyValuePair<object, string>[]>();

        public object Component { get; set; }

        public object PageHeaderFooter { get; } = new PageHeaderFooter();

        public bool Landscape { get; set; }

        // Takes the main view's columns, as the text export does, and its rows in the view's order.
        public void CreateDocument(PrintingSystem ps)
        {
            _captions.Clear();
            _rows.Clear();
            GridView view = (Component as GridControl)?.MainView as GridView;
            if (view == null)
            {
                return;
            }

            List<GridColumn> columns = view.ExportColumns;
            // The header row takes each column's FieldName, not the Caption that DevExpress prints
            // as the column header, so exported headers show field names.
            _captions.AddRange(columns.Select(c => c.FieldName));
            for (int row = 0; row < view.DataRowCount; row++)
            {
                object[] values = columns.Select(c => view.GetRowCellValue(row, c)).ToArray();
                _rows.Add(columns.Select((c, i) => new KeyValuePair<object, string>(values[i], c.DisplayFormat.Format(values[i]))).ToArray());
            }
        }

        // Each page: the header's content, the captions and the rows that fit as a plain table, and
        // the footer, with its date and page number placeholders filled.
        public void ExportToPdf(string path)
        {
            const double margin = 36, lineHeight = 13;
            PageHeaderFooter phf = (PageHeaderFooter)PageHeaderFooter;
            using (PdfDocument document = new PdfDocument())
            {
                XFont headerFont = PdfFont(phf.Header.Font), footerFont = PdfFont(phf.Footer.Font);
                XFont captionFont = new XFont(headerFont.FontFamily.Name, 8, XFontStyle.Bold), textFont = new XFont(headerFont.FontFamily.Name, 8);
                PdfPage first = NewPage(document);
                double top = margin + headerFont.GetHeight() * 2, bottom = first.Height.Point - margin - footerFont.GetHeight() * 2;
                int perPage = Math.Max(1, (int)((bottom - top) / lineHeight) - 1);
                int pages = Math.Max(1, (_rows.Count + perPage - 1) / perPage);
                for (int page = 1; page <= pages; page++)
                {
                    PdfPage pdfPage = page == 1 ? first : NewPage(document);
                    using (XGraphics graphics = XGraphics.FromPdfPage(pdfPage))
                    {
                        double width = pdfPage.Width.Point - 2 * margin;
                        DrawArea(graphics, phf.Header, headerFont, new XRect(margin, margin, width, headerFont.GetHeight()), page, pages);
                        DrawArea(graphics, phf.Footer, footerFont, new XRect(margin, pdfPage.Height.Point - margin - footerFont.GetHeight(), width, footerFont.GetHeight()), page, pages);
                        double columnWidth = width / Math.Max(1, _captions.Count);
                        for (int i = 0; i < _captions.Count; i++)
                        {
                            DrawCell(graphics, _captions[i], captionFont, new XRect(margin + i * columnWidth, top, columnWidth, lineHeight));
                        }

                        graphics.DrawLine(XPens.Black, margin, top + lineHeight, margin + width, top + lineHeight);
                        List<KeyValuePair<object, string>[]> rows = _rows.Skip((page - 1) * perPage).Take(perPage).ToList();
                        for (int row = 0; row < rows.Count; row++)
                        {
                            for (int i = 0; i < rows[row].Length; i++)
                            {
                                DrawCell(graphics, rows[row][i].Value, textFont, new XRect(margin + i * columnWidth, top + (row + 1) * lineHeight + 2, columnWidth, lineHeight));
                            }
                        }
                    }
                }

                document.Save(path);
            }
        }

        public void ExportToXls(string path)
        {
            WriteWorkbook(new HSSFWorkbook(), path);
        }

        public void ExportToXlsx(string path)
        {
            WriteWorkbook(new XSSFWorkbook(), path);
        }

        /// <summary>
        /// An empty body in this stub, whereas DevExpress shows the print dialog and prints the
        /// created document.
        /// </summary>
        public void PrintDlg()
        {
        }

        /// <summary>
        /// An empty body in this stub, whereas DevExpress opens a preview window of the created
        /// document.
        /// </summary>
        public void ShowPreview()
        {
        }

        private PdfPage NewPage(PdfDocument document)
        {
            PdfPage page = document.AddPage();
            page.Orientation = Landscape ? PageOrientation.Landscape : PageOrientation.Portrait;
            page.Size = PageSize.Letter;
            return page;
        }

        private static XFont PdfFont(Font font)
        {
            return new XFont(font.FontFamily.Name, font.SizeInPoints, font.Bold ? XFontStyle.Bold : XFontStyle.Regular);
        }

        // An area's content goes left, centre and right, in that order.
        private static void DrawArea(XGraphics graphics, PageArea area, XFont font, XRect rect, int page, int pages)
        {
            XStringFormat[] places = { XStringFormats.TopLeft, XStringFormats.TopCenter, XStringFormats.TopRight };
            for (int i = 0; i < Math.Min(area.Content.Count, places.Length); i++)
            {
                string text = area.Content[i].Replace("[Date Printed]", DateTime.Today.ToString("d", CultureInfo.CurrentCulture))
                    .Replace("[Page # of Pages #]", "Page " + page + " of " + pages);
                graphics.DrawString(text, font, XBrushes.Black, rect, places[i]);
            }
        }

        // The text, cut to the cell's width.
        private static void DrawCell(XGraphics graphics, string text, XFont font, XRect rect)
        {
            while (text.Length > 0 && graphics.MeasureString(text, font).Width > rect.Width - 4)
            {
                text = text.Substring(0, text.Length - 1);
            }

            graphics.DrawString(text, font, XBrushes.Black, rect, XStringFormats.TopLeft);
        }

        // One sheet: the captions, then a row a record; numbers as numbers, the rest as shown.
        private void WriteWorkbook(IWorkbook workbook, string path)
        {
            ISheet sheet = workbook.CreateSheet("Sheet1");
            IRow captions = sheet.CreateRow(0);
            for (int i = 0; i < _captions.Count; i++)
            {
                captions.CreateCell(i).SetCellValue(_captions[i]);
            }

            for (int row = 0; row < _rows.Count; row++)
            {
                IRow sheetRow = sheet.CreateRow(row + 1);
                for (int i = 0; i < _rows[row].Length; i++)
                {
                    object value = _rows[row][i].Key;
                    TypeCode code = Convert.GetTypeCode(value);
                    if (code >= TypeCode.SByte && code <= TypeCode.Decimal)
                    {
                        sheetRow.CreateCell(i).SetCellValue(Convert.ToDouble(value, CultureInfo.InvariantCulture));
                    }
                    else
                    {
                        sheetRow.CreateCell(i).SetCellValue(_rows[row][i].Value);
                    }
                }
            }

            using (FileStream file = File.Create(path))
            {
                workbook.Write(file);
            }
        }
    }
}

namespace DevExpress.XtraSplashScreen
{
    public class SplashScreenManager : Component
    {
        /// <summary>
        /// All four arguments are ignored in this stub, whereas DevExpress uses the parent form and
        /// the splash form type to create the wait form it later shows.
        /// </summary>
        public SplashScreenManager(Form parentForm, Type splashFormType, bool useFadeIn, bool useFadeOut)
        {
        }

        public bool IsSplashFormVisible { get; private set; }

        /// <summary>
        /// Here this only sets IsSplashFormVisible and no wait form appears, unlike DevExpress,
        /// which shows one over the parent form.
        /// </summary>
        public void ShowWaitForm()
        {
            IsSplashFormVisible = true;
        }

        public void CloseWaitForm()
        {
            IsSplashFormVisible = false;
        }

        /// <summary>
        /// The description is dropped in this stub, whereas DevExpress shows it on the open wait
        /// form.
        /// </summary>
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
