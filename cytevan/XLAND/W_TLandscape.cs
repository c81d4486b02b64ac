/*
 * Gives managed access to a native landscape: one constructor binds the global landscape, and the
 * parameterless one binds nothing. The Get and Free pairs obtain and release wrapper objects
 * through NativeModule. The static flag methods read and write two global creation switches.
 * Dispose frees nothing; only W_DestroyLandscape destroys the landscape.
 */
using System;
using System.Runtime.InteropServices;

namespace XLAND
{
    public class W_TLandscape : IW_TLandscape, IDisposable
    {
        private unsafe I_Landscape* pLandscape;

        public unsafe W_TLandscape(int dummy)
        {
            // The dummy argument only selects this overload; its value is ignored.
            pLandscape = NativeModule.GetGlobalLandscape();
        }

        public unsafe W_TLandscape()
        {
            pLandscape = null;
        }

        public unsafe void W_DestroyLandscape()
        {
            // A landscape built with the parameterless constructor has a null pointer, so this
            // call does nothing for it.
            I_Landscape* landscape = pLandscape;
            if (landscape != null)
            {
                NativeModule.DestroyLandscape(landscape);
            }
        }

        public virtual IW_HFLand GetWrapperHFLand()
        {
            // Each Get method has a matching Free method that passes the wrapper to the
            // corresponding native release call.
            return NativeModule.CreateHFLandWrapper();
        }

        public virtual void FreeWrapperHFLand(IW_HFLand wrapper)
        {
            NativeModule.ReleaseHFLandWrapper(wrapper);
        }

        public virtual IW_LandTextureObject GetWrapperLandTextureObject()
        {
            return NativeModule.CreateLandTextureObjectWrapper();
        }

        public virtual void FreeWrapperLandTextureObject(IW_LandTextureObject wrapper)
        {
            NativeModule.ReleaseLandTextureObjectWrapper(wrapper);
        }

        public virtual IW_ToolLayer GetWrapperToolLayer()
        {
            return NativeModule.CreateToolLayerWrapper();
        }

        public virtual void FreeWrapperToolLayer(IW_ToolLayer wrapper)
        {
            NativeModule.ReleaseToolLayerWrapper(wrapper);
        }

        public virtual IW_LinearObjectManager GetWrapperLinearObjectManager()
        {
            return NativeModule.CreateLinearObjectManagerWrapper();
        }

        public virtual void FreeWrapperLinearObjectManager(IW_LinearObjectManager wrapper)
        {
            NativeModule.ReleaseLinearObjectManagerWrapper(wrapper);
        }

        public virtual IW_RoadManager GetWrapperRoadManager()
        {
            return NativeModule.CreateRoadManagerWrapper();
        }

        public virtual void FreeWrapperRoadManager(IW_RoadManager wrapper)
        {
            NativeModule.ReleaseRoadManagerWrapper(wrapper);
        }

        public static void SetLandscapeGlobalCreationFlags(TECreateObject @object, int bCreate)
        {
            // Only two object kinds have flags: eTextureObject writes bG_UseTexture and
            // eToolLayerObject writes bG_UseToolLayer. Any other kind leaves both unchanged,
            // because the ternary assigns the old value back.
            if (@object == TECreateObject.eTextureObject)
            {
                NativeModule.bG_UseTexture = bCreate;
            }
            else
            {
                NativeModule.bG_UseToolLayer = (@object == TECreateObject.eToolLayerObject) ? bCreate : NativeModule.bG_UseToolLayer;
            }
        }

        public static int GetLandscapeGlobalCreationFlags(TECreateObject @object)
        {
            if (@object == TECreateObject.eTextureObject)
            {
                return NativeModule.bG_UseTexture;
            }
            // Kinds other than the texture and tool-layer objects report 0.
            return (@object == TECreateObject.eToolLayerObject) ? NativeModule.bG_UseToolLayer : 0;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
