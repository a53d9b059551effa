using System;

namespace AssistantCtrl
{
    /// <summary>
    /// One thumb of a MultiSlider2: an element and its weight. Lists of it sort by weight, smallest first.
    /// </summary>
    public class ZSliderItem2 : IComparable<ZSliderItem2>
    {
        public ZSliderItem2(long id, double value, string text)
        {
            ID = id;
            Value = value;
            Text = text;
        }

        public long ID { get; private set; }
        public double Value { get; internal set; }
        public string Text { get; private set; }

        public int CompareTo(ZSliderItem2 other)
        {
            return other == null ? 1 : Value.CompareTo(other.Value);
        }
    }
}
