// Stands in for the native engine (not available): the core library calls of core.cs (meshes,
// hierarchical meshes, lights, markings, 3D effects, the material cache). Plain: allocations are
// zeroed blocks, a setter's value comes back from its getter, other queries answer neutral values;
// a new effect comes with its wrapper.
using System;
using System.Reflection;
using cytevan.core;
using corelib;

internal static unsafe class CoreLib
{
	public static MeshMatCache* meshMatCache = (MeshMatCache*)NativeHeap.New(8);
	public static RenderDevice* renderDevice = (RenderDevice*)NativeHeap.New(8);
	public static int splineMode;

	public static void* @new(ulong size) => NativeHeap.New(size);
	public static void delete(void* p, ulong size) => NativeHeap.Delete(p);
	public static void* alignedNew(ulong size) => NativeHeap.New(size);
	public static void alignedDelete(void* p, ulong size) => NativeHeap.Delete(p);

	/// <summary>Drops a reference; an object no wrapper holds is freed.</summary>
	public static void GObj_unref(GObj* obj)
	{
		if (WGObj.getWrapper(obj) == null)
			NativeHeap.Delete(obj);
	}

	/// <summary>The stand-in renderer is always up.</summary>
	public static bool isRenderReady() => true;
	public static uint packColor(RenderDevice* dev, float r, float g, float b, float a) => 0;

	public static bool MeshMatCache_isStable(MeshMatCache* c) => false;
	public static bool MeshMatCache_isLoaded(MeshMatCache* c) => false;
	public static void MeshMatCache_process(MeshMatCache* c, bool all) { }

	public static Markings* Markings_construct(Markings* m) => m;
	public static void Markings_destruct(Markings* m) { }
	public static int Markings_addMark(Markings* m, float xc, float yc, float dx, float dy, float u, float v, float du, float dv, float angle, uint clr, MeshMaterial_t* mat) => 0;
	public static void Markings_removeMark(Markings* m, int index) { }

	public static void Effect3D_waitAllMoves() { }
	public static Effect3D* Effect3D_New(FObj* fobj) => Effect3D_New();
	public static Effect3D* Effect3D_New(sbyte* name) => Effect3D_New();

	/// <summary>A new effect with its wrapper, as the engine makes it.</summary>
	private static Effect3D* Effect3D_New()
	{
		var effect = (Effect3D*)NativeHeap.New(64);
		Activator.CreateInstance(typeof(WEff3D), BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { (IntPtr)effect }, null);
		return effect;
	}
	public static void Effect3D_initSetBoundBox(float xmin, float ymin, float zmin, float xmax, float ymax, float zmax) { }
	public static void Effect3D_initSetPos(double x, double y, double z) { }
	public static void Effect3D_initSetOrient(float yaw, float pitch, float roll) { }
	public static void Effect3D_initSetPos2(double x, double y, double z) { }
	public static void Effect3D_initSetOrient2(float yaw, float pitch, float roll) { }
	public static void Effect3D_initSetSpeed(double x, double y, double z) { }
	public static void Effect3D_initSetSize(float size) { }
	public static void Effect3D_initSetProcessTime(float time) { }
	public static void Effect3D_initSetSubType(int type) { }
	public static void Effect3D_initSetTypeTimer(int native) { }
	public static void Effect3D_initSetMaterialName(sbyte* name) { }
	public static void Effect3D_initSetParamFileName(sbyte* name) { }
	public static void Effect3D_initSetOwner(void* owner) { }

	public static LightSource_Point* LightSource_Point_construct(LightSource_Point* l) => l;
	public static void LightSource_Point_setPos(LightSource_Point* l, double x, double y, double z) { }
	public static void LightSource_Point_setColor(LightSource_Point* l, float r, float g, float b) { }
	public static void LightSource_Point_setEmit(LightSource_Point* l, float i, float r) { }

