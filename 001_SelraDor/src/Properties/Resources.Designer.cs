using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.Resources;

namespace SelraDor.Properties
{
    [GeneratedCode("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [DebuggerNonUserCode]
    internal class Resources
    {
        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (ReferenceEquals(resourceMan, null))
                {
                    ResourceManager manager = new ResourceManager("SelraDor.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = manager;
                }
                return resourceMan;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string APPNAME
        {
            get { return ResourceManager.GetString("APPNAME", resourceCulture); }
        }

        internal static string BTNTEXT_FSEXPORT
        {
            get { return ResourceManager.GetString("BTNTEXT_FSEXPORT", resourceCulture); }
        }

        internal static string BTNTEXT_FSIMPORT
        {
            get { return ResourceManager.GetString("BTNTEXT_FSIMPORT", resourceCulture); }
        }

        internal static string CMDNAME_FSEXPORT
        {
            get { return ResourceManager.GetString("CMDNAME_FSEXPORT", resourceCulture); }
        }

        internal static string CMDNAME_FSIMPORT
        {
            get { return ResourceManager.GetString("CMDNAME_FSIMPORT", resourceCulture); }
        }

        internal static string CSV_EXT
        {
            get { return ResourceManager.GetString("CSV_EXT", resourceCulture); }
        }

        internal static string CSV_FILTER
        {
            get { return ResourceManager.GetString("CSV_FILTER", resourceCulture); }
        }

        internal static string CSV_SEPARATOR
        {
            get { return ResourceManager.GetString("CSV_SEPARATOR", resourceCulture); }
        }

        internal static string ERROR_MSG
        {
            get { return ResourceManager.GetString("ERROR_MSG", resourceCulture); }
        }

        internal static string ERROR_MSG_NOTFOUND
        {
            get { return ResourceManager.GetString("ERROR_MSG_NOTFOUND", resourceCulture); }
        }

        internal static string ERROR_MSG_OUTOF_FILEFORMAT
        {
            get { return ResourceManager.GetString("ERROR_MSG_OUTOF_FILEFORMAT", resourceCulture); }
        }

        internal static string EXCEL_BOOK_CLOSE_FUNCNAME
        {
            get { return ResourceManager.GetString("EXCEL_BOOK_CLOSE_FUNCNAME", resourceCulture); }
        }

        internal static string EXCEL_BOOK_CREATE_FUNCNAME
        {
            get { return ResourceManager.GetString("EXCEL_BOOK_CREATE_FUNCNAME", resourceCulture); }
        }

        internal static string EXCEL_BOOK_SAVE_FUNCNAME
        {
            get { return ResourceManager.GetString("EXCEL_BOOK_SAVE_FUNCNAME", resourceCulture); }
        }

        internal static string EXCEL_END_FUNCNAME
        {
            get { return ResourceManager.GetString("EXCEL_END_FUNCNAME", resourceCulture); }
        }

        internal static string EXCEL_RANGE_LASTCOL
        {
            get { return ResourceManager.GetString("EXCEL_RANGE_LASTCOL", resourceCulture); }
        }

        internal static string EXCEL_RANGE_LASTROW
        {
            get { return ResourceManager.GetString("EXCEL_RANGE_LASTROW", resourceCulture); }
        }

        internal static string EXCEL_SHEET_NEW_FUNCNAME
        {
            get { return ResourceManager.GetString("EXCEL_SHEET_NEW_FUNCNAME", resourceCulture); }
        }

        internal static string EXCEL_SHEET_VISIBLE
        {
            get { return ResourceManager.GetString("EXCEL_SHEET_VISIBLE", resourceCulture); }
        }

        internal static string EXCEL_SHEETNAME_INTERNAL
        {
            get { return ResourceManager.GetString("EXCEL_SHEETNAME_INTERNAL", resourceCulture); }
        }

        internal static string EXCEL_SHEETNAME_PROPERTY
        {
            get { return ResourceManager.GetString("EXCEL_SHEETNAME_PROPERTY", resourceCulture); }
        }

        internal static string EXCEL_START_FUNCNAME
        {
            get { return ResourceManager.GetString("EXCEL_START_FUNCNAME", resourceCulture); }
        }

        internal static string PUSHBTN_FSEXPORT
        {
            get { return ResourceManager.GetString("PUSHBTN_FSEXPORT", resourceCulture); }
        }

        internal static string PUSHBTN_FSIMPORT
        {
            get { return ResourceManager.GetString("PUSHBTN_FSIMPORT", resourceCulture); }
        }

        internal static string ROOM_PARAMNAME_LEVEL
        {
            get { return ResourceManager.GetString("ROOM_PARAMNAME_LEVEL", resourceCulture); }
        }

        internal static string ROOM_PARAMNAME_NAME
        {
            get { return ResourceManager.GetString("ROOM_PARAMNAME_NAME", resourceCulture); }
        }

        internal static string ROOM_PARAMNAME_NUMBER
        {
            get { return ResourceManager.GetString("ROOM_PARAMNAME_NUMBER", resourceCulture); }
        }

        internal static string STR_ANY_FIELD
        {
            get { return ResourceManager.GetString("STR_ANY_FIELD", resourceCulture); }
        }

        internal static string TOOLTIP_FSEXPORT
        {
            get { return ResourceManager.GetString("TOOLTIP_FSEXPORT", resourceCulture); }
        }

        internal static string TOOLTIP_FSIMPORT
        {
            get { return ResourceManager.GetString("TOOLTIP_FSIMPORT", resourceCulture); }
        }

        internal static string WARNIG_MSG_CHANGEPRAMTYPE
        {
            get { return ResourceManager.GetString("WARNIG_MSG_CHANGEPRAMTYPE", resourceCulture); }
        }

        internal static string XLSX_EXT
        {
            get { return ResourceManager.GetString("XLSX_EXT", resourceCulture); }
        }

        internal static string XLSX_FILTER
        {
            get { return ResourceManager.GetString("XLSX_FILTER", resourceCulture); }
        }
    }
}
