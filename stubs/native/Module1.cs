// Stands in for the native engine (not available): the calls that reach it under obfuscated names
// (HDR, render world, fonts, input devices, log, bitmaps), its globals, the SFS file system, LZ4
// and the C runtime maths. Plain: allocations are zeroed blocks, a setter's value comes back from
// its getter, other queries answer neutral values; the maths computes with System.Math. A BMP
// becomes a DDS through BCnEncoder.Net, the BMP read with System.Drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using BCnEncoder.Encoder;
using BCnEncoder.Shared;
using corelib;
using cytevan.core;

internal static unsafe class Module1
{
	// Globals of the engine.
	public static int ais, ajf, ajj, ajb, ajm, ajl, akj, alo, apc, g_ViewerMode;
	public static double ake, akd, aoz, apa;
	public static bool aox, apb;
	public static void* akm;

	// C runtime maths; bqr is the estimated square root under Vector3d.lengthEst.
	public static float sqrtf(float x) => (float)Math.Sqrt(x);
	public static float acosf(float x) => (float)Math.Acos(x);
	public static float atan2f(float y, float x) => (float)Math.Atan2(y, x);
	public static float bqr(float x) => (float)Math.Sqrt(x);
	/// <summary>
	/// In the Windows call, timeEndPeriod ends a timer-resolution request made earlier with
	/// timeBeginPeriod and answers TIMERR_NOCANDO for a period it does not accept; this stub
	/// ignores the period, changes no timer setting and always answers 0.
	/// </summary>
	public static uint timeEndPeriod(uint period) => 0;
	public static int LZ4_compressBound(int size) => (uint)size > 0x7E000000u ? 0 : size + size / 255 + 16;

	// HDR: one engine object, made on first use.
	public static HDR* getHDR() => (HDR*)NativeHeap.Slot(null, "HDR", 64);
	public static void bmd(HDR* h, float r, float g, float b) { }
	public static void bmd(HDR* h) { }
	public static void bme(HDR* h, bool mirror) { }
	public static bool bmh(HDR* h) => false;
	public static void bmi(HDR* h) { }
	public static bool blt(HDR* h) => false;
	public static eStereoMode blu(HDR* h) => NativeHeap.Get<eStereoMode>(h, "stereoMode");
	public static void blv(HDR* h, eStereoMode mode) => NativeHeap.Set(h, "stereoMode", mode);
	public static void blw(HDR* h, eStereoEye eye) { }
	public static void blr(HDR* h, float factor) { }
	public static void bls(HDR* h, float factor) { }
	public static void bmf(HDR* h, bool on) => NativeHeap.Set(h, "enabled", on);
	public static bool bmg(HDR* h) => NativeHeap.Get<bool>(h, "enabled");
	public static void bfk(HDR* h, bool on, bool force) => NativeHeap.Set(h, "SSAO", on);
	public static bool bfj(HDR* h) => NativeHeap.Get<bool>(h, "SSAO");
	public static void bkv(HDR* h, float v) => NativeHeap.Set(h, "gamma", v);
	public static float bkw(HDR* h) => NativeHeap.Get<float>(h, "gamma");
	public static void bkx(HDR* h, float v) => NativeHeap.Set(h, "bloomThreshold", v);
	public static float bky(HDR* h) => NativeHeap.Get<float>(h, "bloomThreshold");
	public static void bkz(HDR* h, float v) => NativeHeap.Set(h, "bloomDeviation", v);
	public static float bla(HDR* h) => NativeHeap.Get<float>(h, "bloomDeviation");
	public static void blb(HDR* h, float v) => NativeHeap.Set(h, "bloomMultiplier", v);
	public static float blc(HDR* h) => NativeHeap.Get<float>(h, "bloomMultiplier");
	public static void bld(HDR* h, float v) => NativeHeap.Set(h, "bloomOpacity", v);
	public static float ble(HDR* h) => NativeHeap.Get<float>(h, "bloomOpacity");
	public static void blj(HDR* h, float v) => NativeHeap.Set(h, "eyeLimitDark", v);
	public static float blk(HDR* h) => NativeHeap.Get<float>(h, "eyeLimitDark");
	public static void bll(HDR* h, float v) => NativeHeap.Set(h, "eyeLimitLight", v);
	public static float blm(HDR* h) => NativeHeap.Get<float>(h, "eyeLimitLight");
	public static void bln(HDR* h, float v) => NativeHeap.Set(h, "bloomDesaturation", v);
	public static float blo(HDR* h) => NativeHeap.Get<float>(h, "bloomDesaturation");
	public static void blp(HDR* h, float v) => NativeHeap.Set(h, "antiEpil", v);
	public static float blq(HDR* h) => NativeHeap.Get<float>(h, "antiEpil");

