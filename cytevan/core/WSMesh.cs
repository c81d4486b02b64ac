/*
 * Abstract managed base for native meshes that reinterprets the wrapped pointer as LightedMesh,
 * MeshObj or SkinedObj depending on the call. Rendering-side calls such as scale, material
 * replacement and diffuse texture do nothing unless Native.IsRenderEnabled is true, and scale then
 * reads as 1. Skeleton and animation calls forward straight to native with channel and index
 * arguments. An optional native cord list in m_cords backs cord forces and effect removal, and it
 * is destroyed on explicit disposal. Several virtual members return fixed defaults.
 */
namespace cytevan.core
{
	using System;
	using System.Runtime.InteropServices;
	using System.Runtime.ExceptionServices;
	using corelib;
	using cytevan.GP;
	public unsafe abstract class WSMesh : WGObj, IMesh
	{
		/// <summary>
		/// Public, so it may be assigned from outside; both constructors start it at null.
		/// </summary>
		public CordList* m_cords;

		/// <summary>
		/// Starts at 0 in both constructors, explicitly in one and by default in the other.
		/// </summary>
		private int _lockCounter;

		/// <summary>
		/// Plain stored value behind Density; nothing in this class derives mass from it.
		/// </summary>
		private double density;

		public abstract double getMass();

		public abstract void getDimensions(out Vector3d box);

		public abstract int detectCollisionQuadMulti(ref Loc thisPos, ref Point3d p0, ref Point3d p1, ref Point3d p2, ref Point3d p3);

		public abstract void setAging(float aging);

		public abstract void makeAllMaterialsDarker(float mulAmbient, float mulDiffuse);

		/// <summary>
		/// Wraps an existing native object; the cord list starts empty.
		/// </summary>
		protected WSMesh(IntPtr _cppObj) : base(_cppObj)
		{
			m_cords = null;
		}

		protected WSMesh()
		{
			m_cords = null;
			LockCounter = 0;
		}

		private unsafe void ReleaseCords()
		{
			CordList* cords;
			if ((cords = m_cords) != null)
			{
				Native.CordList_Destroy(cords);
				Native.delete(cords, 16uL);
			}
		}

		public virtual void setPhysPos(ref Loc l, [MarshalAs(UnmanagedType.U1)] bool bKinematic)
		{
			cppObj();
		}

		public virtual double Scale
		{
			// Reads the native float scale when rendering is on and returns 1 when it is off; the
			// setter is ignored when rendering is off. The double is narrowed to float, so for
			// example 1.1 is stored as the nearest float.
			get
			{
				float result;
				if (Native.IsRenderEnabled())
				{
					result = Native.LightedMesh_GetScale((LightedMesh*)cppObj());
				}
				else
				{
					result = 1f;
				}
				return result;
			}
			set
			{
				if (Native.IsRenderEnabled())
				{
					Native.LightedMesh_SetScale((LightedMesh*)cppObj(), (float)value);
				}
			}
		}

		public virtual int getCollisionPartCount(int chunk)
		{
			return 0;
		}

		public virtual string getCollisionPartName(int chunk, int part)
		{
			return null;
		}

		public virtual int getCollisionPartType(int chunk, int part)
		{
			return 0;
		}

		public virtual int getCollisionPartBoundBox(string partname, ref Point3d mn, ref Point3d mx)
		{
			return 0;
		}

		public virtual void setCurChunk(int indx)
		{
		}

		public virtual int getCurChunk()
		{
			return 0;
		}

		public virtual unsafe int getLastRenderLod()
		{
			// Returns the native level of detail last rendered, through the LightedMesh view of
			// the pointer.
			return Native.LightedMesh_GetLastRenderLod((LightedMesh*)cppObj());
		}

		public virtual unsafe string hookName(int i)
		{
			// The native name is copied into a new managed string on each call.
			return new string(Native.MeshObj_HookName((MeshObj*)cppObj(), i));
		}

