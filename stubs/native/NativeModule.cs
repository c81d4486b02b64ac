// Stands in for the native engine (not available): the calls of XLAND (landscape, textures, images,
// tool primitives), WLandscape, WLand2D, WPathFind and the native vector copies. Plain: allocations
// are zeroed blocks, a setter's value comes back from its getter, other queries answer neutral
// values.
using System;
using System.Runtime.InteropServices;
using corelib;
using XLAND;

/// <summary>
/// Answers the landscape, 2D map, path-finding, texture and image calls with no engine behind them.
/// Map T values live in NativeHeap per cell, under an index with x in the high 32 bits and y in the
/// low 32. The cast to uint keeps a negative y from overwriting x. The global landscape is a single
/// 64-byte block, made on first request; DestroyLandscape clears and frees it. Texture bytes given
/// to SetDataTexture are copied into a managed array, then read back by the size, width, height and
/// copy calls. Wrappers are new managed objects, disposed on release. Other queries return 0, false
/// or null.
/// </summary>
internal static unsafe class NativeModule
{
	public static int bG_UseTexture;
	public static int bG_UseToolLayer;

	public static void* @new(ulong size) => NativeHeap.New(size);
	public static void delete(void* p, ulong size) => NativeHeap.Delete(p);
	public static void AssignVector(VmVect* target, VmVect* source) => Buffer.MemoryCopy(source, target, 12, 12);
	public static void AssignRotation(VmRot* target, VmRot* source) => Buffer.MemoryCopy(source, target, 12, 12);

	public static int LoadMap(sbyte* iniName) => 0;
	public static void UnLoadMap() { }
	public static void SetFullUpdate() { }
	public static float Hmax(float x, float y) => 0;
	public static float Hmin(float x, float y) => 0;
	public static int GetSizeX() => 0;
	public static int GetSizeY() => 0;
	public static int getWorldMapTValue(double x, double y) => 0;
	public static void SetStaticsStorageMode(sbyte* horizontMatName, bool on) { }
	public static void ResetStaticsStorage(bool destroy) { }
	public static void SetLumParams(float x, float y, float z, float k) { }

	public static Land2D* ConstructLand2D(Land2D* land) => land;
	public static bool Land2DInit(Land2D* land, sbyte* mapName, double sizeX, double sizeY) => false;
	public static bool Land2DReload(Land2D* land) => false;
	public static void Land2DPrerender(Land2D* land, float scale, float xOffset, float yOffset, float right, float left, float top, float bottom) { }
	public static void Land2DRenderWorld(Land2D* land) { }
	public static void Land2DFreeTextures(Land2D* land, bool destroyArray) { }
	public static int Land2DPixelsX(Land2D* land) => 0;
	public static bool Land2DDestroyed(Land2D* land) => false;

	public static byte getMapTValue(int x, int y) => NativeHeap.Get<byte>(null, "mapT", ((long)x << 32) | (uint)y);
	public static void setMapTValue(int x, int y, byte value) => NativeHeap.Set(null, "mapT", value, ((long)x << 32) | (uint)y);
	public static void UnloadMap() { }
	public static int setMoverType(int moverType) => 0;
	public static int setStartPoint(int indx, float x, float y) => 0;
	public static int isPointReacheable(int indx, float x, float y) => 0;
	public static int codeAtPos(float x, float y) => 0;

	public static I_Landscape* GetGlobalLandscape() => (I_Landscape*)NativeHeap.Slot(null, "landscape", 64);
	public static void DestroyLandscape(I_Landscape* landscape)
	{
		NativeHeap.Set(null, "landscape", IntPtr.Zero);
		NativeHeap.Delete(landscape);
	}
	public static IW_HFLand CreateHFLandWrapper() => new W_HFLand();
	public static void ReleaseHFLandWrapper(IW_HFLand wrapper) => ((IDisposable)wrapper).Dispose();
	public static IW_LandTextureObject CreateLandTextureObjectWrapper() => new W_LandTextureObject();
	public static void ReleaseLandTextureObjectWrapper(IW_LandTextureObject wrapper) => ((IDisposable)wrapper).Dispose();
	public static IW_ToolLayer CreateToolLayerWrapper() => new W_ToolLayer();
	public static void ReleaseToolLayerWrapper(IW_ToolLayer wrapper) => ((IDisposable)wrapper).Dispose();
	public static IW_LinearObjectManager CreateLinearObjectManagerWrapper() => new W_LinearObjectManager();
	public static void ReleaseLinearObjectManagerWrapper(IW_LinearObjectManager wrapper) => ((IDisposable)wrapper).Dispose();
	public static IW_RoadManager CreateRoadManagerWrapper() => new W_RoadManager();
	public static void ReleaseRoadManagerWrapper(IW_RoadManager wrapper) => ((IDisposable)wrapper).Dispose();
	public static I_LinearObjectManager* CreateLinearObjectManager() => (I_LinearObjectManager*)NativeHeap.New(64);
	public static void DestroyLinearObjectManager(I_LinearObjectManager* manager) => NativeHeap.Delete(manager);
	public static I_CameraUser* CreateCameraUser() => (I_CameraUser*)NativeHeap.New(64);

