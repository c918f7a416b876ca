// Namespaces that files import but whose members nothing uses.
namespace Common.Service { class NamespaceMarker { } }
namespace ROG { class NamespaceMarker { } }
namespace ROG.Win32ApiHelper { class NamespaceMarker { } }
namespace LORVEZA.Driver { class NamespaceMarker { } }
namespace LORVEZA.Function { class NamespaceMarker { } }
