// Stand-in for Revit's add-in utility (RevitAddInUtility.dll), which is not on these machines:
// the one installed product is Revit 2013, whose add-in folder lies under ProgramData.
using System;
using System.Collections.Generic;
using System.IO;

namespace Autodesk.RevitAddIns
{
    public enum RevitVersion
    {
        Unknown,
        Revit2013
    }

    public class RevitProduct
    {
        public RevitVersion Version { get; internal set; }
        public string AllUsersAddInFolder { get; internal set; }
    }

    public static class RevitProductUtility
    {
        public static List<RevitProduct> GetAllInstalledRevitProducts()
        {
            // The environment variable ProgramData when set, else the common application data folder.
            string programData = Environment.GetEnvironmentVariable("ProgramData");
            if (string.IsNullOrEmpty(programData))
            {
                programData = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            }
            var revit2013 = new RevitProduct
            {
                Version = RevitVersion.Revit2013,
                AllUsersAddInFolder = Path.Combine(programData, "Autodesk", "Revit", "Addins", "2013")
            };
            return new List<RevitProduct> { revit2013 };
        }
    }
}
