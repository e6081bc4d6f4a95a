/*
 * Create builds a document with six fixed parameter names and splits each room line on '|' into
 * values in that same order. Room and Value then fetch a room by numeric id and read one parameter
 * as a string.
 */
using System.Linq;
using Autodesk.Revit.DB;
using Autodesk.Revit.DB.Architecture;

namespace SelraDor.Tests
{
    // Builds a document on the Revit stand-in: one room a "level|number|name|floor|wall|ceiling" line.
    internal static class Model
    {
        public static Document Create(params string[] rooms)
        {
            var document = new Document(new[] { "レベル", "番号", "名前", "床仕上げ", "壁仕上げ", "天井仕上げ" });
            foreach (string room in rooms)
            {
                document.AddRoom(room.Split('|'));
            }
            return document;
        }

        public static Room Room(Document document, int id)
        {
            // The cast throws if the element is not a room.
            return (Room)document.get_Element(new ElementId(id));
        }

        public static string Value(Room room, string name)
        {
            // Single throws when the name is missing or appears twice.
            return room.Parameters.Cast<Parameter>().Single(p => p.Definition.Name == name).AsString();
        }
    }
}
