// Stand-in for the Infragistics map elements: the shapes a layer holds, with the fields they were read with.
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;

namespace Infragistics.Controls.Maps
{
    public class MapElement
    {
        private readonly IDictionary<string, string> _properties;

        public MapElement() : this(new Dictionary<string, string>())
        {
        }

        internal MapElement(IDictionary<string, string> properties)
        {
            _properties = properties;
            IsClickable = IsSelectable = IsSensitive = true;
        }

        public string Name { get; set; }

        public MapLayer Layer { get; internal set; }

        public Rect WorldRect { get; set; }

        public Visibility Visibility { get; set; }

        public bool IsClickable { get; set; }

        public bool IsSelectable { get; set; }

        public bool IsSensitive { get; set; }

        public Brush Fill { get; set; }

        public Point ActualSymbolOrigin
        {
            get { return new Point(WorldRect.X + WorldRect.Width / 2, WorldRect.Y + WorldRect.Height / 2); }
        }

        public object GetProperty(string name)
        {
            string value;
            return _properties.TryGetValue(name, out value) ? value : null;
        }
    }

    public class SymbolElement : MapElement
    {
        public double Value { get; set; }

        public object ToolTip { get; set; }

        public Point SymbolOrigin
        {
            get { return ActualSymbolOrigin; }
            set { WorldRect = new Rect(value, value); }
        }

        public double SymbolSize { get; set; }

        public MapSymbolType SymbolType { get; set; }
    }

    public enum MapSymbolType
    {
        None
    }

    public class MapElementClickEventArgs : EventArgs
    {
        public MapElementClickEventArgs(MapElement element)
        {
            Element = element;
        }

        public MapElement Element { get; }
    }

    public class MapElementHoverEventArgs : EventArgs
    {
        public MapElementHoverEventArgs(MapElement element)
        {
            Element = element;
        }

        public MapElement Element { get; }
    }
}
