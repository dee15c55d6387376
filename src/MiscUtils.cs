using System;
using System.Collections;
using System.IO;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Static helpers for the Lua scripts (through MiscUtilsWrap): time, strings, hashes, crypto,
/// files, device answers, delayed calls and particle colours.
/// </summary>
public static class MiscUtils
{
    const string k_Digits = "零一二三四五六七八九";
    static readonly string[] s_Units = { "", "十", "百", "千" };
    static readonly string[] s_Sections = { "", "万", "亿" };
    static readonly long[] s_SectionSizes = { 1L, 10000L, 100000000L };
    const string k_RandomChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

    #region Time
    /// <summary>The local time of a Unix timestamp in milliseconds.</summary>
    public static DateTime TimestampInMillisecondsToDateTime(long timestamp)
    {
        return DateTimeOffset.FromUnixTimeMilliseconds(timestamp).LocalDateTime;
    }

    /// <summary>The local time of a Unix timestamp in seconds.</summary>
    public static DateTime TimestampInSecondsToDateTime(long timestamp)
    {
        return DateTimeOffset.FromUnixTimeSeconds(timestamp).LocalDateTime;
    }

    /// <summary>The Unix timestamp in milliseconds of a time (local unless marked UTC).</summary>
    public static long DateTimeToTimestampInMilliseconds(DateTime time)
    {
        return new DateTimeOffset(time).ToUnixTimeMilliseconds();
    }

    /// <summary>The Unix timestamp in seconds of a time (local unless marked UTC).</summary>
    public static long DateTimeToTimestampInSeconds(DateTime time)
    {
        return new DateTimeOffset(time).ToUnixTimeSeconds();
    }

    /// <summary>The current Unix time in seconds, as text.</summary>
    public static string GetTimeStamp()
    {
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds().ToString();
    }
    #endregion

    #region Strings
    /// <summary>
    /// The number in Chinese numerals: 10 十, 105 一百零五, 1010 一千零一十, 20000 二万.
    /// </summary>
    public static string NumToString(int num)
    {
        if (num == 0)
        {
            return "零";
        }
        long n = Math.Abs((long)num);
        var sb = new StringBuilder(num < 0 ? "负" : "");
        int start = sb.Length;
        // A zero (or a run of zeros) is written once, between two non-zero digits; the zeros at the
        // end of a section (before its 万 or 亿) are not read.
        bool zero = false;
        for (int section = s_Sections.Length - 1; section >= 0; section--)
        {
            int part = (int)(n / s_SectionSizes[section] % 10000);
            for (int i = 3, unit = 1000; i >= 0; i--, unit /= 10)
            {
                int d = part / unit % 10;
                if (d == 0)
                {
                    zero |= sb.Length > start;
                    continue;
                }
                if (zero)
                {
                    sb.Append('零');
                    zero = false;
                }
                sb.Append(k_Digits[d]).Append(s_Units[i]);
            }
            if (part != 0)
            {
                sb.Append(s_Sections[section]);
                zero = false;
            }
        }
        // 10 to 19 (and 十万...) are said without the leading 一.
        if (sb.Length > start + 1 && sb[start] == '一' && sb[start + 1] == '十')
        {
            sb.Remove(start, 1);
        }
        return sb.ToString();
    }

    /// <summary>That many random letters and digits.</summary>
    public static string GetRandomString(int length)
    {
        var sb = new StringBuilder();
        for (int i = 0; i < length; i++)
        {
            sb.Append(k_RandomChars[UnityEngine.Random.Range(0, k_RandomChars.Length)]);
        }
        return sb.ToString();
    }

    /// <summary>The length in GBK bytes: 1 for each ASCII character, 2 for any other.</summary>
    public static int GetStringLengthByGBK(string s)
    {
        int length = 0;
        foreach (char c in s)
        {
            length += c < 128 ? 1 : 2;
        }
        return length;
    }

