/*
 * Holds one shape identifier as a long that can be read and written.
 */
namespace AhpCtrl
{
    public class LayItem
    {
        public long ShapeID { get; set; }
    }
}
