// Stand-in for the enumerations of ComponentOne C1FlexGrid: the members its callers name.
using System;

namespace C1.Win.C1FlexGrid
{
    public enum AllowSortingEnum { None, Free, SingleColumn, MultiColumn }
    public enum AllowMergingEnum { None, Free, Nodes }
    public enum AutoSearchEnum { None, FromTop, FromCursor }
    public enum DrawModeEnum { Normal, OwnerDraw }
    public enum KeyActionEnum { None, MoveDown, MoveAcross }
    public enum SelectionModeEnum { Default, Cell, CellRange, Row, RowRange }
    public enum SubtotalPositionEnum { AboveData, BelowData }
    public enum AggregateEnum { None, Clear, Sum, Count, Average, Max, Min }
    public enum FileFormatEnum { TextComma, TextTab }
    public enum FocusRectEnum { None, Light, Heavy }
    public enum HighLightEnum { Never, Always, WithFocus }
    public enum HitTestTypeEnum { None, Cell, ColumnHeader, RowHeader, ColumnResize }
    public enum GridChangedTypeEnum { GridChanged, CellChanged, ColMoved, RowMoved }
    public enum BorderStyleEnum { None, Flat, Inset, Raised }
    public enum BorderDirEnum { Both, Horizontal, Vertical }
    /// <summary>
    /// C1FlexGrid has no single Subtotal here; it has Subtotal0 to Subtotal5, GrandTotal and more.
    /// </summary>
    public enum CellStyleEnum { Normal, Fixed, Highlight, Focus, EmptyArea, NewRow, Subtotal }

    public enum TextAlignEnum
    {
        /// <summary>
        /// C1FlexGrid has GeneralTop, GeneralCenter and GeneralBottom instead of one General.
        /// </summary>
        General, LeftTop, LeftCenter, LeftBottom, CenterTop, CenterCenter, CenterBottom, RightTop, RightCenter, RightBottom
    }

    [Flags]
    public enum SortFlags { None = 0, Ascending = 1, Descending = 2, IgnoreCase = 4, UseColSort = 8 }

    [Flags]
    public enum TreeStyleFlags { None = 0, Lines = 1, Symbols = 2 }

    [Flags]
    public enum DrawCellFlags { Background = 1, Border = 2, Content = 4, All = 7 }
}
