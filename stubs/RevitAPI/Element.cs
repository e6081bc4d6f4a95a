// Stand-in for Revit's API: elements, their ids and parameters, and element sets.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Autodesk.Revit.DB
{
    public class Element
    {
        internal Element(Document document, ElementId id)
        {
            Document = document;
            Id = id;
        }

        public Document Document { get; }
        public ElementId Id { get; }
        public ParameterSet Parameters { get; } = new ParameterSet();
    }

    public class ElementId
    {
        public ElementId(int id)
        {
            IntegerValue = id;
        }

        public int IntegerValue { get; }

        public override bool Equals(object obj)
        {
            return obj is ElementId other && other.IntegerValue == IntegerValue;
        }

        public override int GetHashCode()
        {
            return IntegerValue;
        }

        public override string ToString()
        {
            return IntegerValue.ToString();
        }
    }

    public class ElementSet : IEnumerable
    {
        protected readonly List<Element> m_Elements = new List<Element>();

        public int Size
        {
            get { return m_Elements.Count; }
        }

        public bool Insert(Element element)
        {
            if (m_Elements.Contains(element))
            {
                return false;
            }
            m_Elements.Add(element);
            return true;
        }

        public IEnumerator GetEnumerator()
        {
            return m_Elements.GetEnumerator();
        }
    }

    /// <summary>
    /// Only two members, with small values, here; Revit's BuiltInParameterGroup has many more, with
    /// other values.
    /// </summary>
    public enum BuiltInParameterGroup
    {
        PG_CONSTRAINTS = 1,
        PG_IDENTITY_DATA = 2
    }

    public class Definition
    {
        internal Definition(string name, BuiltInParameterGroup group)
        {
            Name = name;
            ParameterGroup = group;
        }

        public string Name { get; }
        public BuiltInParameterGroup ParameterGroup { get; }
    }

    /// <summary>A text parameter; setting it needs an open transaction on its document.</summary>
    public class Parameter
    {
        private readonly Document m_Document;
        private string m_Value;

        internal Parameter(Document document, Definition definition, string value, bool isReadOnly)
        {
            m_Document = document;
            Definition = definition;
            m_Value = value;
            IsReadOnly = isReadOnly;
        }

        public Definition Definition { get; }
        public bool IsReadOnly { get; }

        public string AsString()
        {
            return m_Value;
        }

        public bool Set(string value)
        {
            if (IsReadOnly)
            {
                throw new InvalidOperationException("The parameter is read-only: " + Definition.Name);
            }
            Transaction transaction = m_Document.OpenTransaction;
            if (transaction == null)
            {
                throw new InvalidOperationException("Attempt to modify the model outside of a transaction.");
            }
            transaction.Changed(this, m_Value);
            m_Value = value;
            return true;
        }

        internal void Restore(string value)
        {
            m_Value = value;
        }
    }

    public class ParameterSet : IEnumerable
    {
        private readonly List<Parameter> m_Parameters = new List<Parameter>();

        internal void Add(Parameter parameter)
        {
            m_Parameters.Add(parameter);
        }

        public IEnumerator GetEnumerator()
        {
            return m_Parameters.GetEnumerator();
        }
    }

    /// <summary>
    /// Unlike Revit, where Level is an Element with an Id and an elevation, this Level only holds a
    /// name.
    /// </summary>
    public class Level
    {
        internal Level(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }

    /// <summary>
    /// An empty class here; Revit's Location offers Move and Rotate.
    /// </summary>
    public class Location
    {
    }
}
