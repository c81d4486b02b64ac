/*
 * Wraps objects and functions of a native core library in managed classes so that game code can
 * drive meshes, materials, markings, lights and 3D effects. Each instance method gets its native
 * pointer from cppObj(), casts it to the matching native type and forwards its arguments,
 * converting doubles to floats and bools to 1 or 0. Strings are copied into unmanaged ANSI memory
 * with Marshal.StringToHGlobalAnsi and freed right after the native call. Most mesh and material
 * calls first check CoreLib.isRenderReady() and, when it is false, do nothing or return a neutral
 * value. Effects are configured through static init setters that keep no managed state, and
 * WMeshTools keeps one static pair of collision coordinates shared by every caller.
 */
using System;
using System.Runtime.InteropServices;
using cytevan.GP;
using System.Runtime.ExceptionServices;
using System.Security.Permissions;

namespace cytevan.core
{
    /// <summary>
    /// Static entry points for the shared native mesh-material cache; each cache call passes the
    /// single global handle CoreLib.meshMatCache instead of a per-instance pointer.
    /// </summary>
    public class WMeshMat : WFObj
    {
        public static bool saveTexture(int tex_id, string texName, string fileName)
        {
            return false;
        }
        public static void cacheSetSize(uint a_cacheSizeMinMB, uint a_cacheSizeMaxMB)
        {
        }
        public static void cacheGetSize(int flags, ref uint a_cacheLoadedSize, out uint a_uncachedLoadedSize, out uint a_SizeMin, out uint a_SizeMax, string wilcard)
        {
            a_SizeMin = a_SizeMax = 0;
            a_cacheLoadedSize = 0;
            a_uncachedLoadedSize = 0;
        }
        /// <summary>
        /// Returns the native cache's stability flag as a bool; cacheIsLoaded and cacheProcess
        /// below use the same global handle.
        /// </summary>
        public static bool cacheIsStable()
        {
            unsafe
            {
                return CoreLib.MeshMatCache_isStable(CoreLib.meshMatCache);
            }
        }
        public static bool cacheIsLoaded()
        {
            unsafe
            {
                return CoreLib.MeshMatCache_isLoaded(CoreLib.meshMatCache);
            }
        }
        public static void cacheProcess()
        {
            unsafe
            {
                CoreLib.MeshMatCache_process(CoreLib.meshMatCache, false);
            }
        }
    }

    /// <summary>
    /// Owns one native Markings object: it is allocated and constructed here, and destroyed only by
    /// CleanUp, with no finalizer to release it.
    /// </summary>
    public class WMarkings
    {
        /// <summary>
        /// Native markings object, or null if allocation failed or after CleanUp has run.
        /// </summary>
        private unsafe Markings* m_pMarks;

        public unsafe WMarkings()
        {
            // The 24 bytes allocated here must match the size that CleanUp passes to
            // CoreLib.delete.
            var mem = (Markings*)CoreLib.@new(24);
            // If the native constructor throws, the raw block is freed and the exception rethrown,
            // so a failed construction leaks no memory.
            try
            {
                m_pMarks = mem != null ? CoreLib.Markings_construct(mem) : null;
            }
            catch
            {
                CoreLib.delete(mem, 24);
                throw;
            }
        }

        /// <summary>
        /// Adds one mark and returns the native result, or 0 when rendering is not ready; clr3 is a
        /// ref only to avoid copying the struct, and mat must not be null because its native
        /// pointer is read.
        /// </summary>
        public unsafe int AddMark(float xc, float yc, float dx, float dy, float u, float v, float du, float dv, float angleRad, ref Tuple3f clr3, WMeshMat mat)
        {
            if (!CoreLib.isRenderReady())
                return 0;
            // The RGB values are packed into one 32-bit device color with alpha fixed at 1.0.
            uint clr = CoreLib.packColor(CoreLib.renderDevice, clr3.x, clr3.y, clr3.z, 1.0f);
            // The vertical center is flipped before the call, so yc = 0.25 reaches the native side
            // as 0.75; the other coordinates pass through unchanged.
            return CoreLib.Markings_addMark(m_pMarks, xc, (float)(1.0 - yc), dx, dy, u, v, du, dv, angleRad, clr, (corelib.MeshMaterial_t*)mat.cppObj());
        }
        public unsafe void RemoveMark(int index)
        { CoreLib.Markings_removeMark(m_pMarks, index); }
        public unsafe Markings* GetMarks()
        {return m_pMarks;}
        /// <summary>
        /// Destructs and frees the native object with the same size used at allocation, then clears
        /// the pointer so that a second call does nothing.
        /// </summary>
        public unsafe void CleanUp()
        {
            Markings* ptr = m_pMarks;
            if (ptr != null)
            {
                CoreLib.Markings_destruct(ptr);
                CoreLib.delete(ptr, 24);
            }
            m_pMarks = null;
        }
    }
}