		public virtual unsafe void materialReplace(string name, string newName)
		{
			// Runs only with rendering enabled. A Lock on this mesh is held across the native
			// replace and is disposed when the block ends, even if the call throws. Both names are
			// passed as temporary ANSI copies.
			if (Native.IsRenderEnabled())
			{
				using (new Lock(this))
				{
					IntPtr nameAnsi = Marshal.StringToHGlobalAnsi(name);
					IntPtr newNameAnsi = Marshal.StringToHGlobalAnsi(newName);
					Native.MeshObj_MaterialReplace((MeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (sbyte*)newNameAnsi.ToPointer());
					Marshal.FreeHGlobal(nameAnsi);
					Marshal.FreeHGlobal(newNameAnsi);
				}
			}
		}

		public virtual unsafe void materialReplace(string name, WMeshMat newMat)
		{
			// Works like the name overload but passes the material's own native pointer; newMat
			// must be non-null since its cppObj is read.
			if (Native.IsRenderEnabled())
			{
				using (new Lock(this))
				{
					IntPtr nameAnsi = Marshal.StringToHGlobalAnsi(name);
					Native.MeshObj_MaterialReplace((MeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (MeshMaterial_t*)newMat.cppObj());
					Marshal.FreeHGlobal(nameAnsi);
				}
			}
		}

		public virtual unsafe void materialReplace(int indx, string newName)
		{
			// Selects the material slot by index instead of by name; indx goes to native
			// unchecked.
			if (Native.IsRenderEnabled())
			{
				using (new Lock(this))
				{
					IntPtr newNameAnsi = Marshal.StringToHGlobalAnsi(newName);
					Native.MeshObj_MaterialReplace((MeshObj*)cppObj(), indx, (sbyte*)newNameAnsi.ToPointer());
					Marshal.FreeHGlobal(newNameAnsi);
				}
			}
		}

		public virtual unsafe void materialReplace(int indx, WMeshMat newMat)
		{
			if (Native.IsRenderEnabled())
			{
				using (new Lock(this))
				{
					Native.MeshObj_MaterialReplace((MeshObj*)cppObj(), indx, (MeshMaterial_t*)newMat.cppObj());
				}
			}
		}

		public virtual unsafe void materialReplaceToNull(string name)
		{
			// Passes a null material pointer for the named material, only when rendering is
			// enabled.
			if (Native.IsRenderEnabled())
			{
				IntPtr nameAnsi = Marshal.StringToHGlobalAnsi(name);
				Native.MeshObj_MaterialReplace((MeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (MeshMaterial_t*)null);
				Marshal.FreeHGlobal(nameAnsi);
			}
		}

		public virtual unsafe void RemoveEffect(int cord_idx)
		{
			// Erases cord_idx from the list; a negative index wraps to a large unsigned value, and
			// nothing happens when there is no list.
			CordList* cords = m_cords;
			if (cords != null)
			{
				Native.CordList_Erase(cords, (uint)cord_idx);
			}
		}

		public virtual unsafe int AddCordForce(int cord_idx, float cord_t, ref Vector3d vForce)
		{
			CordList* cords = m_cords;
			int result;
			// With no cord list the result is 0.
			if (cords == null)
			{
				result = 0;
			}
			else
			{
				// The vector is read as doubles and narrowed to float for the native call.
				// CordList_At returns a slot holding the cord handle, so it is dereferenced as a
				// 64-bit value; cord_idx is cast to uint, so a negative index wraps to a large
				// value.
				result = Native.Cord_AddForce(*(long*)Native.CordList_At(cords, (uint)cord_idx), cord_t, (float)vForce.x, (float)vForce.y, (float)vForce.z);
			}
			return result;
		}

		public virtual void SetMarkings(WMarkings marks)
		{
		}

		public virtual unsafe void SetDiffuseTexture(string name)
		{
			// The texture name is passed as a temporary ANSI copy, only when rendering is enabled.
			if (Native.IsRenderEnabled())
			{
				IntPtr nameAnsi = Marshal.StringToHGlobalAnsi(name);
				Native.LightedMesh_SetDiffuseTexture((LightedMesh*)cppObj(), (sbyte*)nameAnsi.ToPointer());
				Marshal.FreeHGlobal(nameAnsi);
			}
		}

		public virtual unsafe int addLinkedSkin(string skinFileName)
		{
			// Unlike the material calls, this runs whether or not rendering is enabled and returns
			// the native result unchanged.
			IntPtr skinFileNameAnsi = Marshal.StringToHGlobalAnsi(skinFileName);
			int result = Native.SkinedObj_AddLinkedSkin((SkinedObj*)cppObj(), (sbyte*)skinFileNameAnsi.ToPointer());
			Marshal.FreeHGlobal(skinFileNameAnsi);
			return result;
		}

		public virtual int LockCounter
		{
			// Plain get and set over _lockCounter with no checks; nothing in this class changes it
			// after construction.
			get
			{
				return _lockCounter;
			}
			set
			{
				_lockCounter = value;
			}
		}

		public virtual double Density
		{
			get
			{
				return density;
			}
			set
			{
				density = value;
			}
		}

		public virtual bool Loaded
		{
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
			}
		}

		public virtual bool PhysXEnable
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return false;
			}
			[param: MarshalAs(UnmanagedType.U1)]
			set
			{
			}
		}

