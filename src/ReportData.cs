/*
 * Holds a report's content: column cells, three grouping levels, text sections, free-form cells,
 * and line, rectangle and image shapes, plus a converter that makes LineInfo properties
 * expandable. Each collection is created along with the instance, so callers can add to it without
 * first checking for null. Content serialization visibility makes the designer write the items of
 * each collection instead of replacing the objects.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;

namespace UniverseReport
{
    [Serializable]
    [TypeConverter(typeof(CellFormatConverter))]
    public class ReportData
    {
        private ColumnCellCollection columnCells = new ColumnCellCollection();
        private Collection<LineInfo> lines = new Collection<LineInfo>();

        private Collection<TextSection> textSections = new Collection<TextSection>();
        private Collection<RowCellInfo> freeFormCells = new Collection<RowCellInfo>();
        private Collection<ReportRectangle> rectangles = new Collection<ReportRectangle>();
        private Collection<ReportImage> images = new Collection<ReportImage>();

        /// <summary>
        /// Three separate new Group objects; nothing here links them or enforces an order among
        /// group, subgroup and second subgroup.
        /// </summary>
        private Group group = new Group();
        private Group subGroup = new Group();
        private Group subGroup2 = new Group();

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Group Group
        {
            get { return group; }
            set { group = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Group SubGroup
        {
            get { return subGroup; }
            set { subGroup = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Group SubGroup2
        {
            get { return subGroup2; }
            set { subGroup2 = value; }
        }

        /// <summary>
        /// The setters replace the whole collection and accept null, which the field initialisers
        /// otherwise avoid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public ColumnCellCollection ColumnCellCollection
        {
            get { return columnCells; }
            set { columnCells = value; }
        }

        [Category("Shapes")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<LineInfo> Lines
        {
            get { return lines; }
            set { lines = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Category("Shapes")]
        public Collection<ReportRectangle> Rectangles
        {
            get { return rectangles; }
            set { rectangles = value; }
        }

        [Category("Shapes")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<ReportImage> Images
        {
            get { return images; }
            set { images = value; }
        }

        /// <summary>
        /// Get-only, so this list can be filled but never replaced; items come from the
        /// AddTextSection overloads or from direct Add calls.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<TextSection> TextSections
        {
            get { return textSections; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<RowCellInfo> FreeFormCells
        {
            get { return freeFormCells; }
            set { freeFormCells = value; }
        }

        /// <summary>
        /// Each overload wraps the text in a new TextSection through the matching constructor and
        /// appends it, so sections keep the order in which they were added.
        /// </summary>
        public void AddTextSection(string text)
        {
            textSections.Add(new TextSection(text));
        }

        public void AddTextSection(string text, bool outline)
        {
            textSections.Add(new TextSection(text, outline));
        }

        public void AddTextSection(string text, int width, int height)
        {
            textSections.Add(new TextSection(text, width, height));
        }
    }

    /// <summary>
    /// Makes LineInfo values expandable in the property grid by returning the value's own
    /// properties, filtered by the given attributes.
    /// </summary>
    [Serializable]
    public class LineInfoTypeConverter : TypeConverter
    {
        public LineInfoTypeConverter()
        {
        }


        #region TypeConverter Members

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            return TypeDescriptor.GetProperties(value, attributes);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            return true;
        }


        #endregion
    }
}