	// Render world.
	public static void bmu(void* entity) { }
	public static void bmw(GObj* entity, GObj* newObj) { }
	public static void azs(MeshObj* mesh, sbyte* matName, MeshMaterial_t* mat) => CoreLib.MeshObj_materialReplace(mesh, matName, mat);
	public static void bmt(void* entity) { }
	public static void bmz(GObj* light) { }
	public static void bne(GObj* entity, GObj* light) { }
	public static void bnc(GObj* entity, GObj* light) { }
	public static void bnd(GObj* entity, GObj* light) { }
	public static void bnh(GObj* entity, GObj* light, bool plate) { }
	public static void bni(GObj* entity, GObj* light) { }
	public static void bnj(GObj* entity) { }
	public static void bnn(float x, float y, float dx, float dy, float z, GObj* mat, uint color, float u, float v, float du, float dv, TPrerenderResults pass) { }
	public static SDrawSprites* bnl(int drawMode, GObj* mat) => (SDrawSprites*)NativeHeap.New(64);
	public static void bnm(SDrawSprites* sprites, float x, float y, float z, float r, int rgba, float angle) { }
	public static void bmx() { }
	public static void bmy(int x, int y) { }
	public static void bnp() { }
	public static void bnf(double distance) { }
	public static void bnt() { }

	// Weather: one engine object; the statistical wind of the stand-in is calm.
	public static I_Weather* GetIWeather() => (I_Weather*)NativeHeap.Slot(null, "weather", 64);
	public static bool WeatherGetStatisticalWind(I_Weather* weather, double z, double* x, double* y, double* h)
	{
		*x = *y = *h = 0.0;
		return true;
	}

	// Fonts: one per name, made with its wrapper; a font freed (its wrapper disposed) is made anew.
	public static TTFont* bqh(sbyte* name)
	{
		string fontName = new string(name);
		TTFont* font = (TTFont*)NativeHeap.Get<IntPtr>(null, "font " + fontName);
		if (font == null || NativeHeap.Get<string>(font, "font") != fontName)
		{
			font = (TTFont*)NativeHeap.New(64);
			NativeHeap.Set(null, "font " + fontName, (IntPtr)font);
			NativeHeap.Set(font, "font", fontName);
			WGObj.setWrapper((GObj*)font, new WTTFont());
		}
		return font;
	}
	public static void bck(GObj* obj) => CoreLib.GObj_unref(obj);
	public static void bqg(int screenHeight) { }

	// Input devices: none attached.
	public static sbyte* bnx(int level) => null;
	public static int bnv() => 0;
	public static void bny(int level) { }
	public static void bnw() { }
	public static int bnu(int joy) => 0;
	public static sbyte* boa(int joy) => NativeHeap.Empty;
	public static sbyte* bos(int level) => null;
	public static int boq() => 0;
	public static void bou(int level) { }
	public static void bor() { }
	public static int bot() => 0;
	public static void bop(int on) { }
	public static IDirectInputEffect** bod(char* fileName) => (IDirectInputEffect**)NativeHeap.New(8);
	public static void boe(long effect) => NativeHeap.Delete((void*)effect);
	public static int bof(long effect) => NativeHeap.Get<int>((void*)effect, "duration");
	public static void boj(long effect, int duration) => NativeHeap.Set((void*)effect, "duration", duration);
	public static void bog(long effect) => NativeHeap.Set((void*)effect, "playing", 1);
	public static void boh(long effect) => NativeHeap.Set((void*)effect, "playing", 0);
	public static int boi(long effect) => NativeHeap.Get<int>((void*)effect, "playing");
	public static void bok(long effect, int period) { }
	public static void bol(long effect, int gain) { }
	public static void bom(long effect, int x, int y) { }
	public static void bon(long effect, int x, int y) { }
	public static void boo(long effect, int x, int y) { }
	public static int bpj() => 0;
	public static void bpe(int level) { }
	public static void bpf(int level) { }
	public static void bpd() { }
	public static void bpo(int level) { }
	public static void bpq(int level) { }
	public static void bpn() { }
	public static void bpm(int cursor) { }
	public static void bpl(HWND__* hWnd, int full) { }
	public static int NP_StopDataTransmission() => 0;
	public static int NP_StartCursor() => 0;
	public static int NP_UnregisterWindowHandle() => 0;

