// Stand-in for Revit's API: rooms. Number is the number parameter's value; a room with a level
// is placed and has a location.
using System.Linq;

namespace Autodesk.Revit.DB.Architecture
{
    public class Room : Element
    {
        internal Room(Document document, ElementId id, Level level)
            : base(document, id)
        {
            Level = level;
            Location = (level != null) ? new Location() : null;
        }

        public Level Level { get; }
        public Location Location { get; }

        public string Number
        {
            get { return Parameters.Cast<Parameter>().ElementAt(1).AsString(); }
        }
    }

    public class RoomFilter : ElementFilter
    {
        internal override bool Passes(Element element)
        {
            return element is Room;
        }
    }
}
