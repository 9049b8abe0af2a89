namespace Once.Lib { }
namespace Once.Lib.Controls { }