namespace cytevan.core
{
// Summary:
//     Wrapper for TEffect3D class.
    public class WEff3D : WGObj
    {
        protected WEff3D(IntPtr _cppObj) : base(_cppObj)
        { }
        protected WEff3D() 
        { }        
        /// <summary>
        /// Static call into the native effect system, with no effect instance involved.
        /// </summary>
        public static void waitAllMoves()
        {
            unsafe
            {
                CoreLib.Effect3D_waitAllMoves();
            }
        }
        /// <summary>
        /// Creates an effect from a native FObj and returns its managed wrapper cast to WEff3D, or
        /// null when the native side returns null.
        /// </summary>
        public static WEff3D New(WFObj fobj)
        {
            unsafe
            {
                var cppObj = CoreLib.Effect3D_New((corelib.FObj*)fobj.cppObj());
                if (cppObj == null)
                    return null;
                // The wrapper is looked up while the reference returned by Effect3D_New is still
                // held; that reference is only released on the next line.
                var obj = WGObj.getWrapper((corelib.GObj*)cppObj);
                // Drops the reference that Effect3D_New returned, so the native object's lifetime
                // now depends on the references that remain, such as the wrapper's.
                CoreLib.GObj_unref((corelib.GObj*)cppObj);
                return (WEff3D)obj;
            }
        }
        /// <summary>
        /// Same as the FObj overload, but the effect is created by name; a null name is passed on
        /// as a null pointer instead of being marshalled.
        /// </summary>
        public static WEff3D New(string name)
        {
            unsafe
            {
                void* cppObj;
                if (name != null)
                {
                    // The name is copied to unmanaged ANSI memory for the call and freed right
                    // after it, so the native side must not keep this pointer.
                    var s = Marshal.StringToHGlobalAnsi(name);
                    cppObj = CoreLib.Effect3D_New((sbyte*)s.ToPointer());
                    Marshal.FreeHGlobal(s);
                }
                else
                    cppObj = CoreLib.Effect3D_New((sbyte*)null);
                if (cppObj == null)
                    return null;
                var obj = WGObj.getWrapper((corelib.GObj*)cppObj);
                CoreLib.GObj_unref((corelib.GObj*)cppObj);
                return (WEff3D)obj;
            }
        }
        public static void initSetBoundBox(float xmin, float ymin, float zmin, float xmax, float ymax, float zmax)
        {
            unsafe
            {
                CoreLib.Effect3D_initSetBoundBox(xmin, ymin, zmin, xmax, ymax, zmax);
            }
        }
        /// <summary>
        /// Splits the locator into a position and an orientation and hands both to the native init
        /// state; the orientation is passed as yaw, pitch and roll in that order.
        /// </summary>
        public static void initSetLocator(ref Loc l)
        {
            Orient o;
            Point3d p;
            l.get(out p);
            l.get(out o);
            unsafe
            {
                CoreLib.Effect3D_initSetPos(p.x, p.y, p.z);
                CoreLib.Effect3D_initSetOrient(o.yaw(), o.pitch(), o.roll());
            }
        }
        /// <summary>
        /// Same split as initSetLocator, but fed to the second set of native position and
        /// orientation setters.
        /// </summary>
        public static void initSetLocator2(ref Loc l)
        {
            Orient o;
            Point3d p;
            l.get(out p);
            l.get(out o);
            unsafe
            {
                CoreLib.Effect3D_initSetPos2(p.x, p.y, p.z);
                CoreLib.Effect3D_initSetOrient2(o.yaw(), o.pitch(), o.roll());
            }
        }
        public static void initSetSpeed(ref Vector3d v)
        {
            unsafe
            {
                CoreLib.Effect3D_initSetSpeed(v.x, v.y, v.z);
            }
        }
        public static void initSetSize(float size)
        {
            unsafe
            {
                CoreLib.Effect3D_initSetSize(size);
            }
        }
        public static void initSetProcessTime(float time)
        {
            unsafe
            {
                CoreLib.Effect3D_initSetProcessTime(time);
            }
        }
        public static void initSetSubType(int type)
        {
            unsafe
            {
                CoreLib.Effect3D_initSetSubType(type);
            }
        }
        /// <summary>
        /// The bool is turned into 1 or 0 for the native side.
        /// </summary>
        public static void initSetTypeTimer(bool bNative)
        {
            unsafe
            {
                CoreLib.Effect3D_initSetTypeTimer(bNative ? 1 : 0);
            }
        }
        /// <summary>
        /// The marshalled string is freed right after the call, so the native setter has to copy it
        /// if it needs it later; initSetParamFileName works the same way.
        /// </summary>
        public static void initSetMaterialName(string name)
        {
            unsafe
            {
                var s = Marshal.StringToHGlobalAnsi(name);
                CoreLib.Effect3D_initSetMaterialName((sbyte*)s.ToPointer());
                Marshal.FreeHGlobal(s);
            }
        }
        public static void initSetParamFileName(string name)
        {
            unsafe
            {
                var s = Marshal.StringToHGlobalAnsi(name);
                CoreLib.Effect3D_initSetParamFileName((sbyte*)s.ToPointer());
                Marshal.FreeHGlobal(s);
            }
        }
        public static void initSetOwner(WGObj owner)
        {
            unsafe
            {
                // A null owner is skipped, which leaves the owner already set on the native side
                // unchanged.
                if (owner != null)
                    CoreLib.Effect3D_initSetOwner(owner.cppObj());
            }
        }
        /// <summary>
        /// True when the native spline-mode value is nonzero.
        /// </summary>
        public static bool IsSpline() { return (CoreLib.splineMode != 0); }        
    }
}