	public static WrappedTexture* ConstructWrappedTexture(WrappedTexture* tex) => tex;
	public static void DestructWrappedTexture(WrappedTexture* tex) => NativeHeap.Forget(tex);
	public static void ClearTexture(WrappedTexture* tex) => NativeHeap.Forget(tex);
	public static void CreateTextureFromMemory(WrappedTexture* tex, void* data, int width, int height, int channels, bool compress) => SetDataTexture(tex, data, width, height, channels, compress);
	public static void SetDataTexture(WrappedTexture* tex, void* data, int width, int height, int channels, bool compress)
	{
		byte[] bytes = new byte[width * height * channels];
		Marshal.Copy((IntPtr)data, bytes, 0, bytes.Length);
		NativeHeap.Set(tex, "data", bytes);
		NativeHeap.Set(tex, "width", width);
		NativeHeap.Set(tex, "height", height);
	}
	public static int GetTextureSize(WrappedTexture* tex) => NativeHeap.Get<byte[]>(tex, "data")?.Length ?? 0;
	public static void CopyTextureData(WrappedTexture* tex, void* data)
	{
		byte[] bytes = NativeHeap.Get<byte[]>(tex, "data");
		if (bytes != null)
			Marshal.Copy(bytes, 0, (IntPtr)data, bytes.Length);
	}
	public static int GetTexWidth(WrappedTexture* tex) => NativeHeap.Get<int>(tex, "width");
	public static int GetTexHeight(WrappedTexture* tex) => NativeHeap.Get<int>(tex, "height");
	public static void* GetTexturePointer(WrappedTexture* tex) => null;

	public static ImageFile* ConstructImageFile(ImageFile* img, void* file, void* allocator) => img;
	public static void CloseImageFile(ImageFile* img) { }
	public static int GetImageNumMips(ImageFile* img) => NativeHeap.Get<int>(img, "mips");
	public static int GetImageWidth(ImageFile* img) => NativeHeap.Get<int>(img, "width");
	public static int GetImageHeight(ImageFile* img) => NativeHeap.Get<int>(img, "height");
	public static int IsImageCompressed(ImageFile* img) => NativeHeap.Get<int>(img, "compressed");
	public static uint GetImageStripSize(ImageFile* img, int mip) => NativeHeap.Get<uint>(img, "strip", mip);
	public static uint GetImageStripSize2(ImageFile* img, int mip) => NativeHeap.Get<uint>(img, "strip", mip);
	public static void ReadImageStrip(ImageFile* img, void* buff, int buffSize, int mip, int strip) { }

	public static void DestroyVertexAndIndexBuffer(TVertexAndIndexBuffer* buffer) { }
	public static void DestructVertexAndIndexBuffer(TVertexAndIndexBuffer* buffer) { }
	public static void DestructMatRenderState(MatRenderState_t* rs) { }
	public static void SetZEnable(MatRenderState_t* rs, bool enable) { }

	public static void _Init() { }
	public static void _Clear() { }
	public static void _ActivateCamera(bool enable) { }
	public static void _DrawLine(NativePointBuffer* points, int count) { }
	public static void _DrawLine(NativePointBuffer* points, int count, int color) { }
	public static void _DrawPoints(NativePointBuffer* points, int count, int pointSize) { }
	public static void _DrawColouredLine(void* points, int count) { }
	public static void _DrawColouredLineNoZ(void* points, int count) { }
	public static void _DrawColouredLineStrip(void* points, int count) { }
	public static void _DrawColouredPoints(void* points, int count, int pointSize) { }
	public static void _GetLightVector(float* x, float* y, float* z)
	{
		*x = *y = *z = 0f;
	}
}