    /// <summary>
    /// s as it is when its GBK length is at most stringLen, else cut to a GBK length of at most
    /// stringLen - 2 with endChar appended.
    /// </summary>
    public static string ReduceStringToLength(string s, int stringLen, string endChar)
    {
        int length = GetStringLengthByGBK(s);
        if (length <= stringLen)
        {
            return s;
        }
        int n = s.Length;
        while (n > 0 && length > stringLen - 2)
        {
            n--;
            length -= s[n] < 128 ? 1 : 2;
        }
        return s.Substring(0, n) + endChar;
    }
    #endregion

    #region Hashes and encodings
    /// <summary>Lowercase hex MD5 of a file; null when there is no such file.</summary>
    public static string GetMD5HashFromFile(string fileName)
    {
        if (!File.Exists(fileName))
        {
            return null;
        }
        return Convert.ToHexStringLower(MD5.HashData(File.ReadAllBytes(fileName)));
    }

    /// <summary>Lowercase hex SHA-1 of the string's UTF-8 bytes.</summary>
    public static string GetSha1Hash(string input)
    {
        return Convert.ToHexStringLower(SHA1.HashData(Encoding.UTF8.GetBytes(input)));
    }

    /// <summary>Lowercase hex MD5 of the string's UTF-8 bytes.</summary>
    public static string GetMd5Hash(string input)
    {
        return Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(input)));
    }

    public static string EncodeBase64(byte[] bytes)
    {
        return Convert.ToBase64String(bytes);
    }

    public static string EncodeBase64(Encoding encode, string source)
    {
        return Convert.ToBase64String(encode.GetBytes(source));
    }

    public static string DecodeBase64(Encoding encode, string result)
    {
        return encode.GetString(Convert.FromBase64String(result));
    }

    public static byte[] DecodeBase64ToBytes(string result)
    {
        return Convert.FromBase64String(result);
    }
    #endregion

    #region Crypto
    /// <summary>Base64 of AES-ECB with PKCS7 padding; the key is the UTF-8 bytes of encryptKey.</summary>
    public static string AesEncrypt(string content, string encryptKey)
    {
        using (Aes aes = Aes.Create())
        {
            aes.Key = Encoding.UTF8.GetBytes(encryptKey);
            return Convert.ToBase64String(aes.EncryptEcb(Encoding.UTF8.GetBytes(content), PaddingMode.PKCS7));
        }
    }

    /// <summary>
    /// Base64 of RSA PKCS#1 v1.5 encryption; publicKey is the Base64 modulus, the exponent AQAB.
    /// </summary>
    public static string RSAEncrypt(string content, string publicKey)
    {
        using (RSA rsa = RSA.Create())
        {
            rsa.ImportParameters(new RSAParameters
            {
                Modulus = Convert.FromBase64String(publicKey),
                Exponent = Convert.FromBase64String("AQAB")
            });
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(content), RSAEncryptionPadding.Pkcs1));
        }
    }
    #endregion

    #region Files
    /// <summary>
    /// Copies the files matching searchMode from srcDir and its subfolders to the same places under
    /// destDir. An existing file is replaced only with overWrite; with isDeleteIniFileIfExist the
    /// existing destDir is deleted first.
    /// </summary>
    public static void CopyDirectory(string srcDir, string destDir, bool overWrite, bool isDeleteIniFileIfExist, string searchMode)
    {
        if (isDeleteIniFileIfExist && Directory.Exists(destDir))
        {
            Directory.Delete(destDir, true);
        }
        Directory.CreateDirectory(destDir);
        foreach (string file in Directory.GetFiles(srcDir, searchMode, SearchOption.AllDirectories))
        {
            string target = Path.Combine(destDir, Path.GetRelativePath(srcDir, file));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            if (overWrite || !File.Exists(target))
            {
                File.Copy(file, target, true);
            }
        }
    }

    /// <summary>Writes a UTF-8 text file, making its folders; false when writing fails.</summary>
    public static bool CreateTextFile(string path, string text)
    {
        return WriteFile(path, () => File.WriteAllText(path, text));
    }

    /// <summary>Writes a file of bytes, making its folders; false when writing fails.</summary>
    public static bool CreateBytesFile(string filePath, byte[] bytes)
    {
        return WriteFile(filePath, () => File.WriteAllBytes(filePath, bytes));
    }

    static bool WriteFile(string path, Action write)
    {
        try
        {
            string dir = Path.GetDirectoryName(path);
            if (!string.IsNullOrEmpty(dir))
            {
                Directory.CreateDirectory(dir);
            }
            write();
            return true;
        }
        catch (Exception e)
        {
            Debug.LogWarning("MiscUtils: cannot write " + path + ": " + e.Message);
            return false;
        }
    }
    #endregion

    #region Device and platform
    /// <summary>The hardware address of the first working network interface (hex digits), or "".</summary>
    public static string GetDeviceMacAddress()
    {
        foreach (NetworkInterface ni in ActiveInterfaces())
        {
            string mac = ni.GetPhysicalAddress().ToString();
            if (mac.Length > 0)
            {
                return mac;
            }
        }
        return "";
    }

    /// <summary>The first address of a working network interface: type 1 IPv4, 2 IPv6; "" when none.</summary>
    public static string GetIP(int type)
    {
        AddressFamily family = type == 2 ? AddressFamily.InterNetworkV6 : AddressFamily.InterNetwork;
        foreach (NetworkInterface ni in ActiveInterfaces())
        {
            foreach (UnicastIPAddressInformation ip in ni.GetIPProperties().UnicastAddresses)
            {
                if (ip.Address.AddressFamily == family)
                {
                    return ip.Address.ToString();
                }
            }
        }
        return "";
    }

    /// <summary>The interfaces that are up, loopback left out.</summary>
    static NetworkInterface[] ActiveInterfaces()
    {
        return Array.FindAll(NetworkInterface.GetAllNetworkInterfaces(),
            ni => ni.OperationalStatus == OperationalStatus.Up && ni.NetworkInterfaceType != NetworkInterfaceType.Loopback);
    }

    public static bool IsNetworkConnecting()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }

    public static string GetDeviceIMEI_IDFA()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string GetAndroidDeviceId()
    {
        return SystemInfo.deviceUniqueIdentifier;
    }

    public static string GetAndroidDeviceType()
    {
        return SystemInfo.deviceModel;
    }

    public static string GetCurrentPlatform()
    {
        return Application.platform.ToString();
    }

    public static string GetBuildVersion()
    {
        return Application.version;
    }

    /// <summary>Bytes in megabytes.</summary>
    public static float GetMillionFromByte(long totalByteCount)
    {
        return (float)(totalByteCount / 1048576.0);
    }
    #endregion

    #region Delayed calls
    /// <summary>Calls act on mono after waitTime seconds of unscaled (real) time.</summary>
    public static Coroutine InvokeForRealTime(MonoBehaviour mono, UnityAction act, float waitTime)
    {
        return mono.StartCoroutine(InvokeAfter(new WaitForSecondsRealtime(waitTime), act));
    }

    /// <summary>Calls act on mono after waitTime seconds of scaled (game) time.</summary>
    public static Coroutine InvokeForUnrealTime(MonoBehaviour mono, UnityAction act, float waitTime)
    {
        return mono.StartCoroutine(InvokeAfter(new WaitForSeconds(waitTime), act));
    }

    // A wait of 0 still lasts until the next frame.
    static IEnumerator InvokeAfter(object wait, UnityAction act)
    {
        yield return wait;
        act();
    }
    #endregion

    /// <summary>Sets the start colour of every ParticleSystem on go and its children.</summary>
    public static void SetParticleSystemStartColor(GameObject go, Color col)
    {
        foreach (ParticleSystem ps in go.GetComponentsInChildren<ParticleSystem>(true))
        {
            ParticleSystem.MainModule main = ps.main;
            main.startColor = col;
        }
    }
}
