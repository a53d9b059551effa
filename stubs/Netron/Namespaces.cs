// Stand-in for Netron GraphLib: namespaces the code imports but takes no type from.
namespace NetronGraphLib
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Netron.GraphLib.Interfaces
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Netron.GraphLib.Attributes
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Netron.GraphLib.Shapes
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Netron.GraphLib.Visuals
{
	internal static class NamespaceAnchor
	{
	}
}

namespace Netron.GraphLib.Visuals.Design
{
	internal static class NamespaceAnchor
	{
	}
}
