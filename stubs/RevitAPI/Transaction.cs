// Stand-in for Revit's API: one transaction at a time a document; RollBack undoes what was set
// since Start, Commit tells the document's listeners.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Autodesk.Revit.DB
{
    public class Transaction
    {
        private readonly Document m_Document;
        private readonly List<KeyValuePair<Parameter, string>> m_Undo = new List<KeyValuePair<Parameter, string>>();
        private bool m_Started;
        private bool m_Ended;

        public Transaction(Document document, string name)
        {
            m_Document = document;
            Name = name;
        }

        public string Name { get; }

        /// <summary>
        /// Start, Commit and RollBack return nothing here, whereas in Revit they return a
        /// TransactionStatus.
        /// </summary>
        public void Start()
        {
            if (m_Started || m_Document.OpenTransaction != null)
            {
                throw new InvalidOperationException("A transaction is already open.");
            }
            m_Started = true;
            m_Document.OpenTransaction = this;
        }

        public void Commit()
        {
            End();
            m_Document.OnCommitted();
        }

        public void RollBack()
        {
            End();
            for (int i = m_Undo.Count - 1; i >= 0; i--)
            {
                m_Undo[i].Key.Restore(m_Undo[i].Value);
            }
        }

        public bool HasStarted()
        {
            return m_Started;
        }

        public bool HasEnded()
        {
            return m_Ended;
        }

        internal void Changed(Parameter parameter, string oldValue)
        {
            m_Undo.Add(new KeyValuePair<Parameter, string>(parameter, oldValue));
        }

        private void End()
        {
            if (!m_Started || m_Ended)
            {
                throw new InvalidOperationException("The transaction is not open.");
            }
            m_Ended = true;
            m_Document.OpenTransaction = null;
        }
    }

    public abstract class ElementFilter
    {
        internal abstract bool Passes(Element element);
    }

    public class FilteredElementCollector
    {
        private readonly Document m_Document;
        private readonly List<ElementFilter> m_Filters = new List<ElementFilter>();

        public FilteredElementCollector(Document document)
        {
            m_Document = document;
        }

        public FilteredElementCollector WherePasses(ElementFilter filter)
        {
            m_Filters.Add(filter);
            return this;
        }

        /// <summary>
        /// With no filter applied, this stub returns every element, whereas Revit throws when a
        /// collector without a filter is iterated.
        /// </summary>
        public IList<Element> ToElements()
        {
            return m_Document.Elements.Where(e => m_Filters.All(f => f.Passes(e))).ToList();
        }
    }
}
