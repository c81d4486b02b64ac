/*
 * Static entry points that hand scene objects, lights and sprites to native calls in Module1.
 * Managed WGObj wrappers become native GObj pointers through cppObj before each call. The obj
 * argument is used without a null check, while an optional light may be null and is then passed as
 * a null pointer. Raw entity pointers travel as IntPtr, and the pointer returned by
 * NewDynamicSprites is the sprites handle that AddDynamicSprite expects.
 */
using System;
using System.Runtime.InteropServices;

using cytevan.core.math;
using cytevan.core.render;

using corelib;
namespace cytevan.core;

public class WRenderWorld
{
	public static bool ShowCabin
	{
		[return: MarshalAs(UnmanagedType.I1)]
		get
		{
			return Module1.apb;
		}
		[param: MarshalAs(UnmanagedType.I1)]
		set
		{
			Module1.apb = value;
		}
	}

	public unsafe static void DelStaticMeshObj(IntPtr pentity)
	{
		// pentity goes to native code as an untyped pointer, and neither this method nor
		// ClearChildsMeshObj checks it.
		Module1.bmu(pentity.ToPointer());
	}

	public unsafe static void ChangedStaticMeshObj(IntPtr pentity, WGObj newObj)
	{
		// Stays null when newObj is null, so bmw then receives a null replacement object.
		GObj* newObjPtr = null;
		if (newObj != null)
		{
			newObjPtr = newObj.cppObj();
		}
		GObj* entity = (GObj*)pentity.ToPointer();
		Module1.bmw(entity, newObjPtr);
	}

	public unsafe static void ReplaceMeshMaterial(IntPtr meshObj, string matName, WMeshMat newMat)
	{
		// The ANSI copy of matName lives only for the azs call and is freed right after it. newMat
		// must be non-null because cppObj is called on it.
		IntPtr matNameAnsi = Marshal.StringToHGlobalAnsi(matName);
		Module1.azs((MeshObj*)meshObj.ToPointer(), (sbyte*)matNameAnsi.ToPointer(), (MeshMaterial_t*)newMat.cppObj());
		Marshal.FreeHGlobal(matNameAnsi);
	}

	public unsafe static void ClearChildsMeshObj(IntPtr pentity)
	{
		Module1.bmt(pentity.ToPointer());
	}

	public static int NewLandDecal(double x, double y, double r, double timeLifeSec, double timeDestroySec)
	{
		return 0;
	}

	[return: MarshalAs(UnmanagedType.I1)]
	public static bool IsAliveLandDecal(int descriptor)
	{
		return true;
	}

	public unsafe static void AddDynamicLight(WGObj light)
	{
		GObj* obj = light.cppObj();
		Module1.bmz(obj);
	}

	public unsafe static void SetCockpitObj(WGObj obj, WGObj light)
	{
		GObj* lightPtr;
		if (light != null)
		{
			lightPtr = light.cppObj();
		}
		else
		{
			lightPtr = null;
		}
		GObj* entity = obj.cppObj();
		Module1.bne(entity, lightPtr);
	}

	public unsafe static void AddDynamicHierMeshObj(WGObj obj, WGObj light)
	{
		GObj* lightPtr;
		if (light != null)
		{
			lightPtr = light.cppObj();
		}
		else
		{
			lightPtr = null;
		}
		GObj* entity = obj.cppObj();
		Module1.bnc(entity, lightPtr);
	}

	public unsafe static void AddDynamicHierMeshObj2(WGObj obj, WGObj light)
	{
		GObj* lightPtr;
		if (light != null)
		{
			lightPtr = light.cppObj();
		}
		else
		{
			lightPtr = null;
		}
		GObj* entity = obj.cppObj();
		Module1.bnd(entity, lightPtr);
	}

	public unsafe static void AddDynamicMeshObj(WGObj obj, WGObj light, [MarshalAs(UnmanagedType.I1)] bool bPlate)
	{
		GObj* lightPtr;
		if (light != null)
		{
			lightPtr = light.cppObj();
		}
		else
		{
			lightPtr = null;
		}
		GObj* entity = obj.cppObj();
		Module1.bnh(entity, lightPtr, bPlate);
	}

	public unsafe static void AddDynamicSkinedObj(WGObj obj, WGObj light)
	{
		GObj* lightPtr;
		if (light != null)
		{
			lightPtr = light.cppObj();
		}
		else
		{
			lightPtr = null;
		}
		GObj* entity = obj.cppObj();
		Module1.bni(entity, lightPtr);
	}

	public unsafe static void AddDynamicEffObj(WGObj obj)
	{
		GObj* entity = obj.cppObj();
		Module1.bnj(entity);
	}

	public unsafe static void AddDynamicTile(float x, float y, float dx, float dy, float z, WGObj mat, uint color, float u, float v, float du, float dv, int mirror_idx)
	{
		// mirror_idx becomes TPrerenderResults through a plain numeric cast with no range check,
		// and mat must be non-null.
		Module1.bnn(x, y, dx, dy, z, mat.cppObj(), color, u, v, du, dv, (TPrerenderResults)mirror_idx);
	}

	public unsafe static IntPtr NewDynamicSprites(int DrawMode, WGObj mat)
	{
		return (IntPtr)Module1.bnl(DrawMode, mat.cppObj());
	}

	public unsafe static void AddDynamicSprite(IntPtr sprites, float x, float y, float z, float r, uint rgba, float angle)
	{
		// rgba is reinterpreted as int. In the default unchecked context the bits are kept, so
		// 0xFFFFFFFF arrives as -1.
		Module1.bnm((SDrawSprites*)sprites.ToPointer(), x, y, z, r, (int)rgba, angle);
	}

	public static void ClearStatic()
	{
		Module1.bmx();
	}

	public static void ClearStaticInBlock(int x, int y)
	{
		Module1.bmy(x, y);
	}

	public static void ClearDynamic()
	{
		Module1.bnp();
	}

	public static void SetViewerMode(int mode)
	{
		// Writes Module1.g_ViewerMode directly and makes no native call.
		Module1.g_ViewerMode = mode;
	}

	public static void SetVisibilityDistance(double dStatics)
	{
		Module1.bnf(dStatics);
	}

	public static void RenderDepth([MarshalAs(UnmanagedType.I1)] bool enableDrawLand, [MarshalAs(UnmanagedType.I1)] bool enableDrawStatic)
	{
	}

	public static void Init()
	{
		Module1.bnt();
	}
}
