// Stand-in for itext7 (not served here): lays iText elements out onto pages as iText does (wrapping, tables, page breaks)
// and draws them with PdfSharpCore.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using PdfSharpCore.Drawing;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace iText.Layout
{
    // The inherited text properties in force for an element.
    struct Style
    {
        public PdfFont Font;
        public float Size;
        public XColor Color;
        public TextAlignment Align;
        public bool Bold;

        public XFont X => Font.At(Size, Bold);

        public static Style Of(Style parent, Props p) => new Style
        {
            Font = p.Font ?? parent.Font, Size = p.FontSize ?? parent.Size, Color = p.FontColor?.X ?? parent.Color,
            Align = p.TextAlign ?? parent.Align, Bold = p.Bold || parent.Bold,
        };
    }

    sealed class Run { public string Text; public Style Style; public double Width; public bool Space, Break; }

    sealed class Line
    {
        public readonly List<Run> Runs = new List<Run>();
        public double Width, Height;
    }

    sealed class Render
    {
        const float Leading = 1.35f;
        static readonly XGraphics measure = XGraphics.CreateMeasureContext(new XSize(10000, 10000), XGraphicsUnit.Point, XPageDirection.Downwards);
        static readonly Border CellBorder = new SolidBorder(ColorConstants.BLACK, 0.5f);

        public readonly float[] Margins = { 36, 36, 36, 36 };  // top, right, bottom, left
        readonly PdfDocument pdf;
        readonly PageSize size;
        readonly Props rootProps;
        PdfPage page;
        double y;  // from the top of the current page

        public Render(PdfDocument pdf, PageSize size, Document document)
        {
            this.pdf = pdf;
            this.size = size;
            rootProps = document.Props;
        }

        Style Root => Style.Of(new Style { Font = PdfFontFactory.Helvetica, Size = 12, Color = XColors.Black, Align = TextAlignment.LEFT }, rootProps);
        double Left => Margins[3];
        double Width => size.GetWidth() - Margins[1] - Margins[3];
        bool Fits(double h) => y + h <= page.Height - Margins[2] + 0.01 || y <= Margins[0] + 0.01;

        public void NewPage()
        {
            page = pdf.AddPage(size);
            y = Margins[0];
        }

        public void AddBlock(IBlockElement e)
        {
            if (page == null) NewPage();
            if (e is Paragraph p) FlowParagraph(p, Root);
            else if (e is Table t) FlowTable(t, Root);
            else throw new NotSupportedException("The itext7 stand-in lays out paragraphs and tables only, not " + e?.GetType().Name);
        }

        public void AddImage(Image img)
        {
            if (img.FixedPage > 0)
            {
                while (pdf.Pages.Count < img.FixedPage) pdf.AddPage(size);
                var on = pdf.Pages[img.FixedPage - 1];
                DrawImage(on.Gfx, img, img.FixedLeft, on.Height - img.FixedBottom - img.Height);
                return;
            }
            if (page == null) NewPage();
            if (!Fits(img.Height)) NewPage();
            DrawImage(page.Gfx, img, Left + (img.Props.HAlign == HorizontalAlignment.CENTER ? (Width - img.Width) / 2 : 0), y);
            y += img.Height + img.MarginBottom;
        }

        public void ShowTextAligned(Paragraph p, float x, float yUp, int pageNumber, TextAlignment align, VerticalAlignment valign, float radAngle)
        {
            var st = Style.Of(Root, p.Props);
            var lines = Lines(p, st, double.MaxValue);
            double w = lines.Count == 0 ? 0 : lines.Max(l => l.Width), h = lines.Sum(l => l.Height);
            var on = pdf.GetPage(pageNumber);
            double left = x - (align == TextAlignment.CENTER ? w / 2 : align == TextAlignment.RIGHT ? w : 0);
            double top = on.Height - (valign == VerticalAlignment.TOP ? yUp : valign == VerticalAlignment.BOTTOM ? yUp + h : yUp + h / 2)
                + (p.Props.Paddings[0] ?? 0);
            var g = on.Gfx;
            var state = g.Save();
            if (radAngle != 0) g.RotateAtTransform(-radAngle * 180 / Math.PI, new XPoint(x, on.Height - yUp));
            foreach (var line in lines)
            {
                DrawLine(g, line, left, top, w, align);
                top += line.Height;
            }
            g.Restore(state);
        }

        // ---- paragraphs: runs of words and spaces, wrapped into lines

        static double Measure(string text, Style st)
        {
            lock (measure) return measure.MeasureString(text, st.X).Width;
        }

        static IEnumerable<Run> Runs(Paragraph p, Style st)
        {
            foreach (var child in p.Children)
            {
                if (!(child is Text t)) throw new NotSupportedException("The itext7 stand-in puts only Text into a paragraph.");
                var ts = Style.Of(st, t.Props);
                var text = t.Value.Replace("\r\n", "\n").Replace('\r', '\n').Replace("\t", "    ");
                var hard = text.Split('\n');
                for (int i = 0; i < hard.Length; i++)
                {
                    if (i > 0) yield return new Run { Break = true, Style = ts };
                    foreach (var piece in Regex.Split(hard[i], "( +)").Where(s => s.Length > 0))
                        yield return new Run { Text = piece, Style = ts, Space = piece[0] == ' ', Width = Measure(piece, ts) };
                }
            }
        }

        static List<Line> Lines(Paragraph p, Style st, double width)
        {
            var lines = new List<Line>();
            if (p.Children.Count == 0) return lines;
            var cur = new Line();
            bool wrapped = false;
            void Finish()
            {
                while (cur.Runs.Count > 0 && cur.Runs[cur.Runs.Count - 1].Space) cur.Runs.RemoveAt(cur.Runs.Count - 1);
                cur.Width = cur.Runs.Sum(r => r.Width);
                cur.Height = (cur.Runs.Count == 0 ? st.Size : cur.Runs.Max(r => r.Style.Size)) * Leading;
                lines.Add(cur);
                cur = new Line();
            }
            foreach (var run in Runs(p, st))
            {
                if (run.Break) { Finish(); wrapped = false; continue; }
                double used = cur.Runs.Sum(r => r.Width);
                if (run.Space)
                {
                    if (cur.Runs.Count > 0 || !wrapped) cur.Runs.Add(run);
                    continue;
                }
                if (used + run.Width > width && cur.Runs.Any(r => !r.Space)) { Finish(); wrapped = true; used = 0; }
                // A word wider than the line is cut where it must be.
                var word = run.Text;
                while (used + Measure(word, run.Style) > width && word.Length > 1)
                {
                    int n = word.Length - 1;
                    while (n > 1 && used + Measure(word.Substring(0, n), run.Style) > width) n--;
                    cur.Runs.Add(new Run { Text = word.Substring(0, n), Style = run.Style, Width = Measure(word.Substring(0, n), run.Style) });
                    Finish();
                    wrapped = true;
                    used = 0;
                    word = word.Substring(n);
                }
                cur.Runs.Add(new Run { Text = word, Style = run.Style, Width = Measure(word, run.Style) });
            }
            Finish();
            return lines;
        }

        static void DrawLine(XGraphics g, Line line, double x, double top, double width, TextAlignment align)
        {
            x += align == TextAlignment.CENTER ? (width - line.Width) / 2 : align == TextAlignment.RIGHT ? width - line.Width : 0;
            double baseline = top + line.Height / 2 + line.Height / Leading * 0.35;
            foreach (var run in line.Runs)
            {
                if (!run.Space) g.DrawString(run.Text, run.Style.X, new XSolidBrush(run.Style.Color), x, baseline);
                x += run.Width;
            }
        }

        static (double top, double right, double bottom, double left) Box(float?[] v, float side, float vertical) =>
            (v[0] ?? vertical, v[1] ?? side, v[2] ?? vertical, v[3] ?? side);

        static double ParagraphHeight(Paragraph p, Style parent, double width)
        {
            var m = Box(p.Props.Margins, 0, 4);
            var pad = Box(p.Props.Paddings, 0, 0);
            var lines = Lines(p, Style.Of(parent, p.Props), width - m.left - m.right - pad.left - pad.right);
            return m.top + pad.top + lines.Sum(l => l.Height) + pad.bottom + m.bottom;
        }

        // Draws a paragraph from the top down; in the document flow it moves on to new pages as needed.
        double DrawParagraph(XGraphics g, Paragraph p, Style parent, double x, double top, double width, bool flow)
        {
            var st = Style.Of(parent, p.Props);
            var m = Box(p.Props.Margins, 0, 4);
            var pad = Box(p.Props.Paddings, 0, 0);
            double inner = width - m.left - m.right - pad.left - pad.right;
            top += m.top + pad.top;
            foreach (var line in Lines(p, st, inner))
            {
                if (flow)
                {
                    y = top;
                    if (!Fits(line.Height)) { NewPage(); top = y; g = page.Gfx; }
                }
                DrawLine(g, line, x + m.left + pad.left, top, inner, st.Align);
                top += line.Height;
            }
            return top + pad.bottom + m.bottom;
        }

        void FlowParagraph(Paragraph p, Style parent) => y = DrawParagraph(page.Gfx, p, parent, Left, y, Width, true);

        static void DrawImage(XGraphics g, Image img, double x, double top)
        {
            var data = img.Data;
            lock (data)
                if (data.XImage == null) data.XImage = XImage.FromStream(() => new MemoryStream(data.Bytes));
            g.DrawImage(data.XImage, x, top, img.Width, img.Height);
        }

        // ---- tables: cells placed on a grid, columns sized from their content, rows kept whole across pages

        sealed class Placed { public Cell Cell; public int Row, Col, Span; public Style Style; public double X, W; }

        static Border Side(Props p, int i, Border fallback) => p.BorderSet[i] ? p.Borders[i] : fallback;

        static (double min, double max) Natural(Placed c)
        {
            double min = 0, max = 0;
            foreach (var child in c.Cell.Children)
            {
                if (child is Paragraph p)
                {
                    var st = Style.Of(c.Style, p.Props);
                    var m = Box(p.Props.Margins, 0, 4);
                    var pad = Box(p.Props.Paddings, 0, 0);
                    double extra = m.left + m.right + pad.left + pad.right;
                    var runs = Runs(p, st).ToList();
                    min = Math.Max(min, runs.Where(r => !r.Space && !r.Break).Select(r => r.Width).DefaultIfEmpty(0).Max() + extra);
                    double line = 0;
                    foreach (var r in runs)
                    {
                        line = r.Break ? 0 : line + r.Width;
                        max = Math.Max(max, line + extra);
                    }
                }
                else if (child is Image img) { min = Math.Max(min, img.Width); max = Math.Max(max, img.Width); }
                else throw new NotSupportedException("The itext7 stand-in puts only paragraphs and images into a cell.");
            }
            var pad2 = Box(c.Cell.Props.Paddings, 2, 2);
            double frame = pad2.left + pad2.right;
            min += frame;
            max += frame;
            var props = c.Cell.Props;
            if (props.MinWidth is float lo) { min = Math.Max(min, lo); max = Math.Max(max, lo); }
            if (props.MaxWidth is float hi) { max = Math.Min(max, hi); min = Math.Min(min, hi); }
            return (min, Math.Max(min, max));
        }

        static double CellHeight(Placed c)
        {
            var pad = Box(c.Cell.Props.Paddings, 2, 2);
            double inner = c.W - pad.left - pad.right, h = pad.top + pad.bottom;
            foreach (var child in c.Cell.Children)
                h += child is Paragraph p ? ParagraphHeight(p, c.Style, inner) : ((Image)child).Height + ((Image)child).MarginBottom;
            return c.Cell.Props.MaxHeight is float most ? Math.Min(h, most) : h;
        }

        void DrawCell(XGraphics g, Placed c, double top, double h)
        {
            var props = c.Cell.Props;
            if (props.Background != null) g.DrawRectangle(new XSolidBrush(props.Background.X), c.X, top, c.W, h);
            var pad = Box(props.Paddings, 2, 2);
            double inner = c.W - pad.left - pad.right, content = CellHeight(c) - pad.top - pad.bottom;
            double free = Math.Max(0, h - pad.top - pad.bottom - content);
            double at = top + pad.top + (props.VAlign == VerticalAlignment.MIDDLE ? free / 2 : props.VAlign == VerticalAlignment.BOTTOM ? free : 0);
            foreach (var child in c.Cell.Children)
            {
                if (child is Paragraph p) at = DrawParagraph(g, p, c.Style, c.X + pad.left, at, inner, false);
                else
                {
                    var img = (Image)child;
                    DrawImage(g, img, c.X + pad.left + (img.Props.HAlign == HorizontalAlignment.CENTER ? (inner - img.Width) / 2 : 0), at);
                    at += img.Height + img.MarginBottom;
                }
            }
            DrawBorders(g, props, CellBorder, c.X, top, c.W, h);
        }

        static void DrawBorders(XGraphics g, Props props, Border fallback, double x, double top, double w, double h)
        {
            var corners = new[] { (x, top), (x + w, top), (x + w, top + h), (x, top + h) };
            for (int i = 0; i < 4; i++)
            {
                var b = Side(props, i, fallback);
                if (b == null || b.Width <= 0) continue;
                var (x1, y1) = corners[i];
                var (x2, y2) = corners[(i + 1) % 4];
                g.DrawLine(new XPen(b.Color?.X ?? XColors.Black, b.Width), x1, y1, x2, y2);
            }
        }

        void FlowTable(Table t, Style parent)
        {
            var st = Style.Of(parent, t.Props);
            var m = Box(t.Props.Margins, 0, 0);
            int cols = t.Columns;
            var used = new List<bool[]>();
            var cells = new List<Placed>();
            int row = 0, col = 0;
            foreach (var cell in t.Cells)
            {
                while (true)
                {
                    while (used.Count <= row) used.Add(new bool[cols]);
                    if (col >= cols) { row++; col = 0; continue; }
                    if (used[row][col]) { col++; continue; }
                    break;
                }
                int span = Math.Min(cell.ColSpan, cols - col);
                for (int r = row; r < row + cell.RowSpan; r++)
                {
                    while (used.Count <= r) used.Add(new bool[cols]);
                    for (int k = col; k < col + span; k++) used[r][k] = true;
                }
                cells.Add(new Placed { Cell = cell, Row = row, Col = col, Span = span, Style = Style.Of(st, cell.Props) });
                col += span;
            }
            int rows = used.Count;
            if (cells.Count == 0) return;

            // Column widths: each column's narrowest and widest content, then the room shared out as iText's auto layout does.
            double avail = Width - m.left - m.right;
            var min = new double[cols];
            var max = new double[cols];
            foreach (var c in cells.OrderBy(c => c.Span))
            {
                var (lo, hi) = Natural(c);
                double haveLo = 0, haveHi = 0;
                for (int k = c.Col; k < c.Col + c.Span; k++) { haveLo += min[k]; haveHi += max[k]; }
                for (int k = c.Col; k < c.Col + c.Span; k++)
                {
                    if (lo > haveLo) min[k] += (lo - haveLo) / c.Span;
                    if (hi > haveHi) max[k] += (hi - haveHi) / c.Span;
                }
            }
            for (int k = 0; k < cols; k++) max[k] = Math.Max(max[k], min[k]);
            double sumMin = min.Sum(), sumMax = max.Sum();
            var widths = new double[cols];
            for (int k = 0; k < cols; k++)
                widths[k] = sumMax <= avail ? (t.FullWidth ? (sumMax > 0 ? max[k] + (avail - sumMax) * max[k] / sumMax : avail / cols) : max[k])
                    : sumMin >= avail ? min[k] * avail / sumMin
                    : min[k] + (avail - sumMin) * (max[k] - min[k]) / (sumMax - sumMin);
            double total = widths.Sum();
            double x0 = Left + m.left + (t.Props.HAlign == HorizontalAlignment.CENTER ? (avail - total) / 2 : 0);
            foreach (var c in cells)
            {
                c.X = x0 + widths.Take(c.Col).Sum();
                c.W = widths.Skip(c.Col).Take(c.Span).Sum();
            }

            // Row heights: the tallest cell of each row; a cell spanning rows stretches the last of them.
            var heights = new double[rows];
            foreach (var c in cells.OrderBy(c => c.Cell.RowSpan))
            {
                int last = Math.Min(rows, c.Row + c.Cell.RowSpan) - 1;
                double need = CellHeight(c), have = 0;
                for (int r = c.Row; r <= last; r++) have += heights[r];
                if (need > have) heights[last] += need - have;
            }
            double Span(int from, int to) { double s = 0; for (int r = from; r < to; r++) s += heights[r]; return s; }

            // Rows are laid out in groups that no cell spans across; a group that does not fit starts a new page.
            y += m.top;
            double segment = y;
            for (int i = 0; i < rows;)
            {
                int j = i + 1;
                while (j < rows && cells.Any(c => c.Row < j && c.Row + c.Cell.RowSpan > j)) j++;
                double h = Span(i, j);
                if (!Fits(h))
                {
                    DrawBorders(page.Gfx, t.Props, null, x0, segment, total, y - segment);
                    NewPage();
                    segment = y;
                }
                foreach (var c in cells.Where(c => c.Row >= i && c.Row < j))
                    DrawCell(page.Gfx, c, y + Span(i, c.Row), Span(c.Row, Math.Min(rows, c.Row + c.Cell.RowSpan)));
                y += h;
                i = j;
            }
            DrawBorders(page.Gfx, t.Props, null, x0, segment, total, y - segment);
            y += m.bottom;
        }
    }
}
