/*
 * Checks the rendering and mesh wrappers. Static settings must read back as set, named render
 * targets must register and unregister, and a render context must stop working after Dispose.
 * Engine objects must map back to their own wrapper through WGObj.getWrapper until they are
 * disposed. Native objects are plain unmanaged blocks from Marshal.AllocHGlobal, handed to wrapper
 * constructors and freed after the wrappers are disposed. One test also converts a real bitmap to
 * DDS and reads the file header.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using corelib;
using cytevan.core;
using cytevan.GP;
using Xunit;

namespace Tests.core
{
    public class RenderTests
    {
        private unsafe class Ctx : WRenderContext
        {
            /// <summary>
            /// Sets the inherited context pointer and type name directly, so the raw block acts as
            /// a created window context.
            /// </summary>
            public Ctx(IntPtr p) { context = (Context*)p; typeName = "window"; }
        }

        [Fact]
        public unsafe void RenderingWrappersHandValuesThroughTheEngine()
        {
            WRenderWorld.ShowCabin = true;
            Assert.True(WRenderWorld.ShowCabin);
            WCamera.SetIndex(WCamera.TEMP_CAM_INDEX);
            // The temporary camera index is expected to reach the native side as 1.
            Assert.Equal(1, Native.CameraIndex);
            WHDR.setGamma(2.2f);
            Assert.Equal(2.2f, WHDR.getGamma());
            WHDR.setStereoMode((WStereoMode)2);
            Assert.Equal((WStereoMode)2, WHDR.getStereoMode());
            // The second size argument is the height.
            using (var rt = new WRenderTarget("shadow", 64, 32, false, false))
            {
                Assert.True(WRenderTarget.exist("shadow"));
                Assert.Equal(32, rt.Height());
                // Creating a second target under a live name throws a plain Exception.
                Assert.Throws<Exception>(() => new WRenderTarget("shadow", 8, 8, false, false));
            }
            // Disposing the target frees its name.
            Assert.False(WRenderTarget.exist("shadow"));
            IntPtr block = Marshal.AllocHGlobal(16);
            var ctx = new Ctx(block);
            Assert.True(ctx.isCreated());
            ctx.setWindowPos(10, 20);
            ctx.Dispose();
            Assert.False(ctx.isCreated());
            // After Dispose the context is no longer created and calls on it throw. The block is
            // freed only after that.
            Assert.Throws<Exception>(() => ctx.setWindowTitle("game"));
            Marshal.FreeHGlobal(block);
            Assert.False(WGrab.screenShotBegin(640, 480, true));
        }

        [Fact]
        public unsafe void ObjectsTheEngineMakesComeBackWrapped()
        {
            var effect = WEff3D.New("smoke");
            // An object the engine makes is found again as the same wrapper instance.
            Assert.Same(effect, WGObj.getWrapper(effect.cppObj()));
            WEff3D.initSetOwner(effect);
            var font = WTTFont.get("Arial");
            // Fonts are cached by name: the same name gives the same instance, and another name
            // gives another instance.
            Assert.Same(font, WTTFont.get("Arial"));
            Assert.NotSame(font, WTTFont.get("Courier"));
            using (var projector = Projector.create())
            {
                Assert.Same(projector, WGObj.getWrapper(projector.cppObj()));
                projector.setFromCurrentCamera();
            }
        }

        [Fact]
        public void BmpIsConvertedToDds()
        {
            // A fresh directory under the temp path keeps separate runs apart.
            string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            Directory.CreateDirectory(dir);
            string bmp = Path.Combine(dir, "skin.bmp"), dds = Path.Combine(dir, "skin.dds");
            using (var image = new Bitmap(8, 4, System.Drawing.Imaging.PixelFormat.Format24bppRgb))
            {
                // One red pixel makes the image non-uniform.
                image.SetPixel(1, 1, Color.Red);
                image.Save(bmp, ImageFormat.Bmp);
            }
            Assert.True(WBmpUtils.BMPtoDDS(bmp, dds));
            byte[] file = File.ReadAllBytes(dds);
            Assert.Equal("DDS ", Encoding.ASCII.GetString(file, 0, 4));
            // The DDS header stores the height at byte 12 and the width at byte 16, so 4 and 8
            // match the 8×4 bitmap.
            Assert.Equal(4, BitConverter.ToInt32(file, 12));
            Assert.Equal(8, BitConverter.ToInt32(file, 16));
            Assert.False(WBmpUtils.BMPtoDDS(Path.Combine(dir, "none.bmp"), Path.Combine(dir, "none.dds")));
            // A missing source fails without leaving an output file.
            Assert.False(File.Exists(Path.Combine(dir, "none.dds")));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void HdrReturnsTheStereoEyeHandedToTheEngine()
        {
            // Both a cast value and a named eye must come back unchanged.
            WHDR.setStereoEye((WStereoEye)1);
            Assert.Equal((WStereoEye)1, WHDR.getStereoEye());
            WHDR.setStereoEye(WStereoEye.STEREO_EYE_LEFT);
            Assert.Equal(WStereoEye.STEREO_EYE_LEFT, WHDR.getStereoEye());
        }
    }

    public class MeshTests
    {
        /// <summary>
        /// Each mesh subclass passes a raw block to the base constructor and answers the remaining
        /// overrides with nothing or zero, so only base-class behaviour is exercised.
        /// </summary>
        private class Mesh : WMesh
        {
            public Mesh(IntPtr p) : base(p) { }
            public override void setAging(float aging) { }
            public override void makeAllMaterialsDarker(float a, float d) { }
            public override double getMass() => 0;
            public override void getDimensions(out Vector3d box) => box = default(Vector3d);
        }

        private class HMesh : WHMesh
        {
            public HMesh(IntPtr p) : base(p) { }
            public override bool getCollisionBox(double[] box) => false;
            public override double getMass() => 0;
            public override void getDimensions(out Vector3d box) => box = default(Vector3d);
            public override void setCurChunk(int indx) { }
            public override int getCurChunk() => 0;
            public override void setAging(float aging) { }
            public override void makeAllMaterialsDarker(float a, float d) { }
        }

        private class SMesh : WSMesh
        {
            public SMesh(IntPtr p) : base(p) { }
            public override double getMass() => 0;
            public override void getDimensions(out Vector3d box) => box = default(Vector3d);
            public override int detectCollisionQuadMulti(ref Loc l, ref Point3d p0, ref Point3d p1, ref Point3d p2, ref Point3d p3) => 0;
            public override void setAging(float aging) { }
            public override void makeAllMaterialsDarker(float a, float d) { }
            public void SetAlpha(int channel, float alpha) => animChannelSetAlpha(channel, alpha);
            /// <summary>
            /// Play passes zeros for the three middle arguments; only the animation and the channel
            /// vary.
            /// </summary>
            public void Play(int anim, int channel) => animPlay(anim, 0, 0, 0, channel);
            public void Stop(int channel) => animStop(channel);
        }

        private class Light : WLightPoint { }

        [Fact]
        public unsafe void MeshesHandValuesThroughTheEngine()
        {
            // Three 64-byte blocks act as the native objects. They are freed only after the meshes
            // are disposed.
            IntPtr a = Marshal.AllocHGlobal(64), b = Marshal.AllocHGlobal(64), c = Marshal.AllocHGlobal(64);
            var mesh = new Mesh(a); var hmesh = new HMesh(b); var smesh = new SMesh(c); var mat = new WMeshMat();
            mesh.Scale = 2.5;
            Assert.Equal(2.5, mesh.Scale);
            mesh.materialReplace(0, "steel");
            // After materialReplace the lock counter is back at 0.
            Assert.Equal(0, mesh.LockCounter);
            hmesh.SetDarkening(0.25f);
            Assert.Equal(0.25f, hmesh.GetDarkening());
            hmesh.chunkVisibe(true);
            Assert.True(hmesh.isChunkVisibe());
            smesh.Scale = 0.5;
            Assert.Equal(0.5, smesh.Scale);
            smesh.animChannelSetOp(2, 3);
            Assert.Equal(3, smesh.animChannelGetOp(2));
            smesh.SetAlpha(1, 0.75f);
            Assert.Equal(0.75f, smesh.animChannelGetAlpha(1));
            // Channel 2 was never given an alpha, so it reads 0.
            Assert.Equal(0f, smesh.animChannelGetAlpha(2));

            var marks = new WMarkings();
            Assert.True(marks.GetMarks() != null);
            var clr = new Tuple3f { x = 1 };
            marks.AddMark(0.5f, 0.25f, 1, 1, 0, 0, 1, 1, 0, ref clr, mat);
            hmesh.SetMarkings(marks);
            // The markings are attached, then detached with null, before CleanUp runs.
            hmesh.SetMarkings(null);
            marks.CleanUp();
            Assert.True(marks.GetMarks() == null);
            // A second CleanUp on markings that are already empty must not throw.
            marks.CleanUp();

            var light = new Light();
            Assert.Same(light, WGObj.getWrapper(light.cppObj()));
            var pos = new Point3d(1, 2, 3);
            light.setPos(ref pos);
            WRenderWorld.AddDynamicLight(light);
            // The native pointer is kept before Dispose so the registry can be checked afterwards.
            // Disposal removes the mapping.
            GObj* native = light.cppObj();
            light.Dispose();
            Assert.Null(WGObj.getWrapper(native));

            mesh.Dispose(); hmesh.Dispose(); smesh.Dispose();
            // Disposing a mesh also removes the mapping for its block.
            Assert.Null(WGObj.getWrapper((GObj*)a));
            foreach (var p in new[] { a, b, c }) Marshal.FreeHGlobal(p);
        }

        [Fact]
        public void AnAnimationPlaysOnItsChannelUntilStopped()
        {
            IntPtr block = Marshal.AllocHGlobal(64);
            var smesh = new SMesh(block);
            smesh.Play(5, 3);
            // Playing on channel 3 leaves channel 2 idle.
            Assert.Equal(1, smesh.animIsPlayed(3));
            Assert.Equal(0, smesh.animIsPlayed(2));
            smesh.Stop(3);
            Assert.Equal(0, smesh.animIsPlayed(3));
            smesh.Dispose();
            Marshal.FreeHGlobal(block);
        }
    }
}
