using System.Drawing;
using System.Windows.Forms;

namespace AssistantCtrl
{
    /// <summary>
    /// The caption above a judgement matrix: the goal (upper element) whose sub-elements are compared.
    /// </summary>
    public class CompareLabel : Label
    {
        public CompareLabel()
        {
            TextAlign = ContentAlignment.MiddleCenter;
            AutoEllipsis = true;
        }

        public string GoalText
        {
            get { return Text; }
            set { Text = value; }
        }
    }
}
