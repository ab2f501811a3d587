// Namespaces that the game's files import with `using` but take nothing from; one empty declaration
// each, so that the using directives resolve.
namespace JaldeLio { }
namespace JaldeLio.UI { }
namespace JaldeLio.Table { }
namespace SEGBase { }
namespace SEGBaseLib { }
namespace ConfigT { }
namespace UIExtensions { }
namespace Plant2 { }
namespace AldeDex { }
namespace SmartWarRmg { }
namespace SQJson { }
namespace SEHCharacter { }
namespace PELSANEX { }
namespace GlobalDefine { }
