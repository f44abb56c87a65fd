// Stand-in for ComponentOne C1FlexGrid's cell styles (CellStyle, CellBorder, CellStyleCollection),
// written from the callers: named styles that take every unset setting from the style they are based on.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace C1.Win.C1FlexGrid
{
    /// <summary>
    /// This border keeps style, direction and color only; C1FlexGrid's CellBorder also has a Width
    /// setting.
    /// </summary>
    public class CellBorder
    {
        private readonly CellStyle owner;
        internal BorderStyleEnum? style;
        internal BorderDirEnum? direction;
        internal Color? color;

        internal CellBorder(CellStyle owner) { this.owner = owner; }

        private CellBorder Parent { get { return owner.BasedOn == null ? null : owner.BasedOn.Border; } }

        public BorderStyleEnum Style
        {
            get { return style ?? (Parent != null ? Parent.Style : BorderStyleEnum.Flat); }
            set { style = value; owner.Changed(); }
        }

        public BorderDirEnum Direction
        {
            get { return direction ?? (Parent != null ? Parent.Direction : BorderDirEnum.Both); }
            set { direction = value; owner.Changed(); }
        }

        public Color Color
        {
            get { return color ?? (Parent != null ? Parent.Color : SystemColors.ControlDark); }
            set { color = value; owner.Changed(); }
        }
    }

    /// <summary>
    /// This style keeps only back and fore color, font, word wrap, text alignment and border, while
    /// C1FlexGrid's CellStyle also has settings such as Format, DataType, Margins and ImageAlign.
    /// </summary>
    public class CellStyle
    {
        private Color? backColor, foreColor;
        private Font font;
        private bool? wordWrap;
        private TextAlignEnum? textAlign;
        private readonly CellBorder border;
        internal readonly CellStyle BasedOn;
        internal C1FlexGridBase Grid;

        internal CellStyle(string name, CellStyle basedOn, C1FlexGridBase grid)
        {
            Name = name;
            BasedOn = basedOn;
            Grid = grid;
            border = new CellBorder(this);
        }

        public string Name { get; private set; }

        public Color BackColor
        {
            get { return backColor ?? (BasedOn != null ? BasedOn.BackColor : Grid != null ? Grid.BackColor : SystemColors.Window); }
            set { backColor = value; Changed(); }
        }

        public Color ForeColor
        {
            get { return foreColor ?? (BasedOn != null ? BasedOn.ForeColor : Grid != null ? Grid.ForeColor : SystemColors.WindowText); }
            set { foreColor = value; Changed(); }
        }

        public Font Font
        {
            get { return font ?? (BasedOn != null ? BasedOn.Font : Grid != null ? Grid.Font : System.Windows.Forms.Control.DefaultFont); }
            set { font = value; Changed(); }
        }

        public bool WordWrap
        {
            get { return wordWrap ?? (BasedOn != null && BasedOn.WordWrap); }
            set { wordWrap = value; Changed(); }
        }

        public TextAlignEnum TextAlign
        {
            get { return textAlign ?? (BasedOn != null ? BasedOn.TextAlign : TextAlignEnum.General); }
            set { textAlign = value; Changed(); }
        }

        public CellBorder Border { get { return border; } }

        internal void Changed()
        {
            if (Grid != null && !Grid.painting) Grid.Invalidate();
        }
    }

    public class CellStyleCollection
    {
        private readonly Dictionary<string, CellStyle> styles = new Dictionary<string, CellStyle>(StringComparer.OrdinalIgnoreCase);
        private readonly C1FlexGridBase grid;

        internal CellStyleCollection(C1FlexGridBase grid)
        {
            this.grid = grid;
            // This stub builds just seven built-in styles, each based on Normal, while C1FlexGrid
            // also has others, such as Alternate, Editor, Search, Frozen, GrandTotal and Subtotal0
            // to Subtotal5.
            CellStyle normal = Add(CellStyleEnum.Normal.ToString(), null);
            Add(CellStyleEnum.Fixed.ToString(), normal).BackColor = SystemColors.Control;
            this[CellStyleEnum.Fixed].ForeColor = SystemColors.ControlText;
            Add(CellStyleEnum.Highlight.ToString(), normal).BackColor = SystemColors.Highlight;
            this[CellStyleEnum.Highlight].ForeColor = SystemColors.HighlightText;
            Add(CellStyleEnum.Focus.ToString(), normal);
            Add(CellStyleEnum.EmptyArea.ToString(), normal).BackColor = SystemColors.AppWorkspace;
            Add(CellStyleEnum.NewRow.ToString(), normal);
            Add(CellStyleEnum.Subtotal.ToString(), normal).BackColor = SystemColors.ControlLight;
        }

        /// <summary>The style of that name, or null when there is none.</summary>
        public CellStyle this[string name]
        {
            get { CellStyle s; return styles.TryGetValue(name, out s) ? s : null; }
        }

        public CellStyle this[CellStyleEnum style] { get { return this[style.ToString()]; } }

        public bool Contains(string name) { return styles.ContainsKey(name); }

        /// <summary>Adds (or replaces) a named style that takes its unset settings from basedOn.</summary>
        public CellStyle Add(string name, CellStyle basedOn)
        {
            CellStyle s = new CellStyle(name, basedOn, grid);
            styles[name] = s;
            return s;
        }

        public CellStyle Normal { get { return this[CellStyleEnum.Normal]; } }
        public CellStyle Fixed { get { return this[CellStyleEnum.Fixed]; } }
        public CellStyle EmptyArea { get { return this[CellStyleEnum.EmptyArea]; } }
        public CellStyle NewRow { get { return this[CellStyleEnum.NewRow]; } }
        internal CellStyle Highlight { get { return this[CellStyleEnum.Highlight]; } }
        internal CellStyle Focus { get { return this[CellStyleEnum.Focus]; } }
        internal CellStyle Subtotal { get { return this[CellStyleEnum.Subtotal]; } }
    }
}
