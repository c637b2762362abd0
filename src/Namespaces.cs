// Namespaces that files import though nothing of theirs is used.
namespace InfiniteBytes { }
namespace z4g0Lib.Geom { }
namespace z4g0Lib.Utils { }
namespace z4g0Lib.Assets { }
namespace z4g0Lib.Resources { }
