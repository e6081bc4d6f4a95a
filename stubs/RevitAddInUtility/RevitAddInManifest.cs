// Stand-in for Revit's add-in utility (RevitAddInUtility.dll), which is not on these machines:
// the add-in manifest, written and read as XML.
using System;
using System.Collections.Generic;
using System.Xml.Linq;

namespace Autodesk.RevitAddIns
{
    public class RevitAddInManifest
    {
        public List<RevitAddInApplication> AddInApplications { get; } = new List<RevitAddInApplication>();
        public List<RevitAddInCommand> AddInCommands { get; } = new List<RevitAddInCommand>();

        public void SaveAs(string path)
        {
            var root = new XElement("RevitAddIns");
            foreach (RevitAddInApplication app in AddInApplications)
            {
                root.Add(new XElement("AddIn", new XAttribute("Type", "Application"),
                    new XElement("Name", app.Name), app.Fields()));
            }
            foreach (RevitAddInCommand cmd in AddInCommands)
            {
                root.Add(new XElement("AddIn", new XAttribute("Type", "Command"), cmd.Fields(),
                    new XElement("Text", cmd.Text), new XElement("Description", cmd.Description)));
            }
            new XDocument(root).Save(path);
        }
    }

    public static class AddInManifestUtility
    {
        public static RevitAddInManifest GetRevitAddInManifest(string path)
        {
            var manifest = new RevitAddInManifest();
            foreach (XElement addIn in XDocument.Load(path).Root.Elements("AddIn"))
            {
                string assembly = (string)addIn.Element("Assembly");
                Guid addInId = Guid.Parse((string)addIn.Element("AddInId"));
                string fullClassName = (string)addIn.Element("FullClassName");
                string vendorId = (string)addIn.Element("VendorId");
                if ((string)addIn.Attribute("Type") == "Application")
                {
                    manifest.AddInApplications.Add(new RevitAddInApplication(
                        (string)addIn.Element("Name"), assembly, addInId, fullClassName, vendorId));
                }
                else
                {
                    manifest.AddInCommands.Add(new RevitAddInCommand(assembly, addInId, fullClassName, vendorId)
                    {
                        Text = (string)addIn.Element("Text"),
                        Description = (string)addIn.Element("Description")
                    });
                }
            }
            return manifest;
        }
    }

    /// <summary>
    /// Holds four properties; the utility's RevitAddInItem carries more, such as VendorDescription,
    /// which this stub neither reads nor writes.
    /// </summary>
    public abstract class RevitAddInItem
    {
        protected RevitAddInItem(string assemblyName, Guid addInId, string fullClassName, string vendorId)
        {
            Assembly = assemblyName;
            AddInId = addInId;
            FullClassName = fullClassName;
            VendorId = vendorId;
        }

        public string Assembly { get; set; }
        public Guid AddInId { get; set; }
        public string FullClassName { get; set; }
        public string VendorId { get; set; }

        internal object[] Fields()
        {
            return new object[] {
                new XElement("Assembly", Assembly), new XElement("AddInId", AddInId),
                new XElement("FullClassName", FullClassName), new XElement("VendorId", VendorId) };
        }
    }

    public class RevitAddInApplication : RevitAddInItem
    {
        public RevitAddInApplication(string name, string assemblyName, Guid addInId, string fullClassName, string vendorId)
            : base(assemblyName, addInId, fullClassName, vendorId)
        {
            Name = name;
        }

        public string Name { get; set; }
    }

    public class RevitAddInCommand : RevitAddInItem
    {
        public RevitAddInCommand(string assemblyName, Guid addInId, string fullClassName, string vendorId)
            : base(assemblyName, addInId, fullClassName, vendorId)
        {
        }

        public string Text { get; set; }
        public string Description { get; set; }
    }
}
