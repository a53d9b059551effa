/*
 * Bundles a shape ID with a text label and a numeric value, so one object carries all three
 * together.
 */
using System;

namespace AhpCtrl
{
    public class TextValuePair
    {
        private Int64 shapeID_;
        public Int64 ShapeID
        {
            get { return shapeID_; }
            set { shapeID_ = value; }
        }

        private string text_;
        public string Text
        {
            get { return text_; }
            set { text_ = value; }
        }

        private double val_;
        public double Value
        {
            get { return val_; }
            set { val_ = value; }
        }

        /// <summary>
        /// Each argument goes through its property; any text, including null, is stored as given.
        /// </summary>
        public TextValuePair(Int64 shapeID, string text, double val)
        {
            ShapeID = shapeID;
            Text = text;
            Value = val;
        }
    }
}