	public static void LightedMesh_detach(LightedMesh* m, void* parent) { }
	public static int LightedMesh_getLastRenderLod(LightedMesh* m) => 0;
	public static float LightedMesh_getScale(LightedMesh* m) => NativeHeap.Get<float>(m, "scale");
	public static void LightedMesh_setScale(LightedMesh* m, float s) => NativeHeap.Set(m, "scale", s);
	public static void LightedMesh_setScale(LightedMesh* m, float x, float y, float z) { }
	public static void LightedMesh_setDiffuseTexture(LightedMesh* m, sbyte* name) { }
	public static void LightedMesh_setCollisionMask(LightedMesh* m, uint mask) { }

	public static sbyte* MeshObj_hookName(MeshObj* m, int i) => NativeHeap.Empty;
	public static float MeshObj_heightMapGetHeight(MeshObj* m, double x, double y) => 0;
	public static void MeshObj_materialReplace(MeshObj* m, sbyte* name, sbyte* newName) { }
	public static void MeshObj_materialReplace(MeshObj* m, sbyte* name, MeshMaterial_t* mat) { }
	public static void MeshObj_materialReplace(MeshObj* m, int indx, sbyte* newName) { }
	public static void MeshObj_materialReplace(MeshObj* m, int indx, MeshMaterial_t* mat) { }

	public static int CordList_count(CordList* l) => 0;
	public static Cord** CordList_at(CordList* l, uint i) => (Cord**)NativeHeap.Slot(l, "at", 8, i);
	public static void CordList_remove(CordList* l, uint i) { }
	public static void CordList_destruct(CordList* l) { }
	public static int Cord_addForce(Cord* c, float t, float x, float y, float z) => 0;

	public static int HierMeshObj_hookFind(HierMeshObj* m, sbyte* name) => -1;
	public static sbyte* HierMeshObj_hookName(HierMeshObj* m, int i) => NativeHeap.Empty;
	public static int HierMeshObj_materialFind(HierMeshObj* m, sbyte* name) => -1;
	public static MeshMaterial_t* HierMeshObj_material(HierMeshObj* m, int indx) => null;
	public static void HierMeshObj_materialReplace(HierMeshObj* m, sbyte* name, sbyte* newName) { }
	public static void HierMeshObj_materialReplace(HierMeshObj* m, sbyte* name, MeshMaterial_t* mat) { }
	public static void HierMeshObj_materialReplace(HierMeshObj* m, int indx, sbyte* newName) { }
	public static void HierMeshObj_materialReplace(HierMeshObj* m, int indx, MeshMaterial_t* mat) { }
	public static void HierMeshObj_setMarkings(HierMeshObj* m, Markings* marks) { }
	public static int HierMeshObj_isSimilar(HierMeshObj* m, HierMeshObj* m2) => 0;
	public static void HierMeshObj_setCurChunk(HierMeshObj* m, int indx) { }
	public static int HierMeshObj_chunkFindCheck(HierMeshObj* m, sbyte* name) => -1;
	public static sbyte* HierMeshObj_chunkName(HierMeshObj* m) => null;
	public static double HierMeshObj_getChunkVisibilityR(HierMeshObj* m) => 0;
	public static int HierMeshObj_isChunkVisible(HierMeshObj* m) => NativeHeap.Get<int>(m, "chunkVisible");
	public static void HierMeshObj_chunkVisible(HierMeshObj* m, int on) => NativeHeap.Set(m, "chunkVisible", on);
	public static void HierMeshObj_chunkVisible(HierMeshObj* m, int chunk, int on) { }
	public static float HierMeshObj_getDarkening(HierMeshObj* m) => NativeHeap.Get<float>(m, "darkening");
	public static void HierMeshObj_setDarkening(HierMeshObj* m, float d) => NativeHeap.Set(m, "darkening", d);
	public static void HierMeshObj_chunkSetVisScale(HierMeshObj* m, int chunk, float x, float y, float z) { }
	public static int HierMeshObj_applyGrabbedDecalsToChunk(HierMeshObj* m, int chunk) => 0;
}
