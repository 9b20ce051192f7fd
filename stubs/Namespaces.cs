// Stand-in for the generator's runtime (GxClasses): namespaces that generated code names in its
// using lines and from which the project uses nothing. A namespace of another assembly exists for
// the compiler only when it holds a type, hence one empty type each.
namespace GeneXus.Cryptography { internal static class Namespace { } }
namespace GeneXus.Data.NTier.ADO { internal static class Namespace { } }
namespace GeneXus.Mail { internal static class Namespace { } }
namespace GeneXus.Resources { internal static class Namespace { } }
namespace GeneXus.XML { internal static class Namespace { } }
