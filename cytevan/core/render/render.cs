// The namespace cytevan.core.render, named by the usings of WRenderWorld.cs and WTTFont.cs;
// nothing of it is used.
namespace cytevan.core.render
{
}
