// Stand-in for Revit's API: a document that holds rooms only. Its parameter names are given when
// it is made (the first three: level, number, name); rooms are added one at a time, their
// ElementIds following the order in which they are added.
using System;
using System.Collections.Generic;
using Autodesk.Revit.DB.Architecture;
using Autodesk.Revit.UI.Selection;

namespace Autodesk.Revit.DB
{
    public class Document
    {
        private readonly List<Element> m_Elements = new List<Element>();
        private readonly Dictionary<string, Level> m_Levels = new Dictionary<string, Level>();

        public Document(IList<string> parameterNames)
        {
            ParameterNames = new List<string>(parameterNames);
        }

        public IList<string> ParameterNames { get; }

        /// <summary>One selection a document, shared by every UIDocument made on it.</summary>
        internal SelElementSet SelectedElements { get; } = new SelElementSet();

        internal Transaction OpenTransaction { get; set; }

        /// <summary>Raised after a transaction is committed.</summary>
        public event EventHandler TransactionCommitted;

        /// <summary>Raised by UIDocument.ShowElements.</summary>
        public event EventHandler<ElementSet> ElementsShown;

        /// <summary>Adds a room with one value for each parameter name; an empty level leaves it unplaced.</summary>
        public Room AddRoom(IList<string> values)
        {
            string levelName = values[0];
            Level level = null;
            if (!string.IsNullOrEmpty(levelName) && !m_Levels.TryGetValue(levelName, out level))
            {
                level = new Level(levelName);
                m_Levels.Add(levelName, level);
            }
            var room = new Room(this, new ElementId(m_Elements.Count + 1), level);
            for (int i = 0; i < ParameterNames.Count; i++)
            {
                BuiltInParameterGroup group = (i == 0) ? BuiltInParameterGroup.PG_CONSTRAINTS : BuiltInParameterGroup.PG_IDENTITY_DATA;
                string value = (i < values.Count) ? values[i] : "";
                room.Parameters.Add(new Parameter(this, new Definition(ParameterNames[i], group), value, i == 0));
            }
            m_Elements.Add(room);
            return room;
        }

        public Element get_Element(ElementId id)
        {
            return m_Elements.Find(e => e.Id.Equals(id));
        }

        internal IEnumerable<Element> Elements
        {
            get { return m_Elements; }
        }

        internal void OnCommitted()
        {
            TransactionCommitted?.Invoke(this, EventArgs.Empty);
        }

        internal void OnShowElements(ElementSet elements)
        {
            ElementsShown?.Invoke(this, elements);
        }
    }
}
