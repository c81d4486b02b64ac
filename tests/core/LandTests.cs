/*
 * Exercises the landscape, pathfinding-map, weather, texture, DDS and XLAND wrappers by pushing
 * values in, reading them back and checking state after Dispose. Small nested subclasses derive
 * from the wrappers only to reach their inherited members. The private m_img pointer of a W_DDS is
 * read through emitted IL, so the test can fill the native image fields with NativeHeap before
 * asking for mip sizes.
 */
using System;
using System.Reflection;
using System.Reflection.Emit;
using cytevan.core;
using cytevan.core.pathfind;
using cytevan.GP;
using XLAND;
using Xunit;

namespace Tests.core
{
    public class LandTests
    {
        /// <summary>
        /// Land, Map and Land2 add no state; they only forward to members inherited from the
        /// wrappers.
        /// </summary>
        private class Land : WLandscape { public static bool Load(string ini) => cLoadMap(ini); }
        private class Map : WPathFind
        {
            public static void Set(int x, int y, byte v) => SetMapTValue(x, y, v);
            public static byte Get(int x, int y) => GetMapTValue(x, y);
        }
        private class Land2 : WLand2D { public bool Destroyed => destroyed(); }

        [Fact]
        public void LandscapeWrappersHandValuesThroughTheEngine()
        {
            Assert.True(Land.Load("map.ini"));
            Map.Set(3, 4, 7);
            // Reading (4,3) gives 0, so x and y are not interchangeable.
            Assert.Equal(7, Map.Get(3, 4));
            Assert.Equal(0, Map.Get(4, 3));
            var land2d = new Land2();
            Assert.False(land2d.Destroyed);
            land2d.Dispose();
            Assert.True(land2d.Destroyed);
            var weather = new WWeather();
            var p = new Point3d(0, 0, 500);
            // Before Dispose the lookup succeeds with zero wind; after Dispose it reports false.
            Assert.True(weather.windGetWindInPointLOD1(ref p, out Vector3d wind));
            Assert.Equal(0.0, wind.length());
            weather.Dispose();
            Assert.False(weather.windGetWindInPointLODMAX(ref p, out wind));
        }

        [Fact]
        public unsafe void ImagesHandValuesThroughTheEngine()
        {
            Assert.False(WBmpUtils.BMPtoDDS("a.bmp", "a.dds"));
            var tex = new Texture();
            byte[] data = new byte[24], copy = new byte[24];
            // Bytes 1..24 fill a 4×2 image at 3 bytes per pixel, so any misplaced byte would show
            // up in the copy.
            for (int i = 0; i < data.Length; i++) data[i] = (byte)(i + 1);
            fixed (byte* d = data) tex.CreateFromMemory(d, 4, 2, 3, false);
            Assert.Equal(4, tex.Width());
            Assert.Equal(2, tex.Height());
            Assert.Equal(24, tex.TextureSize());
            fixed (byte* d = copy) tex.CopyData(d);
            Assert.Equal(data, copy);
            tex.Dispose();
            // After Dispose the width reads back as 0.
            Assert.Equal(0, tex.Width());

            var dds = new W_DDS(0);
            // m_img read through IL: Mono's reflection boxes pointer fields as null.
            var read = new DynamicMethod("img", typeof(IntPtr), new[] { typeof(W_DDS) }, typeof(W_DDS), true);
            var il = read.GetILGenerator();
            il.Emit(OpCodes.Ldarg_0);
            il.Emit(OpCodes.Ldfld, typeof(W_DDS).GetField("m_img", BindingFlags.NonPublic | BindingFlags.Instance));
            il.Emit(OpCodes.Ret);
            void* img = ((IntPtr)read.Invoke(null, new object[] { dds })).ToPointer();
            NativeHeap.Set(img, "width", 64); NativeHeap.Set(img, "height", 64); NativeHeap.Set(img, "mips", 4);
            NativeHeap.Set(img, "strip", 10u, 2);
                        int mip = -1;
            // Halving 64 twice gives 16, so size 16 resolves to level 2. Size 7 matches no level
            // and gives −1.
            Assert.Equal(12 * 4, dds.MipBufferSize(16, &mip));
            Assert.Equal(2, mip);
            Assert.Equal(-1, dds.MipBufferSize(7, &mip));
            dds.Dispose();
            Assert.Equal(0, dds.Width());
        }

        [Fact]
        public unsafe void XlandWrappersAndFlags()
        {
            var land = new W_TLandscape(0);
            var hf = land.GetWrapperHFLand();
            Assert.IsType<W_HFLand>(hf);
            land.FreeWrapperHFLand(hf);
            var lom = (W_LinearObjectManager)land.GetWrapperLinearObjectManager();
            byte x, y;
            // e1 and e2 wrap the same address and e3 wraps another, so IsEquals compares the
            // wrapped pointers.
            var e1 = new W_BaseElement((I_BaseElement*)&x);
            var e2 = new W_BaseElement((I_BaseElement*)&x);
            var e3 = new W_BaseElement((I_BaseElement*)&y);
            Assert.Equal(1, lom.IsEquals(e1, e2));
            Assert.Equal(0, lom.IsEquals(e1, e3));
            land.FreeWrapperLinearObjectManager(lom);
            land.W_DestroyLandscape();

            W_TLandscape.SetLandscapeGlobalCreationFlags(TECreateObject.eTextureObject, 1);
            W_TLandscape.SetLandscapeGlobalCreationFlags(TECreateObject.eToolLayerObject, 0);
            Assert.Equal(1, W_TLandscape.GetLandscapeGlobalCreationFlags(TECreateObject.eTextureObject));
            Assert.Equal(0, W_TLandscape.GetLandscapeGlobalCreationFlags(TECreateObject.eToolLayerObject));
            // A creation kind with no flag set reads back as 0.
            Assert.Equal(0, W_TLandscape.GetLandscapeGlobalCreationFlags((TECreateObject)5));

            float lx = 5, ly = 5, lz = 5;
            I_ToolPrimitive.Init();
            I_ToolPrimitive.DrawLine(&lx, 1, 0);
            // The starting 5s show that GetLightVector overwrote all three outputs.
            I_ToolPrimitive.GetLightVector(&lx, &ly, &lz);
            Assert.Equal(0f, lx + ly + lz);
            I_ToolPrimitive.Clear();
        }
    }
}
