// Stand-in for the DevComponents DotNetBar library: namespaces the code only imports, one placeholder each.
namespace DevComponents.DotNetBar.Rendering
{
	public class __NamespacePlaceholder
	{
	}
}

namespace DevComponents.AdvTree
{
	public class __NamespacePlaceholder
	{
	}
}

namespace DevComponents.AdvTree.Display
{
	public class __NamespacePlaceholder
	{
	}
}

namespace DevComponents.Editors.DateTimeAdv
{
	public class __NamespacePlaceholder
	{
	}
}

namespace DevComponents.Schedule.Model
{
	public class __NamespacePlaceholder
	{
	}
}