		public virtual unsafe void getPos(out Loc l)
		{
			cppObj();
			l = default(Loc);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool createPhys([MarshalAs(UnmanagedType.U1)] bool bStatic, ref Loc l)
		{
			return false;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual bool changeType([MarshalAs(UnmanagedType.U1)] bool bStatic)
		{
			return true;
		}

		public virtual void setVelocity(ref Vector3d vel, ref Vector3d ang)
		{
		}

		public virtual void getVelocity(out Vector3d vel, out Vector3d ang)
		{
			vel = default(Vector3d);
			ang = default(Vector3d);
		}

		public virtual unsafe int bonesCount()
		{
			// Bone and animation queries all use the SkinedObj view of the native pointer and pass
			// indices and channels unchecked.
			return Native.SkinedObj_BonesCount((SkinedObj*)cppObj());
		}

		public virtual unsafe string boneGetName(int index)
		{
			return new string(Native.SkinedObj_BoneGetName((SkinedObj*)cppObj(), index));
		}

		public virtual unsafe int boneGetIndex(string name)
		{
			// Looks up the bone through a temporary ANSI copy of the name; the result is whatever
			// native returns, including for unknown names.
			IntPtr nameAnsi = Marshal.StringToHGlobalAnsi(name);
			int result = Native.SkinedObj_BoneGetIndex((SkinedObj*)cppObj(), (sbyte*)nameAnsi.ToPointer());
			Marshal.FreeHGlobal(nameAnsi);
			return result;
		}

		public virtual unsafe int boneGetParent(int index)
		{
			return Native.SkinedObj_BoneGetParent((SkinedObj*)cppObj(), index);
		}

		public virtual unsafe void boneEnable(int index, [MarshalAs(UnmanagedType.U1)] bool flag)
		{
			Native.SkinedObj_BoneEnable((SkinedObj*)cppObj(), index, flag);
		}

		public virtual unsafe void bonesEnableController([MarshalAs(UnmanagedType.U1)] bool flag)
		{
			Native.SkinedObj_BonesEnableController((SkinedObj*)cppObj(), flag);
		}

		public virtual unsafe void bonesUpdate([MarshalAs(UnmanagedType.U1)] bool forced)
		{
			Native.SkinedObj_BonesUpdate((SkinedObj*)cppObj(), forced);
		}

		public virtual unsafe int animLoad(string name)
		{
			// Loads the animation through an ANSI copy of the name and returns the native int
			// result unchanged.
			IntPtr nameAnsi = Marshal.StringToHGlobalAnsi(name);
			int result = Native.SkinedObj_AnimLoad((SkinedObj*)cppObj(), (sbyte*)nameAnsi.ToPointer());
			Marshal.FreeHGlobal(nameAnsi);
			return result;
		}

		public virtual unsafe int animsCount()
		{
			return Native.SkinedObj_AnimsCount((SkinedObj*)cppObj());
		}

		public virtual unsafe int animGetLength(int animIdx)
		{
			return Native.SkinedObj_AnimGetLength((SkinedObj*)cppObj(), animIdx);
		}

		public virtual unsafe string animGetName(int index)
		{
			return new string(Native.SkinedObj_AnimGetName((SkinedObj*)cppObj(), index));
		}

		public virtual unsafe int animGetIndex(int channel)
		{
			// The per-channel queries report which animation index is on the channel, whether it
			// plays, its time and its play mode, each as a native int.
			return Native.SkinedObj_AnimGetIndex((SkinedObj*)cppObj(), channel);
		}

		public virtual unsafe int animIsPlayed(int channel)
		{
			return Native.SkinedObj_AnimIsPlayed((SkinedObj*)cppObj(), channel);
		}

		public virtual unsafe int animGetTime(int channel)
		{
			return Native.SkinedObj_AnimGetTime((SkinedObj*)cppObj(), channel);
		}

		public virtual unsafe int animGetPlayMode(int channel)
		{
			return Native.SkinedObj_AnimGetPlayMode((SkinedObj*)cppObj(), channel);
		}

		public static int animChannelsCount()
		{
			// Fixed at 8 for every mesh with no native call; it is static, unlike the per-channel
			// methods.
			return 8;
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public virtual unsafe bool animChannelIsUsed(int channel)
		{
			return Native.SkinedObj_AnimChannelIsUsed((SkinedObj*)cppObj(), channel);
		}

		public virtual unsafe float animChannelGetAlpha(int channel)
		{
			return Native.SkinedObj_AnimChannelGetAlpha((SkinedObj*)cppObj(), channel);
		}

		public virtual unsafe int animChannelGetOp(int channel)
		{
			// The native BlenderChannel.Operation is returned as its underlying int;
			// animChannelSetOp casts it back without a range check.
			return (int)Native.SkinedObj_AnimChannelGetOp((SkinedObj*)cppObj(), channel);
		}

		public virtual unsafe void animChannelSetOp(int channel, int op)
		{
			Native.SkinedObj_AnimChannelSetOp((SkinedObj*)cppObj(), channel, (BlenderChannel.Operation)op);
		}

		public virtual unsafe void animChannelSetBonesMask(int channel, string boneName)
		{
			// Sets the channel's bone mask from a bone name passed as an ANSI copy;
			// animChannelResetBonesMask is the counterpart that takes no name.
			IntPtr boneNameAnsi = Marshal.StringToHGlobalAnsi(boneName);
			Native.SkinedObj_AnimChannelSetBonesMask((SkinedObj*)cppObj(), channel, (sbyte*)boneNameAnsi.ToPointer());
			Marshal.FreeHGlobal(boneNameAnsi);
		}

		public virtual unsafe void animChannelResetBonesMask(int channel)
		{
			Native.SkinedObj_AnimChannelResetBonesMask((SkinedObj*)cppObj(), channel);
		}

		public virtual unsafe void animUpdate(int dtMS)
		{
			Native.SkinedObj_AnimUpdate((SkinedObj*)cppObj(), dtMS);
		}

		protected virtual unsafe void animSet(int animIndex, int timeStart, int timeTwinning, int channel)
		{
			// The playback controls from here on are protected, so only subclasses drive
			// animation; each forwards the channel and times unchanged.
			Native.SkinedObj_AnimSet((SkinedObj*)cppObj(), animIndex, timeStart, timeTwinning, channel);
		}

		protected virtual unsafe void animPlay(int animIndex, int mode, int timeStart, int timeTwinning, int channel)
		{
			Native.SkinedObj_AnimPlay((SkinedObj*)cppObj(), animIndex, mode, timeStart, timeTwinning, channel);
		}

		protected virtual unsafe void animPause(int channel)
		{
			Native.SkinedObj_AnimPause((SkinedObj*)cppObj(), channel);
		}

		protected virtual unsafe void animStop(int channel)
		{
			Native.SkinedObj_AnimStop((SkinedObj*)cppObj(), channel);
		}

		protected virtual unsafe void animSetTime(int timeRel, int channel)
		{
			Native.SkinedObj_AnimSetTime((SkinedObj*)cppObj(), timeRel, channel);
		}

		protected virtual unsafe void animChannelClear(int channel)
		{
			Native.SkinedObj_AnimChannelClear((SkinedObj*)cppObj(), channel);
		}

		protected virtual unsafe void animChannelAlphaBlend(int channel, float targetAlpha, int timeInterval)
		{
			Native.SkinedObj_AnimChannelAlphaBlend((SkinedObj*)cppObj(), channel, targetAlpha, timeInterval);
		}

		protected virtual unsafe void animChannelSetAlpha(int channel, float alpha)
		{
			Native.SkinedObj_AnimChannelSetAlpha((SkinedObj*)cppObj(), channel, alpha);
		}

		protected virtual unsafe int animChannelGetAlphaBlendEndTime(int channel)
		{
			return Native.SkinedObj_AnimChannelGetAlphaBlendEndTime((SkinedObj*)cppObj(), channel);
		}

		protected virtual unsafe int animChannelGetTweenBlendEndTime(int channel)
		{
			return Native.SkinedObj_AnimChannelGetTweenBlendEndTime((SkinedObj*)cppObj(), channel);
		}

		[HandleProcessCorruptedStateExceptions]
		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			// On explicit disposal the cord list is released first, and the finally block makes
			// base disposal run even if that throws; the finalizer path skips the cords and only
			// runs base.Dispose(false).
			if (disposing)
			{
				try
				{
					ReleaseCords();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