namespace cytevan.core
{
    /// <summary>
    /// Keeps one static pair of collision coordinates, each an index with a parameter t, shared by
    /// all callers; each setCollisCord call overwrites both pairs.
    /// </summary>
    public class WMeshTools
    {
        /// <summary>
        /// Parameters of the first (_cord_t) and second (_cord_t2) coordinate, returned through
        /// collisionCord's out parameter.
        /// </summary>
        private static float _cord_t = 0, _cord_t2 = 0;
        private static int _cord_idx = 0, _cord_idx2 = 0;

        public static void setDrawMesh(bool bDraw)
        {
        }
        /// <summary>
        /// Stores both coordinates at once; for example setCollisCord(3, 0.5f, 7, 0.2f) makes
        /// collisionCord(0) return 3 with t = 0.5 and collisionCord(1) return 7 with t = 0.2.
        /// </summary>
        public static void setCollisCord(int idx1, float t1, int idx2, float t2)
        {
            _cord_t = t1;
            _cord_t2 = t2;
            _cord_idx = idx1;
            _cord_idx2 = idx2;
        }
        /// <summary>
        /// Any i other than 0 selects the second coordinate, so i = 1 and i = 5 both return
        /// _cord_idx2 and _cord_t2.
        /// </summary>
        public static int collisionCord(int i, out float t)
        {
            if (i == 0)
                t = _cord_t;
            else
            {
                t = _cord_t2;
                return _cord_idx2;
            }
            return _cord_idx;
        }
        public static void setSceneOffset(double x, double y, double z)
        {
        }
    }
}

namespace cytevan.core
{
// Summary:
//     Wrapper for LightSource_Point class.
    public abstract class WLightPoint : WGObj
    {
        protected WLightPoint(IntPtr _cppObj) : base(_cppObj)
        { }
        /// <summary>
        /// Builds a new native point light and binds it to this wrapper; any failure disposes the
        /// partly built wrapper and rethrows.
        /// </summary>
        protected unsafe WLightPoint()
        {
            try
            {
                // The light is created in 112 bytes from the aligned allocator, and this size must
                // match the one passed to alignedDelete.
                var pLight = (corelib.LightSource_Point*)CoreLib.alignedNew(112);
                corelib.LightSource_Point* light;
                try
                {
                    light = pLight != null ? CoreLib.LightSource_Point_construct(pLight) : null;
                }
                catch
                {
                    // If the native constructor throws, the aligned block is freed here before the
                    // exception reaches the outer handler.
                    CoreLib.alignedDelete(pLight, 112);
                    throw;
                }
                // Registers this managed object as the wrapper of the new native light before the
                // creation reference is dropped.
                setWrapper((corelib.GObj*)light, this);
                // Releases the reference the constructor produced once the wrapper is bound.
                CoreLib.GObj_unref((corelib.GObj*)light);
            }
            catch
            {
                // The outer handler releases whatever base state the wrapper already holds, then
                // rethrows, so no half-built light wrapper survives.
                base.Dispose(true);
                throw;
            }
        }
        /// <summary>
        /// pos is passed by ref only to avoid copying; its three components go to the native light
        /// unchanged.
        /// </summary>
        public virtual unsafe void setPos(ref Point3d pos)
        {
            CoreLib.LightSource_Point_setPos((corelib.LightSource_Point*)cppObj(), pos.x, pos.y, pos.z);
        }
        public unsafe void setColor(ref Tuple3f color)
        {
            CoreLib.LightSource_Point_setColor((corelib.LightSource_Point*)cppObj(), color.x, color.y, color.z);
        }
        public virtual unsafe void setEmit(float i, float r)
        {
            CoreLib.LightSource_Point_setEmit((corelib.LightSource_Point*)cppObj(), i, r);
        }
    }
}
namespace cytevan.core
{
    /// <summary>
    /// Wraps a native LightedMesh and MeshObj; on top of the base wrapper it owns a native list of
    /// cords that the effect methods edit and that Dispose releases.
    /// </summary>
    public abstract class WMesh : WGObj, IMesh
    {
        /// <summary>
        /// Native cord list owned by this mesh, or null when there is none; RemoveEffect frees it
        /// once it becomes empty.
        /// </summary>
        public unsafe CordList* m_cords;
        /// <summary>
        /// Backing fields for the LockCounter and Density properties; they are only stored and are
        /// not sent to the native mesh.
        /// </summary>
        private int _lock;
        private double _density;

