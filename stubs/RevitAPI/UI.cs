// Stand-in for Revit's UI API: commands and applications, the active document, and the ribbon
// panels that an application adds (the host reads them back to show them).
using System.Collections.Generic;
using Autodesk.Revit.DB;

namespace Autodesk.Revit.UI
{
    public enum Result
    {
        Failed = -1,
        Succeeded = 0,
        Cancelled = 1
    }

    public interface IExternalCommand
    {
        Result Execute(ExternalCommandData commandData, ref string message, ElementSet elements);
    }

    public interface IExternalApplication
    {
        Result OnStartup(UIControlledApplication application);
        Result OnShutdown(UIControlledApplication application);
    }

    public class ExternalCommandData
    {
        public ExternalCommandData(UIApplication application)
        {
            Application = application;
        }

        public UIApplication Application { get; }
    }

    public class UIApplication
    {
        public UIApplication(UIDocument activeUIDocument)
        {
            ActiveUIDocument = activeUIDocument;
        }

        public UIDocument ActiveUIDocument { get; }
    }

    public class UIDocument
    {
        public UIDocument(Document document)
        {
            Document = document;
            Selection = new Selection.Selection(document.SelectedElements);
        }

        public Document Document { get; }
        public Selection.Selection Selection { get; }

        /// <summary>
        /// Raises the document's ElementsShown event instead of zooming a view to the elements, as
        /// Revit does.
        /// </summary>
        public void ShowElements(ElementSet elements)
        {
            Document.OnShowElements(elements);
        }
    }

    public class UIControlledApplication
    {
        private readonly List<RibbonPanel> m_Panels = new List<RibbonPanel>();

        /// <summary>
        /// There is no check for a panel name already in use; Revit throws in that case.
        /// </summary>
        public RibbonPanel CreateRibbonPanel(string panelName)
        {
            var panel = new RibbonPanel(panelName);
            m_Panels.Add(panel);
            return panel;
        }

        public List<RibbonPanel> GetRibbonPanels()
        {
            return new List<RibbonPanel>(m_Panels);
        }
    }

    public class RibbonPanel
    {
        private readonly List<PushButtonData> m_Items = new List<PushButtonData>();

        internal RibbonPanel(string name)
        {
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Stores the button data and returns nothing, while Revit returns the ribbon items it
        /// creates.
        /// </summary>
        public void AddStackedItems(PushButtonData item1, PushButtonData item2)
        {
            m_Items.Add(item1);
            m_Items.Add(item2);
        }

        public List<PushButtonData> GetItems()
        {
            return new List<PushButtonData>(m_Items);
        }
    }

    public class PushButtonData
    {
        public PushButtonData(string name, string text, string assemblyName, string className)
        {
            Name = name;
            Text = text;
            AssemblyName = assemblyName;
            ClassName = className;
        }

        public string Name { get; }
        public string Text { get; }
        public string AssemblyName { get; }
        public string ClassName { get; }
        public string ToolTip { get; set; }
    }
}

namespace Autodesk.Revit.UI.Selection
{
    public class Selection
    {
        internal Selection(SelElementSet elements)
        {
            Elements = elements;
        }

        public SelElementSet Elements { get; }
    }

    /// <summary>The document's selection; Changed tells the host.</summary>
    public class SelElementSet : ElementSet
    {
        public event System.EventHandler Changed;

        public void Add(Element element)
        {
            if (Insert(element))
            {
                Changed?.Invoke(this, System.EventArgs.Empty);
            }
        }

        public void Clear()
        {
            m_Elements.Clear();
            Changed?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
