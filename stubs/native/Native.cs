// Stands in for the native engine (not available): the calls of the render wrappers (context,
// render targets, grabbing, projector, skinned meshes) and the native copies. Plain: allocations
// are zeroed blocks, a setter's value comes back from its getter, other queries answer neutral
// values; a new projector comes with its wrapper.
using System;
using System.Runtime.InteropServices;
using cytevan.core;
using corelib;
using std;

/// <summary>
/// Answers the engine's render, grab, projector and skinned-mesh calls with no engine behind them.
/// Allocations are zeroed NativeHeap blocks. Render-target name and size, and the per-channel
/// animation index, mode, played flag, time, alpha and op, are stored in NativeHeap and read back
/// by their getters. Every other query returns a fixed neutral value such as false, 0, -1, null or
/// an empty name. The LightedMesh, MeshObj, CordList and Cord calls forward to CoreLib.
/// RenderTarget_Exist is true once any object stores that name under "name".
/// </summary>
internal static unsafe class Native
{
	public static int CameraIndex;

	public static void* @new(ulong size) => NativeHeap.New(size);
	public static void delete(void* p, ulong size) => NativeHeap.Delete(p);
	public static void GObj_Release(GObj* obj) => CoreLib.GObj_unref(obj);
	public static void Float3_Copy(NativeFloat3* target, NativeFloat3* source) => Buffer.MemoryCopy(source, target, 12, 12);
	public static void Block32_Copy(NativeBlock32* target, NativeBlock32* source) => Buffer.MemoryCopy(source, target, 32, 32);
	public static void Block32_Release(NativeBlock32* target) { }
	public static bool IsRenderEnabled() => CoreLib.isRenderReady();

	public static void Context_Init() { }
	public static int Context_IsCreated(Context* c) => c != null ? 1 : 0;
	public static bool Context_IsValid(Context* c) => c != null;
	public static bool Context_IsEnabled(Context* c) => false;
	public static int Context_IsFocused(Context* c) => 0;
	public static bool Context_IsWireFrame(Context* c) => false;
	public static void* Context_GetWindowHandle(Context* c) => null;
	public static void Context_SetWindowTitle(Context* c, char* title) { }
	public static void Context_SetWindowPos(Context* c, int left, int top) { }
	public static void Context_RenderFlush(Context* c) { }
	public static uint Context_Color(Context* c, float r, float g, float b, float a) => 0;
	public static void Context_DrawBeginSprites(Context* c, Context.DRAW_MODE mode, MeshMaterial_t* mat) { }
	public static void Context_DrawPushSprite(Context* c, float x, float y, float z, float rx, float ry, int rgba, float angle, float u, float v, float du, float dv, float a, void* p) { }
	public static void Context_DrawTile(Context* c, float x, float y, float dx, float dy, float z, MeshMaterial_t* mat, uint rgba, float u, float v, float du, float dv) { }

	public static RenderTarget* RenderTarget_Construct(RenderTarget* rt, sbyte* name, int w, int h, bool hdr, bool srgb)
	{
		NativeHeap.Set(rt, "name", new string(name));
		NativeHeap.Set(rt, "width", w);
		NativeHeap.Set(rt, "height", h);
		return rt;
	}
	public static bool RenderTarget_Exist(sbyte* name) => NativeHeap.Any("name", new string(name));
	public static int RenderTarget_Width(RenderTarget* rt) => NativeHeap.Get<int>(rt, "width");
	public static int RenderTarget_Height(RenderTarget* rt) => NativeHeap.Get<int>(rt, "height");
	public static bool RenderTarget_Push(RenderTarget* rt) => false;
	public static void RenderTarget_Pop(RenderTarget* rt) { }
	public static bool RenderTarget_FillDC(RenderTarget* rt, void* dc, int w, int h) => false;
	public static bool RenderTarget_Read(RenderTarget* rt, void* mem) => false;

	public static bool ScreenShotBegin(int w, int h, bool oneSubFrame) => false;
	public static void ScreenShotSubFrameBegin() { }
	public static void ScreenShotSubFrameEnd() { }
	public static void ScreenShotEnd(sbyte* fileName) { }
	public static void ScreenShotOne(sbyte* fileName) { }
	public static void AviFrameBegin() { }
	public static void AviSubFrameBegin() { }
	public static void AviSubFrameEnd() { }
	public static void AviFrameEnd() { }
	public static void AviEnd() { }
	public static void GrabResourceFree() { }

	public static _Projector3D* Projector3D_Create()
	{
		var projector = (_Projector3D*)NativeHeap.New(64);
		new Projector((IntPtr)projector);
		return projector;
	}
	public static void Projector3D_SetFromCurrentCamera(_Projector3D* p) { }

