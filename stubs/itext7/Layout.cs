// Stand-in for itext7 (not served here): iText.Layout — the self-typed fluent element API; Render.cs lays the elements out.
using System;
using System.Collections.Generic;
using iText.IO.Image;
using iText.Kernel.Colors;
using iText.Kernel.Font;
using iText.Kernel.Geom;
using iText.Kernel.Pdf;
using iText.Layout.Borders;
using iText.Layout.Element;
using iText.Layout.Properties;

namespace iText.Layout.Properties
{
    public enum TextAlignment { LEFT, CENTER, RIGHT }
    public enum VerticalAlignment { TOP, MIDDLE, BOTTOM }
    public enum HorizontalAlignment { LEFT, CENTER }
    public enum AreaBreakType { NEXT_PAGE }

    // What an element says about itself; font, size, colour, alignment and bold pass down to its children.
    sealed class Props
    {
        public float? FontSize, MinWidth, MaxWidth, MaxHeight;
        public PdfFont Font;
        public TextAlignment? TextAlign;
        public Color FontColor, Background;
        public bool Bold;
        public HorizontalAlignment? HAlign;
        public VerticalAlignment? VAlign;
        public readonly Border[] Borders = new Border[4];  // top, right, bottom, left
        public readonly bool[] BorderSet = new bool[4];
        public readonly float?[] Margins = new float?[4], Paddings = new float?[4];
    }
}

namespace iText.Layout.Borders
{
    public abstract class Border
    {
        public static readonly Border NO_BORDER = null;
        internal readonly Color Color;
        internal readonly float Width;

        protected Border(Color color, float width)
        {
            Color = color;
            Width = width;
        }
    }

    public class SolidBorder : Border
    {
        public SolidBorder(Color color, float width) : base(color, width) { }
    }
}

namespace iText.Layout
{
    public abstract class ElementPropertyContainer<T>
    {
        internal readonly Props Props = new Props();
        internal T Self => (T)(object)this;

        public virtual T SetFontSize(float fontSize) { Props.FontSize = fontSize; return Self; }
        public virtual T SetFont(PdfFont font) { Props.Font = font; return Self; }
        public virtual T SetTextAlignment(TextAlignment? alignment) { Props.TextAlign = alignment; return Self; }
        public virtual T SetFontColor(Color fontColor) { Props.FontColor = fontColor; return Self; }
        public virtual T SetBackgroundColor(Color backgroundColor) { Props.Background = backgroundColor; return Self; }
        public virtual T SetHorizontalAlignment(HorizontalAlignment? horizontalAlignment) { Props.HAlign = horizontalAlignment; return Self; }
        public virtual T SetBold() { Props.Bold = true; return Self; }
        public virtual T SetBorder(Border border) { for (int i = 0; i < 4; i++) Side(i, border); return Self; }
        public virtual T SetBorderTop(Border border) { Side(0, border); return Self; }
        public virtual T SetBorderRight(Border border) { Side(1, border); return Self; }
        public virtual T SetBorderBottom(Border border) { Side(2, border); return Self; }
        public virtual T SetBorderLeft(Border border) { Side(3, border); return Self; }

        void Side(int i, Border border)
        {
            Props.Borders[i] = border;
            Props.BorderSet[i] = true;
        }
    }

    public abstract class RootElement<T> : ElementPropertyContainer<T>
    {
        internal abstract Render Renderer { get; }

        public virtual T Add(Image image)
        {
            Renderer.AddImage(image);
            return Self;
        }

        // Text at a fixed point of a page (x, y from the bottom left), not in the flow.
        public virtual T ShowTextAligned(Paragraph p, float x, float y, int pageNumber, TextAlignment? textAlign, VerticalAlignment? vertAlign, float radAngle)
        {
            Renderer.ShowTextAligned(p, x, y, pageNumber, textAlign ?? TextAlignment.LEFT, vertAlign ?? VerticalAlignment.BOTTOM, radAngle);
            return Self;
        }
    }

    public class Document : RootElement<Document>
    {
        readonly PdfDocument pdf;
        readonly Render render;

        public Document(PdfDocument pdfDoc) : this(pdfDoc, PageSize.A4, true) { }

        // Elements are laid out as they are added (so the page count is known at once), whatever immediateFlush says.
        public Document(PdfDocument pdfDoc, PageSize pageSize, bool immediateFlush)
        {
            pdf = pdfDoc ?? throw new ArgumentNullException(nameof(pdfDoc));
            render = new Render(pdfDoc, pageSize, this);
        }

        internal override Render Renderer => render;

        public virtual Document Add(IBlockElement element)
        {
            render.AddBlock(element);
            return this;
        }

