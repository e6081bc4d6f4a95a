// Stand-in for Excel's interop assembly: the constants that the add-in names, with Excel's values.
namespace Microsoft.Office.Interop.Excel
{
    public enum XlFileFormat
    {
        xlWorkbookNormal = -4143,
        xlOpenXMLWorkbook = 51,
        xlOpenXMLTemplate = 54
    }

    public enum XlSaveAsAccessMode
    {
        xlNoChange = 1
    }

    public enum XlSheetVisibility
    {
        xlSheetHidden = 0,
        xlSheetVisible = -1
    }

    public enum XlDirection
    {
        xlToLeft = -4159,
        xlUp = -4162
    }

    public enum XlReferenceStyle
    {
        xlA1 = 1
    }

    public enum XlBordersIndex
    {
        xlEdgeLeft = 7,
        xlEdgeTop = 8,
        xlEdgeBottom = 9,
        xlEdgeRight = 10,
        xlInsideVertical = 11,
        xlInsideHorizontal = 12
    }

    public enum XlLineStyle
    {
        xlContinuous = 1
    }
}
