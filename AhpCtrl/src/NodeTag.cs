/*
 * Fixed string tags naming the top, middle, bottom and label nodes.
 */
namespace AhpCtrl;

public class NodeTag
{
	public const string Top = "top";

	public const string Middle = "mid";

	public const string Bottom = "bottom";

	public const string Label = "label";
}
