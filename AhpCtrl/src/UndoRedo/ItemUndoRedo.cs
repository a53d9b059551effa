/*
 * Holds the data for one item in an undo/redo step: shape ID and type, text, colour, font, current
 * and earlier position, size and text, and a pair of from/to shape IDs. It is a plain property
 * bag, and an UndoRedoEntity collects several of them for one operation.
 */
using System;

using System.Drawing;

namespace AhpCtrl.UndoRedo
{
    public class ItemUndoRedo
    {
        /// <summary>
        /// All three shape IDs start at -1 and the colour at black; type, text, old text and font
        /// start null, and the points and sizes start at zero.
        /// </summary>
        public ItemUndoRedo()
        {
            shapeID_ = -1;
            ItemColor = Color.Black;

            fromShapeID_ = -1;
            toShapeID_ = -1;
        }

        private Int64 shapeID_;
        public Int64 ShapeID
        {
            get { return shapeID_; }
            set { shapeID_ = value; }
        }

        private string itemType_;
        public string ItemType
        {
            get { return itemType_; }
            set { itemType_ = value; }
        }

        private string itemText_;
        public string ItemText
        {
            get { return itemText_; }
            set { itemText_ = value; }
        }

        private Color itemColor_;
        public Color ItemColor
        {
            get { return itemColor_; }
            set { itemColor_ = value; }
        }

        /// <summary>
        /// Stores the font reference as given, so the record and the caller share one Font object.
        /// </summary>
        private Font itemTextFont_;
        public Font ItemTextFont
        {
            get { return itemTextFont_; }
            set { itemTextFont_ = value; }
        }

        private PointF location_;
        public PointF Location
        {
            get { return location_; }
            // Copying X and Y into the field has the same effect as assigning the whole PointF,
            // since it is a value type; the other point and size setters work the same way.
            set { location_.X = value.X; location_.Y = value.Y; }
        }

        private SizeF itemSize_;
        public SizeF ItemSize
        {
            get { return itemSize_; }
            set { itemSize_.Width = value.Width; itemSize_.Height = value.Height; }
        }

        private PointF oldLocation_;
        public PointF OldLocation
        {
            get { return oldLocation_; }
            set { oldLocation_.X = value.X; oldLocation_.Y = value.Y; }
        }

        private SizeF oldItemSize_;
        public SizeF OldItemSize
        {
            get { return oldItemSize_; }
            set { oldItemSize_.Width = value.Width; oldItemSize_.Height = value.Height; }
        }


        private string oldItemtext_;
        public string OldItemtext
        {
            get { return oldItemtext_; }
            set { oldItemtext_ = value; }
        }

        private Int64 fromShapeID_;
        public Int64 FromShapeID
        {
            get { return fromShapeID_; }
            set { fromShapeID_ = value; }
        }

        private Int64 toShapeID_;
        public Int64 ToShapeID
        {
            get { return toShapeID_; }
            set { toShapeID_ = value; }
        }
    }
}
