// Stand-in for DevExpress namespaces (outside code no registry serves) that Teltetia.Gui names in using
// directives without calling anything in them. A namespace exists in an assembly only through a type, so
// each holds one internal marker type.
namespace DevExpress.Utils.Win { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Paint { internal static class NamespaceMarker { } }
namespace DevExpress.Utils.Controls { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Views.Layout { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Registrator { internal static class NamespaceMarker { } }
namespace DevExpress.XtraGrid.Repository { internal static class NamespaceMarker { } }
namespace DevExpress.XtraCharts.Designer { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.ButtonPanel { internal static class NamespaceMarker { } }
namespace DevExpress.XtraTreeList.Data { internal static class NamespaceMarker { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class NamespaceMarker { } }