	// The same operations as CoreLib's, under the names WSMesh uses.
	public static float LightedMesh_GetScale(LightedMesh* m) => CoreLib.LightedMesh_getScale(m);
	public static void LightedMesh_SetScale(LightedMesh* m, float s) => CoreLib.LightedMesh_setScale(m, s);
	public static int LightedMesh_GetLastRenderLod(LightedMesh* m) => CoreLib.LightedMesh_getLastRenderLod(m);
	public static void LightedMesh_SetDiffuseTexture(LightedMesh* m, sbyte* name) => CoreLib.LightedMesh_setDiffuseTexture(m, name);
	public static sbyte* MeshObj_HookName(MeshObj* m, int i) => CoreLib.MeshObj_hookName(m, i);
	public static void MeshObj_MaterialReplace(MeshObj* m, sbyte* name, sbyte* newName) => CoreLib.MeshObj_materialReplace(m, name, newName);
	public static void MeshObj_MaterialReplace(MeshObj* m, sbyte* name, MeshMaterial_t* mat) => CoreLib.MeshObj_materialReplace(m, name, mat);
	public static void MeshObj_MaterialReplace(MeshObj* m, int indx, sbyte* newName) => CoreLib.MeshObj_materialReplace(m, indx, newName);
	public static void MeshObj_MaterialReplace(MeshObj* m, int indx, MeshMaterial_t* mat) => CoreLib.MeshObj_materialReplace(m, indx, mat);
	public static void* CordList_At(CordList* l, uint i) => CoreLib.CordList_at(l, i);
	public static void CordList_Erase(CordList* l, uint i) => CoreLib.CordList_remove(l, i);
	public static void CordList_Destroy(CordList* l) => CoreLib.CordList_destruct(l);
	public static int Cord_AddForce(long cord, float t, float x, float y, float z) => CoreLib.Cord_addForce((Cord*)cord, t, x, y, z);

	public static int SkinedObj_AddLinkedSkin(SkinedObj* s, sbyte* fileName) => 0;
	public static int SkinedObj_BonesCount(SkinedObj* s) => 0;
	public static sbyte* SkinedObj_BoneGetName(SkinedObj* s, int i) => NativeHeap.Empty;
	public static int SkinedObj_BoneGetIndex(SkinedObj* s, sbyte* name) => -1;
	public static int SkinedObj_BoneGetParent(SkinedObj* s, int i) => -1;
	public static void SkinedObj_BoneEnable(SkinedObj* s, int i, bool on) { }
	public static void SkinedObj_BonesEnableController(SkinedObj* s, bool on) { }
	public static void SkinedObj_BonesUpdate(SkinedObj* s, bool forced) { }
	public static int SkinedObj_AnimLoad(SkinedObj* s, sbyte* name) => -1;
	public static int SkinedObj_AnimsCount(SkinedObj* s) => 0;
	public static int SkinedObj_AnimGetLength(SkinedObj* s, int anim) => 0;
	public static sbyte* SkinedObj_AnimGetName(SkinedObj* s, int anim) => NativeHeap.Empty;
	public static int SkinedObj_AnimGetIndex(SkinedObj* s, int channel) => NativeHeap.Get<int>(s, "anim", channel);
	public static int SkinedObj_AnimIsPlayed(SkinedObj* s, int channel) => NativeHeap.Get<int>(s, "played", channel);
	public static int SkinedObj_AnimGetTime(SkinedObj* s, int channel) => NativeHeap.Get<int>(s, "time", channel);
	public static int SkinedObj_AnimGetPlayMode(SkinedObj* s, int channel) => NativeHeap.Get<int>(s, "mode", channel);
	public static void SkinedObj_AnimUpdate(SkinedObj* s, int dtMS) { }
	public static void SkinedObj_AnimSet(SkinedObj* s, int anim, int timeStart, int timeTwinning, int channel) => NativeHeap.Set(s, "anim", anim, channel);
	public static void SkinedObj_AnimPlay(SkinedObj* s, int anim, int mode, int timeStart, int timeTwinning, int channel)
	{
		NativeHeap.Set(s, "anim", anim, channel);
		NativeHeap.Set(s, "mode", mode, channel);
		NativeHeap.Set(s, "played", 1, channel);
	}
	public static void SkinedObj_AnimPause(SkinedObj* s, int channel) { }
	public static void SkinedObj_AnimStop(SkinedObj* s, int channel) => NativeHeap.Set(s, "played", 0, channel);
	public static void SkinedObj_AnimSetTime(SkinedObj* s, int time, int channel) => NativeHeap.Set(s, "time", time, channel);
	public static bool SkinedObj_AnimChannelIsUsed(SkinedObj* s, int channel) => false;
	public static float SkinedObj_AnimChannelGetAlpha(SkinedObj* s, int channel) => NativeHeap.Get<float>(s, "alpha", channel);
	public static void SkinedObj_AnimChannelSetAlpha(SkinedObj* s, int channel, float alpha) => NativeHeap.Set(s, "alpha", alpha, channel);
	public static void SkinedObj_AnimChannelAlphaBlend(SkinedObj* s, int channel, float alpha, int time) { }
	public static BlenderChannel.Operation SkinedObj_AnimChannelGetOp(SkinedObj* s, int channel) => NativeHeap.Get<BlenderChannel.Operation>(s, "op", channel);
	public static void SkinedObj_AnimChannelSetOp(SkinedObj* s, int channel, BlenderChannel.Operation op) => NativeHeap.Set(s, "op", op, channel);
	public static void SkinedObj_AnimChannelSetBonesMask(SkinedObj* s, int channel, sbyte* bone) { }
	public static void SkinedObj_AnimChannelResetBonesMask(SkinedObj* s, int channel) { }
	public static void SkinedObj_AnimChannelClear(SkinedObj* s, int channel) { }
	public static int SkinedObj_AnimChannelGetAlphaBlendEndTime(SkinedObj* s, int channel) => 0;
	public static int SkinedObj_AnimChannelGetTweenBlendEndTime(SkinedObj* s, int channel) => 0;
}
