// Stand-in for the Infragistics ShapeFileReader: reads a .shp/.dbf pair beside the program into map
// elements, one a record, named by its NAME field and bounded by its record's box.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows;

namespace Infragistics.Controls.Maps
{
    public class ShapeFileReader
    {
        /// <summary>
        /// The pair's path relative to the program's folder, without extension.
        /// </summary>
        public Uri Uri { get; set; }

        internal IEnumerable<MapElement> Read()
        {
            var path = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Uri.OriginalString);
            var shp = File.ReadAllBytes(path + ".shp");
            var offset = 100;
            foreach (var fields in ReadDbf(path + ".dbf"))
            {
                var content = shp.AsSpan(offset + 8, BinaryPrimitives.ReadInt32BigEndian(shp.AsSpan(offset + 4)) * 2);
                offset += 8 + content.Length;

                // Point records hold x and y; polyline and polygon records start with their box.
                // The map plane has y pointing down, so latitude is negated.
                var shapeType = BinaryPrimitives.ReadInt32LittleEndian(content);
                var bounds = Rect.Empty;
                if (shapeType == 1)
                {
                    var point = new Point(ReadDouble(content, 4), -ReadDouble(content, 12));
                    bounds = new Rect(point, point);
                }
                else if (shapeType != 0)
                {
                    bounds = new Rect(new Point(ReadDouble(content, 4), -ReadDouble(content, 12)),
                                      new Point(ReadDouble(content, 20), -ReadDouble(content, 28)));
                }

                yield return new MapElement(fields) { Name = fields["NAME"], WorldRect = bounds };
            }
        }

        private static double ReadDouble(ReadOnlySpan<byte> bytes, int offset)
        {
            return BinaryPrimitives.ReadDoubleLittleEndian(bytes.Slice(offset));
        }

        private static IEnumerable<Dictionary<string, string>> ReadDbf(string path)
        {
            var dbf = File.ReadAllBytes(path);
            var count = BinaryPrimitives.ReadInt32LittleEndian(dbf.AsSpan(4));
            var headerLength = BinaryPrimitives.ReadInt16LittleEndian(dbf.AsSpan(8));
            var recordLength = BinaryPrimitives.ReadInt16LittleEndian(dbf.AsSpan(10));

            // Field descriptors of 32 bytes follow the header until 0x0D; a record starts with its
            // deletion flag, then each field's fixed width of text.
            var names = new List<string>();
            var widths = new List<int>();
            for (var i = 32; dbf[i] != 0x0D; i += 32)
            {
                names.Add(Encoding.ASCII.GetString(dbf, i, 11).TrimEnd('\0'));
                widths.Add(dbf[i + 16]);
            }

            for (var record = 0; record < count; record++)
            {
                var fields = new Dictionary<string, string>();
                var start = headerLength + record * recordLength + 1;
                for (var f = 0; f < names.Count; f++)
                {
                    fields[names[f]] = Encoding.UTF8.GetString(dbf, start, widths[f]).Trim();
                    start += widths[f];
                }
                yield return fields;
            }
        }
    }
}