	// Runtime: the error log appends each line to the file set last.
	public static void bps(int cmd) { }
	public static void bpz(sbyte* path) => NativeHeap.Set(null, "logPath", new string(path));
	public static void bpy(sbyte* text, bool flush)
	{
		string path = NativeHeap.Get<string>(null, "logPath");
		if (path != null)
			File.AppendAllText(path, new string(text) + Environment.NewLine);
	}

	// Bitmap conversions: a BMP to a DDS file (BC1, one mip level); a BMP that can't be read gives
	// 0 and writes nothing. The TGA ones are none done.
	public static int bqk(sbyte* bmpName, char* ddsName)
	{
		try
		{
			byte[] pixels;
			int width, height;
			using (var bmp = new Bitmap(new string(bmpName)))
			{
				width = bmp.Width;
				height = bmp.Height;
				BitmapData data = bmp.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.ReadOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
				pixels = new byte[width * height * 4];
				for (int y = 0; y < height; y++)
					Marshal.Copy(data.Scan0 + y * data.Stride, pixels, y * width * 4, width * 4);
				bmp.UnlockBits(data);
			}
			var encoder = new BcEncoder(CompressionFormat.Bc1);
			encoder.OutputOptions.GenerateMipMaps = false;
			encoder.OutputOptions.FileFormat = OutputFileFormat.Dds;
			var dds = new MemoryStream();
			encoder.EncodeToStream(pixels, width, height, BCnEncoder.Encoder.PixelFormat.Bgra32, dds);
			File.WriteAllBytes(new string(ddsName), dds.ToArray());
			return 1;
		}
		catch (Exception)
		{
			return 0;
		}
	}
	public static int bqj(sbyte* bmpName, sbyte* srcName, sbyte* destName) => 0;
	public static int bqq(sbyte* bmpName, sbyte* srcName, sbyte* destName) => 0;

	// SFS: mounts are kept; no file is found. 0 answers yes, -1 no.
	private static readonly List<string> mounted = new List<string>();
	public static int SFS_errno() => 0;
	public static int SFS_contains(sbyte* path) => -1;
	public static int SFS_existw(char* path) => -1;
	public static int SFS_IsFile(sbyte* path, int access) => -1;
	public static long SFS_openw(char* path, int access) => -1;
	public static int SFS_isSFS(long handle) => -1;
	public static int SFS_isMEM(long handle) => -1;
	public static long SFS_lseeki64(long handle, long offset, int whence) => -1;
	public static int SFS_close(long handle) => -1;
	public static int SFS_Mount(sbyte* path, int access, int flag)
	{
		lock (mounted)
			mounted.Add(new string(path));
		return 0;
	}
	public static int SFS_UnMount(sbyte* path)
	{
		lock (mounted)
			return mounted.Remove(new string(path)) ? 0 : -1;
	}
	public static int SFS_CountMounted()
	{
		lock (mounted)
			return mounted.Count;
	}
	public static int SFS_MountSingle(sbyte* path) => 0;
	public static int SFS_UnMountSingle() => 0;
	public static void SFS_SetCacheBlockSize(int cache, int bytes) { }
	public static void SFS_SetCacheSize(int cache, int bytes) { }
	public static void SFS_ClearPathMap() { }
	public static void* SFS_Interf() => null;
}
