// Stand-in for the Novacode (DocX) API: the enumerations the report layouts use.
namespace Novacode
{
    // IxteRel.ETextAlign (Left, Center, Right) is cast straight to this, so the order is fixed.
    public enum Alignment { left, center, right }

    public enum AutoFit { Window }

    public enum BorderSize { one, two }

    public enum BorderStyle { Tcbs_single }

    public enum DocumentTypes { Document }

    public enum LineSpacingTypeAuto { AutoAfter }

    public enum PageNumberFormat { normal }

    public enum TableBorderType { Top, Bottom, Left, Right, InsideH, InsideV }

    public enum TableCellMarginType { left, right, top, bottom }

    public enum VerticalAlignment { Center }
}
