// Stand-in Revit host: not Revit. It opens a model file (a tab-separated list of rooms) as the
// active document, shows its rooms in a grid, loads the add-ins of the Revit 2013 add-in folder
// (ribbon panels as tool bars, manifest commands in the menu), runs their commands, and writes
// the file back after each committed transaction.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI;
using Autodesk.RevitAddIns;

namespace RevitHost
{
    internal static class Program
    {
        [STAThread]
        private static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: Revit.exe <model file>");
                return 1;
            }
            Application.EnableVisualStyles();
            Application.Run(new MainWindow(Path.GetFullPath(args[0])));
            return 0;
        }
    }

    internal class MainWindow : Form
    {
        private readonly string m_ModelPath;
        private readonly Document m_Document;
        private readonly UIControlledApplication m_UIApplication = new UIControlledApplication();
        private readonly List<IExternalApplication> m_Applications = new List<IExternalApplication>();
        private readonly DataGridView m_Grid = new DataGridView();
        private readonly ToolStripStatusLabel m_Status = new ToolStripStatusLabel();
        private bool m_Syncing;

        public MainWindow(string modelPath)
        {
            m_ModelPath = modelPath;
            string[] lines = File.ReadAllLines(modelPath);
            m_Document = new Document(lines[0].Split('\t'));
            foreach (string line in lines.Skip(1).Where(l => l.Length > 0))
            {
                m_Document.AddRoom(line.Split('\t'));
            }
            m_Document.TransactionCommitted += (sender, e) => { SaveModel(); RefreshGrid(); };
            m_Document.ElementsShown += (sender, elements) => ShowElements(elements);
            Selection.Changed += (sender, e) => SelectRowsOfSelection();

            Text = "Revit 2013 (stand-in) - " + Path.GetFileName(modelPath);
            Width = 900;
            Height = 500;
            m_Grid.Dock = DockStyle.Fill;
            m_Grid.ReadOnly = true;
            m_Grid.AllowUserToAddRows = false;
            m_Grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            m_Grid.Columns.Add("ElementId", "ElementId");
            foreach (string name in m_Document.ParameterNames)
            {
                m_Grid.Columns.Add(name, name);
            }
            m_Grid.SelectionChanged += (sender, e) => SelectElementsOfRows();
            var statusBar = new StatusStrip();
            statusBar.Items.Add(m_Status);
            Controls.Add(m_Grid);
            Controls.Add(statusBar);

            LoadAddIns();
            RefreshGrid();
            FormClosed += (sender, e) => m_Applications.ForEach(app => app.OnShutdown(m_UIApplication));
            Shown += (sender, e) => m_Grid.ClearSelection();
        }

        private Autodesk.Revit.UI.Selection.SelElementSet Selection
        {
            get { return new UIDocument(m_Document).Selection.Elements; }
        }

        // Every .addin manifest of the Revit 2013 add-in folder: applications start, commands go into the menu.
        private void LoadAddIns()
        {
            var menu = new MenuStrip();
            var externalTools = new ToolStripMenuItem("外部ツール");
            menu.Items.Add(externalTools);
            RevitProduct revit = RevitProductUtility.GetAllInstalledRevitProducts().First(p => p.Version == RevitVersion.Revit2013);
            // Only the all-users folder is read, unlike Revit, which also loads manifests from the
            // current user's add-in folder.
            string[] manifests = Directory.Exists(revit.AllUsersAddInFolder)
                ? Directory.GetFiles(revit.AllUsersAddInFolder, "*.addin") : new string[0];
            foreach (string path in manifests)
            {
                RevitAddInManifest manifest = AddInManifestUtility.GetRevitAddInManifest(path);
                foreach (RevitAddInApplication application in manifest.AddInApplications)
                {
                    try
                    {
                        var app = (IExternalApplication)Assembly.LoadFrom(application.Assembly).CreateInstance(application.FullClassName);
                        Result result = app.OnStartup(m_UIApplication);
                        m_Applications.Add(app);
                        m_Status.Text = application.Name + ": " + result;
                    }
                    catch (Exception ex)
                    {
                        m_Status.Text = application.Name + ": " + ex.Message;
                    }
                }
                foreach (RevitAddInCommand command in manifest.AddInCommands)
                {
                    ToolStripItem item = externalTools.DropDownItems.Add(command.Text);
                    item.ToolTipText = command.Description;
                    item.Click += (sender, e) => RunCommand(command.Assembly, command.FullClassName);
                }
            }

            var ribbon = new ToolStrip();
            foreach (RibbonPanel panel in m_UIApplication.GetRibbonPanels())
            {
                ribbon.Items.Add(new ToolStripLabel("[" + panel.Name + "]"));
                foreach (PushButtonData button in panel.GetItems())
                {
                    ToolStripItem item = ribbon.Items.Add(button.Text);
                    item.ToolTipText = button.ToolTip;
                    item.Click += (sender, e) => RunCommand(button.AssemblyName, button.ClassName);
                }
                ribbon.Items.Add(new ToolStripSeparator());
            }
            Controls.Add(ribbon);
            Controls.Add(menu);
            MainMenuStrip = menu;
        }

        private void RunCommand(string assemblyPath, string className)
        {
            string message = "";
            Result result;
            try
            {
                // The Transaction, Regeneration and Journaling attributes on the command class are
                // not read. A Failed or Cancelled result undoes nothing here, unlike Revit, which
                // rolls back the command's changes; transactions committed during the command have
                // already been saved to the model file.
                var command = (IExternalCommand)Assembly.LoadFrom(assemblyPath).CreateInstance(className);
                var commandData = new ExternalCommandData(new UIApplication(new UIDocument(m_Document)));
                result = command.Execute(commandData, ref message, new ElementSet());
            }
            catch (Exception ex)
            {
                result = Result.Failed;
                message = ex.Message;
            }
            // The message goes to the status bar, whereas Revit shows it to the user in a dialog
            // when a command returns Failed.
            m_Status.Text = className + ": " + result + (string.IsNullOrEmpty(message) ? "" : " - " + message);
            RefreshGrid();
        }

        private IEnumerable<Room> Rooms
        {
            get { return new FilteredElementCollector(m_Document).WherePasses(new RoomFilter()).ToElements().Cast<Room>(); }
        }

        private void SaveModel()
        {
            IEnumerable<string> rooms = Rooms.Select(room =>
                string.Join("\t", room.Parameters.Cast<Parameter>().Select(p => p.AsString())));
            File.WriteAllLines(m_ModelPath, new[] { string.Join("\t", m_Document.ParameterNames) }.Concat(rooms));
        }

        private void RefreshGrid()
        {
            m_Syncing = true;
            m_Grid.Rows.Clear();
            foreach (Room room in Rooms)
            {
                var cells = new List<object> { room.Id.IntegerValue };
                cells.AddRange(room.Parameters.Cast<Parameter>().Select(p => p.AsString()));
                m_Grid.Rows.Add(cells.ToArray());
            }
            m_Syncing = false;
            SelectRowsOfSelection();
        }

        // The document's selection is the grid's selection, both ways.
        private void SelectRowsOfSelection()
        {
            if (!m_Syncing)
            {
                SelectRows(Selection);
            }
        }

        private void SelectElementsOfRows()
        {
            if (m_Syncing)
            {
                return;
            }
            m_Syncing = true;
            Selection.Clear();
            foreach (DataGridViewRow row in m_Grid.SelectedRows)
            {
                Selection.Add(m_Document.get_Element(new ElementId((int)row.Cells[0].Value)));
            }
            m_Syncing = false;
        }

        private void ShowElements(ElementSet elements)
        {
            DataGridViewRow first = SelectRows(elements);
            if (first != null)
            {
                m_Grid.FirstDisplayedScrollingRowIndex = first.Index;
            }
        }

        // Selects exactly the rows of the given elements; returns the first of them, or null.
        private DataGridViewRow SelectRows(ElementSet elements)
        {
            var ids = new HashSet<int>(elements.Cast<Element>().Select(e => e.Id.IntegerValue));
            m_Syncing = true;
            DataGridViewRow first = null;
            foreach (DataGridViewRow row in m_Grid.Rows)
            {
                row.Selected = ids.Contains((int)row.Cells[0].Value);
                if (row.Selected && first == null)
                {
                    first = row;
                }
            }
            m_Syncing = false;
            return first;
        }
    }
}
