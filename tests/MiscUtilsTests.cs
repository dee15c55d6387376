/*
 * Tests the MiscUtils static helpers, mostly by calling them from Lua so that their bindings are
 * covered as well. The areas are time stamps, Chinese numerals, GBK-width string cutting, hashes
 * and Base64, AES and RSA, file and directory copying, device and network queries, delayed calls
 * and particle colours. Lua starts a fresh game, and Run reuses the running state. Run wraps body
 * as the vararg function T, so the test's arguments arrive as ... and the return values come back
 * as an object array. Where possible, the expected values are worked out separately with .NET
 * crypto, file and network APIs.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using Xunit;

public class MiscUtilsTests
{
    /// <summary>Starts the game; runs body as a Lua function of args.</summary>
    static object[] Lua(string body, params object[] args)
    {
        LuaTest.Start();
        return Run(body, args);
    }

    /// <summary>Runs body in the running game's Lua state.</summary>
    static object[] Run(string body, params object[] args)
    {
        var lua = LuaManager.GetInstance().luaState;
        // T is redefined on every call, replacing any earlier T in the same state.
        lua.DoString("function T(...)\n" + body + "\nend");
        return lua.GetFunction("T").Call(args);
    }

    static string TempDir()
    {
        // The process id keeps the folder apart from other test processes. Deleting and recreating
        // it means each test starts from an empty folder.
        string d = Path.Combine(Path.GetTempPath(), "misc-tests-" + Environment.ProcessId);
        if (Directory.Exists(d)) { Directory.Delete(d, true); }
        Directory.CreateDirectory(d);
        return d;
    }

    [Fact]
    public void TimeConversionsFromLua()
    {
        object[] r = Lua(@"local s, ms = ...
            local t = MiscUtils.TimestampInSecondsToDateTime(s)
            return MiscUtils.DateTimeToTimestampInSeconds(t), MiscUtils.DateTimeToTimestampInMilliseconds(MiscUtils.TimestampInMillisecondsToDateTime(ms)), t, MiscUtils.GetTimeStamp()",
            1700000000L, 1700000000123L);
        // Lua numbers come back as doubles, so the round-tripped stamps compare as 1700000000.0
        // and 1700000000123.0.
        Assert.Equal(new object[] { 1700000000.0, 1700000000123.0 }, r.Take(2));
        var t = (DateTime)r[2];
        // The converted time is local, and the check turns it back to UTC before comparing.
        Assert.Equal(DateTimeKind.Local, t.Kind);
        Assert.Equal(new DateTime(2023, 11, 14, 22, 13, 20, DateTimeKind.Utc), t.ToUniversalTime());
        // GetTimeStamp returns whole seconds as a string, taken at most 5 seconds before the
        // check.
        Assert.InRange(long.Parse((string)r[3]) - DateTimeOffset.UtcNow.ToUnixTimeSeconds(), -5, 0);
    }

    [Fact]
    public void StringsFromLua()
    {
        object[] r = Lua(@"return MiscUtils.NumToString(1010), MiscUtils.GetStringLengthByGBK('你好a'),
            MiscUtils.ReduceStringToLength('你好世界', 6), MiscUtils.ReduceStringToLength('你好世界', 6, '~'), MiscUtils.GetRandomString(12)");
        // GBK width counts a Chinese character as 2 and an ASCII character as 1, so '你好a' is 5.
        // Cutting '你好世界' (width 8) at 6 keeps width 4 ('你好') and adds the suffix, which defaults
        // to "...".
        Assert.Equal(new object[] { "一千零一十", 5.0, "你好...", "你好~" }, r.Take(4));
        Assert.Matches("^[A-Za-z0-9]{12}$", (string)r[4]);
    }

    [Fact]
    public void ChineseNumeralsZerosAndTens()
    {
        // A run of zero digits becomes one 零, and 10 to 19 start with a bare 十. 100010 keeps 一十 in
        // the lower group, giving 十万零一十. Groups of 万 and 亿 are joined, and a negative number gets
        // the prefix 负.
        var cases = new[] { (0, "零"), (10, "十"), (15, "十五"), (21, "二十一"), (105, "一百零五"), (1010, "一千零一十"),
            (20000, "二万"), (10001, "一万零一"), (100010, "十万零一十"), (110000, "十一万"), (100000001, "一亿零一"), (-15, "负十五"),
            (406000, "四十万六千"), (101000, "十万一千"), (1001000, "一百万一千") };
        foreach (var (n, s) in cases) { Assert.Equal(s, MiscUtils.NumToString(n)); }
    }

    [Fact]
    public void ReduceCutsToTwoBelowTheLength()
    {
        // Text whose width equals the limit is returned unchanged. 'a你好' has width 5, above the
        // limit of 4, so it is cut to width 2, which leaves only 'a' because 你 would make 3, and
        // then the suffix is added.
        Assert.Equal("abcdef", MiscUtils.ReduceStringToLength("abcdef", 6, "..."));
        Assert.Equal("a…", MiscUtils.ReduceStringToLength("a你好", 4, "…"));
    }

    [Fact]
    public void HashesAndBase64FromLua()
    {
        string file = Path.Combine(TempDir(), "f.txt");
        File.WriteAllText(file, "abc");
        // A file that does not exist (f .. 'x') gives nil rather than an error. Base64 round-trips
        // keep the embedded NUL byte, and the overloads taking an Encoding use it for the text
        // bytes.
        object[] r = Lua(@"local f, enc = ...
            return MiscUtils.GetMd5Hash('abc'), MiscUtils.GetSha1Hash('abc'), MiscUtils.GetMD5HashFromFile(f), MiscUtils.GetMD5HashFromFile(f .. 'x'),
              MiscUtils.EncodeBase64('hi\0!'), MiscUtils.DecodeBase64ToBytes('aGkAIQ=='), MiscUtils.EncodeBase64(enc, '你好'), MiscUtils.DecodeBase64(enc, '5L2g5aW9')",
            file, Encoding.UTF8);
        Assert.Equal(new object[] { "9098b617171e5464c43a69093fed6963", "a9993e364706816aba3e25717850c26c9cd0d89d", "9098b617171e5464c43a69093fed6963", null,
            "aGkAIQ==", "hi\0!", "5L2g5aW9", "你好" }, r);
    }

    [Fact]
    public void AesAndRsaFromLua()
    {
        using RSA rsa = RSA.Create(1024);
        // Only the modulus goes to Lua. Decrypting with the same key pair shows that RSAEncrypt
        // built a matching public key from it.
        string modulus = Convert.ToBase64String(rsa.ExportParameters(false).Modulus);
        // Three blocks: a CBC result would not decrypt block by block.
        string text = "0123456789abcdef0123456789abcdef!";
        object[] r = Lua("local m, text = ...\nreturn MiscUtils.AesEncrypt(text, 'k1c4u1x4g6t3b6u7'), MiscUtils.RSAEncrypt('秘密', m)", modulus, text);
        using Aes aes = Aes.Create();
        aes.Key = Encoding.UTF8.GetBytes("k1c4u1x4g6t3b6u7");
        // Decrypting with ECB, PKCS7 padding and the UTF-8 bytes of the key recovers the text, so
        // AesEncrypt is expected to use that scheme.
        Assert.Equal(text, Encoding.UTF8.GetString(aes.DecryptEcb(Convert.FromBase64String((string)r[0]), PaddingMode.PKCS7)));
        // The ciphertext must decrypt with PKCS#1 v1.5 padding, and the plaintext is the UTF-8
        // form of the text.
        Assert.Equal("秘密", Encoding.UTF8.GetString(rsa.Decrypt(Convert.FromBase64String((string)r[1]), RSAEncryptionPadding.Pkcs1)));
    }

    [Fact]
    public void FilesFromLua()
    {
        string d = TempDir();
        // Both create helpers make the missing parent folders and return true. CopyDirectory
        // returns nothing, which shows up as nil, and copies subfolders. 'b\0' becomes the bytes
        // 98 and 0.
        object[] r = Lua(@"local d = ...
            return MiscUtils.CreateTextFile(d .. '/src/a/t.txt', 'text'), MiscUtils.CreateBytesFile(d .. '/src/b.bin', 'b\0'), MiscUtils.CopyDirectory(d .. '/src', d .. '/dst', false)", d);
        Assert.Equal(new object[] { true, true, null }, r);
        Assert.Equal("text", File.ReadAllText(Path.Combine(d, "dst/a/t.txt")));
        Assert.Equal(new byte[] { 98, 0 }, File.ReadAllBytes(Path.Combine(d, "dst/b.bin")));
    }

    [Fact]
    public void CopyOverwriteSearchModeAndClear()
    {
        string d = TempDir(), src = Path.Combine(d, "src"), dst = Path.Combine(d, "dst");
        MiscUtils.CreateTextFile(Path.Combine(src, "a.txt"), "new");
        MiscUtils.CreateTextFile(Path.Combine(src, "sub/b.log"), "log");
        MiscUtils.CreateTextFile(Path.Combine(dst, "a.txt"), "old");
        MiscUtils.CreateTextFile(Path.Combine(dst, "keep.txt"), "keep");
        // The arguments after the paths are overwrite, clear and the search pattern. This copy
        // brings over sub/b.log. The *.* copy after it leaves the existing a.txt as "old", because
        // overwrite is false.
        MiscUtils.CopyDirectory(src, dst, false, false, "*.log");
        MiscUtils.CopyDirectory(src, dst, false, false, "*.*");
        Assert.Equal("old", File.ReadAllText(Path.Combine(dst, "a.txt")));
        Assert.Equal("log", File.ReadAllText(Path.Combine(dst, "sub/b.log")));
        // With overwrite set, a.txt is replaced, while keep.txt, which has no match in the source,
        // stays.
        MiscUtils.CopyDirectory(src, dst, true, false, "*.txt");
        Assert.Equal("new", File.ReadAllText(Path.Combine(dst, "a.txt")));
        Assert.True(File.Exists(Path.Combine(dst, "keep.txt")));
        // With clear set, dst is emptied first. Only the source's .txt files come back, and sub,
        // which holds no .txt file, is not recreated.
        MiscUtils.CopyDirectory(src, dst, false, true, "*.txt");
        Assert.Equal(new[] { "a.txt" }, Directory.GetFileSystemEntries(dst).Select(Path.GetFileName));
    }

    [Fact]
    public void AFailingWriteGivesFalse()
    {
        string file = Path.Combine(TempDir(), "f");
        File.WriteAllText(file, "");
        // A path that goes through an existing file, and a target that is a directory, both give
        // false instead of throwing.
        Assert.False(MiscUtils.CreateTextFile(Path.Combine(file, "x.txt"), "x"));
        Assert.False(MiscUtils.CreateBytesFile(Path.GetDirectoryName(file), new byte[1]));
    }

    [Fact]
    public void DeviceAndPlatformFromLua()
    {
        object[] r = Lua(@"return MiscUtils.GetDeviceIMEI_IDFA(), MiscUtils.GetAndroidDeviceId(), MiscUtils.GetAndroidDeviceType(), MiscUtils.GetCurrentPlatform(),
            MiscUtils.GetBuildVersion(), MiscUtils.IsNetworkConnecting(), MiscUtils.GetMillionFromByte(1572864), MiscUtils.GetIP(1), MiscUtils.GetIP(2), MiscUtils.GetDeviceMacAddress()");
        // On this desktop player both device id calls are expected to give deviceUniqueIdentifier.
        // 1572864 bytes divided by 1048576 is 1.5.
        Assert.Equal(new object[] { SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceUniqueIdentifier, SystemInfo.deviceModel, "LinuxPlayer", Application.version,
            Application.internetReachability != NetworkReachability.NotReachable, 1.5 }, r.Take(7));
        // GetIP(1) gives a non-loopback IPv4 address. GetIP(2) gives an IPv6 address or an empty
        // string.
        Assert.Equal(AddressFamily.InterNetwork, IPAddress.Parse((string)r[7]).AddressFamily);
        Assert.True((string)r[8] == "" || IPAddress.Parse((string)r[8]).AddressFamily == AddressFamily.InterNetworkV6);
        Assert.False(IPAddress.IsLoopback(IPAddress.Parse((string)r[7])));
        // The MAC address is upper-case hex without colons and must match one of the interfaces
        // listed under /sys/class/net.
        Assert.Contains(r[9], Directory.GetDirectories("/sys/class/net").Select(n => File.ReadAllText(n + "/address").Trim().Replace(":", "").ToUpperInvariant()));
    }

    [Fact]
    public void DelayedCallsFromLuaInScaledAndUnscaledFrames()
    {
        LuaTest.Start();
        // mb runs the coroutines, and InvokeForRealTime returns the Coroutine it started.
        object[] r = Run(@"local mb = ...
            MiscUtils.InvokeForUnrealTime(mb, function() game = true end, 0.1)
            MiscUtils.InvokeForUnrealTime(mb, function() now = true end, 0)
            return MiscUtils.InvokeForRealTime(mb, function() real = true end, 0.1)", LuaManager.GetInstance());
        Assert.IsType<Coroutine>(r[0]);
        // Halving the time scale after scheduling makes the game-time delay finish later than the
        // real-time delay of the same 0.1.
        Time.timeScale = 0.5f;
        var lua = LuaManager.GetInstance().luaState;
        // Nothing has fired before the first step, not even the call with a zero delay.
        Assert.Null(lua["now"] ?? lua["real"] ?? lua["game"]);
        var fired = new string[12];
        for (int i = 1; i < fired.Length; i++)
        {
            Engine.Step();
            fired[i] = string.Join(" ", new[] { "now", "real", "game" }.Where(k => lua[k] != null));
        }
        // The zero-delay call fires on step 1 and the real-time call by step 5. The game-time call
        // is still pending at step 9 and has fired by step 10.
        Assert.Equal(new[] { "now", "now", "now", "now", "now real" }, fired.Skip(1).Take(5));
        Assert.Equal(new[] { "now real", "now real game" }, fired.Skip(9).Take(2));
    }

    [Fact]
    public void ParticleColourFromLua()
    {
        LuaTest.Start();
        var go = new GameObject("fx");
        var child = new GameObject("child");
        child.transform.SetParent(go.transform);
        // The child is inactive, and the colour set on the parent is still expected to reach its
        // system. The unrelated system keeps white.
        child.SetActive(false);
        ParticleSystem a = go.AddComponent<ParticleSystem>(), b = child.AddComponent<ParticleSystem>(), other = new GameObject("o").AddComponent<ParticleSystem>();
        Run("MiscUtils.SetParticleSystemStartColor(..., {r = 1, g = 0.5, b = 0, a = 1})", go);
        Assert.Equal(new[] { new Color(1f, 0.5f, 0f), new Color(1f, 0.5f, 0f), Color.white }, new[] { a, b, other }.Select(p => p.main.startColor.color));
    }

    [Fact]
    public void AWrongArgumentCountIsALuaError()
    {
        object[] r = Lua(@"local function fails(f, ...) local ok, err = pcall(f, ...) assert(not ok) return err end
            return fails(MiscUtils.NumToString), fails(MiscUtils.ReduceStringToLength, 'a')");
        Assert.Contains("no overload for method takes '0' arguments", (string)r[0]);
        // A call with zero arguments matches no overload by count. ReduceStringToLength with one
        // argument fails with an invalid-arguments message instead.
        Assert.Contains("invalid arguments to method: MiscUtils.ReduceStringToLength", (string)r[1]);
    }
}
