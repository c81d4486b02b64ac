// The namespace cytevan.core.math, named by the usings of WRenderWorld.cs and WTTFont.cs; nothing
// of it is used.
namespace cytevan.core.math
{
}