        public virtual Document Add(AreaBreak areaBreak)
        {
            render.NewPage();
            return this;
        }

        public virtual void SetTopMargin(float topMargin) => render.Margins[0] = topMargin;

        public virtual void Close() => pdf.Close();
    }
}

namespace iText.Layout.Element
{
    public interface IBlockElement { }
    public interface ILeafElement { }

    public abstract class AbstractElement<T> : ElementPropertyContainer<T>
    {
        internal readonly List<object> Children = new List<object>();
    }

    public abstract class BlockElement<T> : AbstractElement<T>, IBlockElement
    {
        public virtual T SetMargin(float commonMargin) { for (int i = 0; i < 4; i++) Props.Margins[i] = commonMargin; return Self; }
        public virtual T SetMarginTop(float value) { Props.Margins[0] = value; return Self; }
        public virtual T SetMarginBottom(float value) { Props.Margins[2] = value; return Self; }
        public virtual T SetPadding(float commonPadding) { for (int i = 0; i < 4; i++) Props.Paddings[i] = commonPadding; return Self; }
        public virtual T SetPaddingTop(float value) { Props.Paddings[0] = value; return Self; }
        public virtual T SetPaddingRight(float value) { Props.Paddings[1] = value; return Self; }
        public virtual T SetMinWidth(float minWidth) { Props.MinWidth = minWidth; return Self; }
        public virtual T SetMaxWidth(float maxWidth) { Props.MaxWidth = maxWidth; return Self; }
        public virtual T SetMaxHeight(float maxHeight) { Props.MaxHeight = maxHeight; return Self; }
        public virtual T SetVerticalAlignment(VerticalAlignment? verticalAlignment) { Props.VAlign = verticalAlignment; return Self; }
    }

    public class Text : AbstractElement<Text>, ILeafElement
    {
        internal readonly string Value;
        public Text(string text) { Value = text ?? throw new ArgumentNullException(nameof(text)); }
    }

    public class Paragraph : BlockElement<Paragraph>
    {
        public Paragraph() { }
        public Paragraph(string text) { Children.Add(new Text(text)); }

        public virtual Paragraph Add(ILeafElement element)
        {
            Children.Add(element);
            return this;
        }
    }

    public class Image : AbstractElement<Image>, ILeafElement
    {
        internal readonly ImageData Data;
        internal float Width, Height, MarginBottom;
        internal int FixedPage;
        internal float FixedLeft, FixedBottom;

        public Image(ImageData img)
        {
            Data = img ?? throw new ArgumentNullException(nameof(img));
            Width = img.Width;
            Height = img.Height;
        }

        public virtual Image ScaleAbsolute(float fitWidth, float fitHeight) { Width = fitWidth; Height = fitHeight; return this; }

        public virtual Image SetFixedPosition(int pageNumber, float left, float bottom)
        {
            FixedPage = pageNumber;
            FixedLeft = left;
            FixedBottom = bottom;
            return this;
        }

        // Max width and height shrink the image, keeping its shape.
        public virtual Image SetMaxWidth(float maxWidth) { if (Width > maxWidth) { Height *= maxWidth / Width; Width = maxWidth; } return this; }
        public virtual Image SetMaxHeight(float maxHeight) { if (Height > maxHeight) { Width *= maxHeight / Height; Height = maxHeight; } return this; }
        public virtual Image SetMarginBottom(float value) { MarginBottom = value; return this; }
    }

    public class Cell : BlockElement<Cell>
    {
        internal readonly int RowSpan, ColSpan;

        public Cell() : this(1, 1) { }

        public Cell(int rowspan, int colspan)
        {
            RowSpan = Math.Max(1, rowspan);
            ColSpan = Math.Max(1, colspan);
        }

        public virtual Cell Add(IBlockElement element) { Children.Add(element); return this; }
        public virtual Cell Add(Image element) { Children.Add(element); return this; }
    }

    public class Table : BlockElement<Table>
    {
        internal readonly int Columns;
        internal readonly List<Cell> Cells = new List<Cell>();
        internal bool FullWidth;

        public Table(int numColumns)
        {
            if (numColumns < 1) throw new ArgumentException("The number of columns in Table constructor must be greater than zero");
            Columns = numColumns;
        }

        public virtual Table UseAllAvailableWidth() { FullWidth = true; return this; }
        public virtual Table AddCell(Cell cell) { Cells.Add(cell); return this; }
        public virtual Table AddCell<T>(BlockElement<T> blockElement) => AddCell(new Cell().Add(blockElement));
    }

    public class AreaBreak
    {
        public AreaBreak(AreaBreakType? areaBreakType) { }
    }
}
