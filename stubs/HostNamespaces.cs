// Stand-in for the host application that loads this dialog: it declares the two namespaces that
// SelectForm.cs imports, so that the library builds without the host. The dialog uses none of their types.
namespace Encom.Core { }
namespace MapInfo { }
