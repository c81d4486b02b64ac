/*
 * Checks that the managed core wrappers hand their values to the engine layer. The tests cover
 * build compatibility, the GObj wrapper registry, runtime globals and error logging, SFS mounting,
 * the Lz4 buffer bound, and the force-feedback, joystick and window input objects. Each test reads
 * back, through Module1 fields or the wrappers' own getters, what its calls stored.
 */
using System;
using System.IO;
using System.Runtime.InteropServices;
using corelib;
using cytevan.core;
using cytevan.rts;
using Xunit;

namespace Tests.core
{
    public class CoreTests
    {
        /// <summary>
        /// A minimal concrete WGObj, so the tests can wrap a raw block of unmanaged memory.
        /// </summary>
        private class Obj : WGObj { public Obj(IntPtr p) : base(p) { } }

        [Fact]
        public void BuildIsCompatibleOnlyWithItsOwnVersion()
        {
            Assert.True(WBuild.IsCompatible(WBuild.Config, WBuild.MajorVersion, WBuild.MinorVersion, WBuild.Revision));
            // A build must reject any version other than its own, even under the same config; this
            // assert holds only while the build itself is not 5.41.0.
            Assert.False(WBuild.IsCompatible(WBuild.Config, 5, 41, 0));
        }

        [Fact]
        public unsafe void RegistryReturnsTheWrapperOfANativeObjectUntilItIsDisposed()
        {
            // Plain unmanaged blocks act as native objects. The test frees them itself at the end,
            // after Dispose has unbound the wrapper.
            IntPtr p = Marshal.AllocHGlobal(8), q = Marshal.AllocHGlobal(8);
            var w = new Obj(p);
            Assert.Same(w, WGObj.getWrapper((GObj*)p));
            Assert.Equal(p, (IntPtr)w.cppObj());
            Assert.Null(WGObj.getWrapper((GObj*)q));
            // Rebinding moves the wrapper to q: the registry then answers w for q, and cppObj
            // returns q instead of p.
            WGObj.setWrapper((GObj*)q, w);
            Assert.Same(w, WGObj.getWrapper((GObj*)q));
            Assert.Equal(q, (IntPtr)w.cppObj());
            // Dispose must remove the wrapper from the registry and null its pointer; otherwise a
            // later lookup of q would return a dead wrapper.
            w.Dispose();
            Assert.Null(WGObj.getWrapper((GObj*)q));
            Assert.True(w.cppObj() == null);
            Marshal.FreeHGlobal(p); Marshal.FreeHGlobal(q);
        }

        [Fact]
        public void RuntimeHandsItsValuesToTheEngine()
        {
            TimeCurrent.set(12.5, 3.25);
            Assert.Equal(12.5, Module1.ake);
            Assert.Equal(3.25, Module1.akd);
            CoreDLL.setLogLevel(3);
            Assert.Equal(3, Module1.apc);
            // alo is set to 1 first, so that reading 0 after terminate proves terminate cleared
            // it.
            Module1.alo = 1;
            Assert.Equal(0, CoreDLL.terminate());
            Assert.Equal(0, Module1.alo);
            string path = Path.GetTempFileName();
            WErrorOnlyLog.setLog(path);
            WErrorOnlyLog.log("boom");
            Assert.Contains("boom", File.ReadAllText(path));
            File.Delete(path);
        }

        [Fact]
        public void SfsMountsAndLz4Bounds()
        {
            // Counts are compared with n rather than a fixed number, so SFS files mounted earlier
            // in the process do not break the test.
            int n = WSFS.CountMounted();
            Assert.True(WSFS.Mount("files.sfs", 0, 0));
            Assert.Equal(n + 1, WSFS.CountMounted());
            Assert.True(WSFS.UnMount("files.sfs"));
            // A second UnMount of the same file must fail, which shows that unmounting removed the
            // file rather than only counting down.
            Assert.False(WSFS.UnMount("files.sfs"));
            Assert.Equal(n, WSFS.CountMounted());
            Assert.False(WSFS.exist("missing.txt"));
            // For 1000 input bytes the expected bound is 1000 + 3 + 16 = 1019.
            Assert.Equal(1000 + 3 + 16, WCompressLz4.getMinBufSize(1000));
        }

        [Fact]
        public void InputDevicesHandTheirValuesToTheEngine()
        {
            var ff = new JoyFFImpl();
            Assert.Equal(0, ff.create(1));
            long e = ff.NewEffect("rumble.ffe");
            ff.SetEffectDuration(e, 3);
            Assert.Equal(3, ff.GetEffectDuration(e));
            ff.StartEffect(e);
            Assert.True(ff.EffectIsPlaying(e));
            ff.StopEffect(e);
            Assert.False(ff.EffectIsPlaying(e));
            ff.DelEffect(e);
            var joy = new JoyDXImpl();
            Assert.Equal(0, joy.create(1));
            Assert.Equal("", joy.GetName(0));
            new MainWin32Impl().setCheckWinEnabled(true);
            Assert.Equal(1, Module1.ajl);
        }
    }
}