        protected unsafe WMesh(IntPtr _cppObj) : base(_cppObj)
        {
            m_cords = null;
        }
        protected unsafe WMesh()
        {
            m_cords = null;
            LockCounter = 0;
        }
        public abstract void setAging(float aging);
        public abstract void makeAllMaterialsDarker(float mulAmbient, float mulDiffuse);
        /// <summary>
        /// Detaches the native mesh, then destructs and frees the cord list with the 16-byte size
        /// used for it; called only from Dispose.
        /// </summary>
        private unsafe void DetachAndReleaseCords()
        {
            CoreLib.LightedMesh_detach((corelib.LightedMesh*)cppObj(), null);
            if (m_cords != null)
            {
                CoreLib.CordList_destruct(m_cords);
                CoreLib.delete(m_cords, 16);
            }
        }
        public virtual unsafe void setPhysPos(ref Loc l, bool bKinematic)
        {
            cppObj();
        }
        public static unsafe void setPhysPos(corelib.LightedMesh* pMesh, ref Loc l, bool bKinematic)
        {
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
            return CoreLib.LightedMesh_getLastRenderLod((corelib.LightedMesh*)cppObj());
        }

        public virtual unsafe string hookName(int i)
        {
            var ptr = CoreLib.MeshObj_hookName((corelib.MeshObj*)cppObj(), i);
            return (new string(ptr));
        }

