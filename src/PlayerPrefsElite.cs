using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Tamper-checked strings over PlayerPrefs: SetString also stores a checksum of the value, and
/// VerifyString tells whether the stored value still matches it.
/// </summary>
public static class PlayerPrefsElite
{
    private const string ChecksumSuffix = ".checksum";

    public static void SetString(string key, string value)
    {
        PlayerPrefs.SetString(key, value);
        PlayerPrefs.SetString(key + ChecksumSuffix, Checksum(key, value));
    }

    public static string GetString(string key)
    {
        return PlayerPrefs.GetString(key);
    }

    /// <summary>
    /// True when the key was saved by SetString and its value is unchanged since.
    /// </summary>
    public static bool VerifyString(string key)
    {
        if (!PlayerPrefs.HasKey(key) || !PlayerPrefs.HasKey(key + ChecksumSuffix))
            return false;
        return PlayerPrefs.GetString(key + ChecksumSuffix) == Checksum(key, PlayerPrefs.GetString(key));
    }

    public static void DeleteKey(string key)
    {
        PlayerPrefs.DeleteKey(key);
        PlayerPrefs.DeleteKey(key + ChecksumSuffix);
    }

    /// <summary>
    /// SHA-256 of key and value, so a value copied from another key does not verify.
    /// </summary>
    private static string Checksum(string key, string value)
    {
        using (SHA256 sha = SHA256.Create())
        {
            byte[] hash = sha.ComputeHash(Encoding.UTF8.GetBytes(key + "\n" + (value ?? string.Empty)));
            return Convert.ToBase64String(hash);
        }
    }
}
