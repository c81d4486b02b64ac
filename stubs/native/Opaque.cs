// Stands in for the native engine (not available): the opaque native types its calls take and
// return. They have no managed fields; the stand-in keeps their state in NativeHeap.

namespace corelib
{
	public struct GObj { }
	public struct FObj { }
	public struct LightSource_Point { }
	public struct HierMeshObj { }
	public struct MeshMaterial_t { }
	public struct LightedMesh { }
	public struct MeshObj { }
	public struct SkinedObj { }
	public struct BlenderChannel
	{
		public enum Operation { }
	}
	public struct Land2D { }
	public struct I_Weather { }
	public struct ImageFile { }
	public struct MatRenderState_t { }
	public struct Context
	{
		public enum DRAW_MODE { }
	}
	public struct RenderTarget { }
	public struct _Projector3D { }
	public struct HDR { }
	public enum eStereoMode { }
	public enum eStereoEye { }
	public struct TTFont { }
	public struct SDrawSprites { }
	public enum TPrerenderResults { }
	public struct IDirectInputEffect { }
	public struct HWND__ { }
	public struct Cord { }
	public struct Effect3D { }
	public struct MeshMatCache { }
	public struct RenderDevice { }
}

namespace cytevan.core
{
	public struct CordList { }
	public struct Markings { }
}

namespace XLAND
{
	public struct I_CameraUser { }
	public struct WrappedTexture { }
	public struct TVertexAndIndexBuffer { }
	public struct halVertexDeclaration { }
	public struct I_Texture { }
	public struct I_BaseElement { }
	public struct I_HFLand { }
	public struct I_LandTextureObject { }
	public struct I_LinearObjectManager { }
	public struct I_RoadManager { }
	public struct I_Landscape { }
	public struct I_ToolLayer { }
	public struct I_Trajectory { }
	public struct NativePointBuffer { }
}