        /// <summary>
        /// Replaces a material by name with a material by name, only when rendering is ready;
        /// nothing happens otherwise.
        /// </summary>
        public virtual unsafe void materialReplace(string name, string newName)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi, newNameAnsi;
                // Holds a Lock on this mesh while the native material table is changed; both
                // strings are allocated and freed inside that scope.
                using (new Lock(this))
                {
                    nameAnsi = Marshal.StringToHGlobalAnsi(name);
                    newNameAnsi = Marshal.StringToHGlobalAnsi(newName);
                    CoreLib.MeshObj_materialReplace((corelib.MeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (sbyte*)newNameAnsi.ToPointer());
                    Marshal.FreeHGlobal(nameAnsi);
                    Marshal.FreeHGlobal(newNameAnsi);
                }
            }
        }
        /// <summary>
        /// Same as the name overload, but the replacement is a material object, so newMat must not
        /// be null.
        /// </summary>
        public virtual unsafe void materialReplace(string name, WMeshMat newMat)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi;
                using (new Lock(this))
                {
                    nameAnsi = Marshal.StringToHGlobalAnsi(name);
                    CoreLib.MeshObj_materialReplace((corelib.MeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (corelib.MeshMaterial_t*)newMat.cppObj());
                    Marshal.FreeHGlobal(nameAnsi);
                }
            }
        }
        /// <summary>
        /// Selects the material to replace by its index instead of by name.
        /// </summary>
        public virtual unsafe void materialReplace(int indx, string newName)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr newNameAnsi;
                using (new Lock(this))
                {
                    newNameAnsi = Marshal.StringToHGlobalAnsi(newName);
                    CoreLib.MeshObj_materialReplace((corelib.MeshObj*)cppObj(), indx, (sbyte*)newNameAnsi.ToPointer());
                    Marshal.FreeHGlobal(newNameAnsi);
                }
            }
        }
        /// <summary>
        /// Index-based replacement with a material object; no strings are marshalled, so only the
        /// lock and the native call remain.
        /// </summary>
        public virtual unsafe void materialReplace(int indx, WMeshMat newMat)
        {
            if (CoreLib.isRenderReady())
            {
                using (new Lock(this))
                {
                    CoreLib.MeshObj_materialReplace((corelib.MeshObj*)cppObj(), indx, (corelib.MeshMaterial_t*)newMat.cppObj());
                }
            }
        }
        public virtual unsafe void materialReplaceToNull(string name)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi;
                nameAnsi = Marshal.StringToHGlobalAnsi(name);
                CoreLib.MeshObj_materialReplace((corelib.MeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (corelib.MeshMaterial_t*)null);
                Marshal.FreeHGlobal(nameAnsi);
            }
        }

        /// <summary>
        /// Removes one cord and, when the list becomes empty, destroys and frees it so that
        /// AddCordForce then returns 0.
        /// </summary>
        public virtual unsafe void RemoveEffect(int cord_idx)
        {
            if (m_cords != null)
            {
                CoreLib.CordList_remove(m_cords, (uint)cord_idx);
                // The count is checked after the removal, so removing the last cord frees the list
                // in the same call.
                if (CoreLib.CordList_count(m_cords) == 0)
                {
                    var ptr = m_cords;
                    if (ptr != null)
                    {
                        CoreLib.CordList_destruct(ptr);
                        CoreLib.delete(ptr, 16);
                        m_cords = null;
                    }
                }
            }
        }
        /// <summary>
        /// Applies a force to one point of a cord and returns the native result, or 0 when the mesh
        /// has no cord list.
        /// </summary>
        public virtual unsafe int AddCordForce(int cord_idx, float cord_t, ref Vector3d vForce)
        {
            if (m_cords == null)
                return 0;
            // The element at cord_idx is dereferenced directly, so the caller must pass the index
            // of an existing cord; a negative value turns into a large unsigned index.
            return CoreLib.Cord_addForce(*CoreLib.CordList_at(m_cords, (uint)cord_idx), cord_t, (float)vForce.x, (float)vForce.y, (float)vForce.z);
        }
        public virtual void SetMarkings(WMarkings marks)
        { }
        public virtual unsafe void SetDiffuseTexture(string name)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi;
                nameAnsi = Marshal.StringToHGlobalAnsi(name);
                CoreLib.LightedMesh_setDiffuseTexture((corelib.LightedMesh*)cppObj(), (sbyte*)nameAnsi.ToPointer());
                Marshal.FreeHGlobal(nameAnsi);
            }
        }
        /// <summary>
        /// Reads 1 and ignores writes while rendering is not ready; otherwise the value is narrowed
        /// to float on the way in.
        /// </summary>
        public virtual unsafe double Scale
        {
            get
            {
                if (CoreLib.isRenderReady())
                    return CoreLib.LightedMesh_getScale((corelib.LightedMesh*)cppObj());
                else
                    return 1;
            }
            set
            {
                if (CoreLib.isRenderReady())
                    CoreLib.LightedMesh_setScale((corelib.LightedMesh*)cppObj(), (float)value);
            }
        }

        /// <summary>
        /// Per-axis version of the Scale setter; each component is narrowed to float, and nothing
        /// happens before rendering is ready.
        /// </summary>
        public unsafe void setScaleXYZ(double x, double y, double z)
        {
            if (CoreLib.isRenderReady())
                CoreLib.LightedMesh_setScale((corelib.LightedMesh*)cppObj(), (float)x, (float)y, (float)z);
        }

        public int frames()
        {
            return 1;
        }

        public void setFrame(int fr1, int fr2, float t)
        {
        }

        public void setFrame(int fr)
        {
        }

        public void setFrameFromRange(int fr1, int fr2, float t)
        { }
        /// <summary>
        /// Asks the native mesh for the height-map height at (x, y); unlike most members here it
        /// does not check whether rendering is ready.
        /// </summary>
        public unsafe float HeightMapMeshGetHeight(double x, double y)
        {
            return CoreLib.MeshObj_heightMapGetHeight((corelib.MeshObj*)cppObj(), x, y);
        }
        public virtual int LockCounter { get { return _lock; } set { _lock = value; } }
        public virtual double Density { get { return _density; } set { _density = value; } }
        public virtual bool Loaded { set { } }
        public virtual bool PhysXEnable {get { return false; } set {}}
        public static unsafe void getPhysPos(corelib.LightedMesh* pMesh, out Loc l)
        {
            l = new Loc();
        }
        public virtual unsafe void getPos(out Loc l)
        {
            cppObj();
            l = new Loc();
        }
        public virtual bool createPhys(bool bStatic, ref Loc l)
        {
            return false;
        }
        /// <summary>
        /// Sets every bit of the native collision mask and then reports false.
        /// </summary>
        public virtual unsafe bool changeType(bool bStatic)
        {
            CoreLib.LightedMesh_setCollisionMask((corelib.LightedMesh*)cppObj(), 0xffffffff);
            return false;
        }

        public virtual void setVelocity(ref Vector3d vel, ref Vector3d ang)
        {
        }
        public virtual void getVelocity(out Vector3d vel, out Vector3d ang)
        {
            vel = default(Vector3d);
            ang = default(Vector3d);
        }

        public abstract double getMass();
        public abstract void getDimensions(out Vector3d box);

        /// <summary>
        /// The attribute lets this method see corrupted-state exceptions such as native access
        /// violations, so the finally block can still run the base cleanup.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            // Native cords are touched only on an explicit Dispose; the finalizer path (disposing
            // false) goes straight to the base class.
            if (disposing)
            {
                try
                {
                    // Runs in a try so that base.Dispose(true) in the finally block still runs
                    // even if detaching or freeing the cords throws.
                    DetachAndReleaseCords();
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
namespace cytevan.core
{
    /// <summary>
    /// Same role as WMesh but for a native HierMeshObj with chunks, hooks, markings and darkening,
    /// and it adds material lookup by name or index.
    /// </summary>
    public abstract class WHMesh : WGObj, IMesh
    {
        /// <summary>
        /// Native cord list of this mesh, or null; here RemoveEffect never frees it, so it lives
        /// until Dispose.
        /// </summary>
        public unsafe CordList* m_cords;
        private int _lock;
        private double _density;

        protected unsafe WHMesh(IntPtr _cppObj) : base(_cppObj)
        {
            m_cords = null;
        }
        protected unsafe WHMesh()
        {
            m_cords = null;
            LockCounter = 0;
        }
        public abstract bool getCollisionBox(double[] box);
        public abstract double getMass();
        public abstract void getDimensions(out Vector3d box);
        public abstract void setCurChunk(int indx);
        public abstract int getCurChunk();

        public abstract void setAging(float aging);
        public abstract void makeAllMaterialsDarker(float mulAmbient, float mulDiffuse);
        private unsafe void DetachAndReleaseCords()
        {
            CoreLib.LightedMesh_detach((corelib.LightedMesh*)cppObj(), null);
            if (m_cords != null)
            {
                CoreLib.CordList_destruct(m_cords);
                CoreLib.delete(m_cords, 16);
            }
        }
        public virtual unsafe void setPhysPos(ref Loc l, bool bKinematic)
        {
            cppObj();
        }
        public virtual unsafe double Scale
        {
            get
            {
                if (CoreLib.isRenderReady())
                    return CoreLib.LightedMesh_getScale((corelib.LightedMesh*)cppObj());
                else
                    return 1;
            }
            set
            {
                if (CoreLib.isRenderReady())
                    CoreLib.LightedMesh_setScale((corelib.LightedMesh*)cppObj(), (float)value);
            }
        } 
        public virtual unsafe int getLastRenderLod()
        {
            return CoreLib.LightedMesh_getLastRenderLod((corelib.LightedMesh*)cppObj());
        }
        /// <summary>
        /// Looks up a hook by name through the native object and returns the native result
        /// unchanged; it does not check render readiness.
        /// </summary>
        public virtual unsafe int hookFind(string name)
        {
            IntPtr nameAnsi;
            nameAnsi = Marshal.StringToHGlobalAnsi(name);
            int result = CoreLib.HierMeshObj_hookFind((corelib.HierMeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer());
            Marshal.FreeHGlobal(nameAnsi);
            return (result);
        }
        public virtual unsafe string hookName(int i)
        {
            var ptr = CoreLib.HierMeshObj_hookName((corelib.HierMeshObj*)cppObj(), i);
            return (new string(ptr));
        }
        /// <summary>
        /// Returns the native index of a material, or -1 without calling native code when rendering
        /// is not ready.
        /// </summary>
        public virtual unsafe int materialFind(string name)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi;
                nameAnsi = Marshal.StringToHGlobalAnsi(name);
                int result = CoreLib.HierMeshObj_materialFind((corelib.HierMeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer());
                Marshal.FreeHGlobal(nameAnsi);
                return result;
            }
            else
                return -1;
        }
        /// <summary>
        /// Returns the wrapper registered for the native material at indx, or null when rendering
        /// is not ready or the native side has no material there.
        /// </summary>
        public virtual unsafe WMeshMat material(int indx)
        {
            if (CoreLib.isRenderReady())
            {
                var matPtr = CoreLib.HierMeshObj_material((corelib.HierMeshObj*)cppObj(), indx);
                // A null native pointer is checked before the wrapper lookup, so getWrapper is
                // never called with null.
                if (matPtr != null)
                    return (WMeshMat)WGObj.getWrapper((corelib.GObj*)matPtr);
                else
                    return null;
            }
            else
                return null;
        }

        public virtual unsafe void materialReplace(string name, string newName)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi, newNameAnsi;
                using (new Lock(this))
                {
                    nameAnsi = Marshal.StringToHGlobalAnsi(name);
                    newNameAnsi = Marshal.StringToHGlobalAnsi(newName);
                    CoreLib.HierMeshObj_materialReplace((corelib.HierMeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (sbyte*)newNameAnsi.ToPointer());
                    Marshal.FreeHGlobal(nameAnsi);
                    Marshal.FreeHGlobal(newNameAnsi);
                }
            }
        }
        public virtual unsafe void materialReplace(string name, WMeshMat newMat)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi;
                using (new Lock(this))
                {
                    nameAnsi = Marshal.StringToHGlobalAnsi(name);
                    CoreLib.HierMeshObj_materialReplace((corelib.HierMeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (corelib.MeshMaterial_t*)newMat.cppObj());
                    Marshal.FreeHGlobal(nameAnsi);
                }
            }
        }
        public virtual unsafe void materialReplace(int indx, string newName)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr newNameAnsi;
                using (new Lock(this))
                {
                    newNameAnsi = Marshal.StringToHGlobalAnsi(newName);
                    CoreLib.HierMeshObj_materialReplace((corelib.HierMeshObj*)cppObj(), indx, (sbyte*)newNameAnsi.ToPointer());
                    Marshal.FreeHGlobal(newNameAnsi);
                }
            }
        }
        public virtual unsafe void materialReplace(int indx, WMeshMat newMat)
        {
            if (CoreLib.isRenderReady())
            {
                using (new Lock(this))
                {
                    CoreLib.HierMeshObj_materialReplace((corelib.HierMeshObj*)cppObj(), indx, (corelib.MeshMaterial_t*)newMat.cppObj());
                }
            }
        }
        public virtual unsafe void materialReplaceToNull(string name)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi;
                nameAnsi = Marshal.StringToHGlobalAnsi(name);
                CoreLib.HierMeshObj_materialReplace((corelib.HierMeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer(), (corelib.MeshMaterial_t*)null);
                Marshal.FreeHGlobal(nameAnsi);
            }
        }

        /// <summary>
        /// Removes one cord by index; unlike WMesh.RemoveEffect the list is kept even when it
        /// becomes empty.
        /// </summary>
        public virtual unsafe void RemoveEffect(int cord_idx)
        {
            if (m_cords != null)
            {
                CoreLib.CordList_remove(m_cords, (uint)cord_idx);
            }
        }
        public virtual unsafe int AddCordForce(int cord_idx, float cord_t, ref Vector3d vForce)
        {
            if (m_cords == null)
                return 0;
            return CoreLib.Cord_addForce(*CoreLib.CordList_at(m_cords, (uint)cord_idx), cord_t, (float)vForce.x, (float)vForce.y, (float)vForce.z);
        }
        /// <summary>
        /// Hands the native Markings pointer of marks to the mesh, or null when marks is null,
        /// which clears the markings.
        /// </summary>
        public virtual void SetMarkings(WMarkings marks)
        {
            unsafe
            {
                if (marks == null)
                {
                    CoreLib.HierMeshObj_setMarkings((corelib.HierMeshObj*)cppObj(), (Markings*)null);
                }
                else
                {
                    CoreLib.HierMeshObj_setMarkings((corelib.HierMeshObj*)cppObj(), marks.GetMarks());
                }
            }
        }
        public virtual unsafe void SetDiffuseTexture(string name)
        {
            if (CoreLib.isRenderReady())
            {
                IntPtr nameAnsi;
                nameAnsi = Marshal.StringToHGlobalAnsi(name);
                CoreLib.LightedMesh_setDiffuseTexture((corelib.LightedMesh*)cppObj(), (sbyte*)nameAnsi.ToPointer());
                Marshal.FreeHGlobal(nameAnsi);
            }
        }
        /// <summary>
        /// True when the native comparison of the two meshes returns nonzero; m2 must not be null
        /// because its native pointer is read.
        /// </summary>
        public unsafe bool IsSimilar(WHMesh m2)
        {
            return CoreLib.HierMeshObj_isSimilar((corelib.HierMeshObj*)cppObj(), (corelib.HierMeshObj*)m2.cppObj()) != 0;
        }
        public unsafe void SetCurChunk(int indx)
        {
            CoreLib.HierMeshObj_setCurChunk((corelib.HierMeshObj*)cppObj(), indx);
        }
        public unsafe int chunkFindCheck(string name)
        {
            int result;
            IntPtr nameAnsi;
            nameAnsi = Marshal.StringToHGlobalAnsi(name);
            result = CoreLib.HierMeshObj_chunkFindCheck((corelib.HierMeshObj*)cppObj(), (sbyte*)nameAnsi.ToPointer());
            Marshal.FreeHGlobal(nameAnsi);
            return result;
        }
        /// <summary>
        /// Returns the current chunk's name, or null when the native side returns no name.
        /// </summary>
        public unsafe string chunkName()
        {
            var ptr = CoreLib.HierMeshObj_chunkName((corelib.HierMeshObj*)cppObj());
            if (ptr == null)
                return null;
            else
                return (new string(ptr));
        }
        public unsafe double getChunkVisibilityR()
        {
            return CoreLib.HierMeshObj_getChunkVisibilityR((corelib.HierMeshObj*)cppObj());
        }
        public unsafe bool isChunkVisibe()
        {
            return CoreLib.HierMeshObj_isChunkVisible((corelib.HierMeshObj*)cppObj()) != 0;
        }

        /// <summary>
        /// Shows or hides the chunk with ChunkID; the overload below takes no id and calls the
        /// native function without one.
        /// </summary>
        public unsafe void chunkVisibe(int ChunkID, bool on)
        {
            CoreLib.HierMeshObj_chunkVisible((corelib.HierMeshObj*)cppObj(), ChunkID, on ? 1 : 0);
        }
        public unsafe void chunkVisibe(bool on)
        {
            CoreLib.HierMeshObj_chunkVisible((corelib.HierMeshObj*)cppObj(), on ? 1 : 0);
        }
        public unsafe float GetDarkening()
        {
            return CoreLib.HierMeshObj_getDarkening((corelib.HierMeshObj*)cppObj());
        }
        public unsafe void SetDarkening(float d)
        {
            CoreLib.HierMeshObj_setDarkening((corelib.HierMeshObj*)cppObj(), d);
	    }

        /// <summary>
        /// The chunk index is shifted by one before the call, so chunk 0 here reaches the native
        /// side as 1.
        /// </summary>
        public unsafe void chunkSetVisScale(int chunk, float x, float y, float z)
        {
	        CoreLib.HierMeshObj_chunkSetVisScale((corelib.HierMeshObj*)cppObj(),chunk + 1,x,y,z);
	    }
        /// <summary>
        /// Takes the chunk from the high 16 bits of a hook value and subtracts one; for example
        /// 0x00030005 gives 3 - 1 = 2, the zero-based index that chunkSetVisScale and
        /// ApplyGrabbedDecalsToChunk expect.
        /// </summary>
        public int chunkByHookNamed(int hookNamedIndx)
        {
            return ((hookNamedIndx >> 16) - 1);
        }

        /// <summary>
        /// Same one-based shift as chunkSetVisScale; returns the native result unchanged.
        /// </summary>
        public unsafe int ApplyGrabbedDecalsToChunk(int chunkIdx)
        {
	        return CoreLib.HierMeshObj_applyGrabbedDecalsToChunk((corelib.HierMeshObj*)cppObj(),chunkIdx + 1);
        }
        public virtual int LockCounter { get { return _lock; } set { _lock = value; } }
        public virtual double Density { get { return _density; } set { _density = value; } }
        public virtual bool Loaded { set { } }
        public virtual bool PhysXEnable {get { return false; } set {}}
        public virtual unsafe void getPos(out Loc l)
        {
            cppObj();
            l = new Loc();
        }
        public virtual bool createPhys(bool bStatic, ref Loc l)
        {
            return false;
        }
        /// <summary>
        /// Returns true without calling native code, while WMesh.changeType sets the collision mask
        /// and returns false.
        /// </summary>
        public virtual bool changeType(bool bStatic)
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

        /// <summary>
        /// Same disposal order as WMesh: on an explicit Dispose the mesh is detached and its cords
        /// released in a try, with the base class cleaned up in finally; the finalizer path calls
        /// only the base class.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DetachAndReleaseCords();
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
