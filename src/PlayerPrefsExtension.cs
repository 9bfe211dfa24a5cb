/*
 * Static helpers that store enums, bools and vectors in Unity PlayerPrefs, which holds only ints,
 * floats and strings. Each helper maps a value onto one or more plain keys, and the matching
 * getter must be given the same key.
 */
using System;
using Sound;
using UnityEngine;

/// <summary>
/// playerPrefs에 오브젝트 저장하기 위한 확장 메소드
/// </summary>
public static class PlayerPrefsExtension
{
    public static void SetAudioKey(string key, AudioKey audioKey)
    {
        PlayerPrefs.SetString(key, audioKey.ToString());
    }

    public static AudioKey GetAudioKey(string key)
    {
        string audioKeyString = PlayerPrefs.GetString(key);
        // Enum.Parse throws if the key is missing, since PlayerPrefs then returns an empty string,
        // or if the stored name is not an AudioKey member.
        return (AudioKey) Enum.Parse(typeof(AudioKey), audioKeyString);
    }

    public static void SetBool(string key, bool value)
    {
        if (value)
            PlayerPrefs.SetInt(key, 1);
        else
            PlayerPrefs.SetInt(key, 0);
    }

    public static bool GetBool(string key, bool defaultValue = false)
    {
        int intValue;
        // The default goes in as 1 or 0, so an absent key returns defaultValue, and any stored int
        // other than 1 reads as false.
        if (defaultValue)
            intValue = PlayerPrefs.GetInt(key, 1);
        else
            intValue = PlayerPrefs.GetInt(key, 0);

        return intValue == 1;
    }

    public static void SetVector3(string key, Vector3 v3)
    {
        // A vector uses one float key per component; for example, key "Pos" writes "PosX", "PosY"
        // and "PosZ".
        PlayerPrefs.SetFloat(key + "X", v3.x);
        PlayerPrefs.SetFloat(key + "Y", v3.y);
        PlayerPrefs.SetFloat(key + "Z", v3.z);
    }

    public static void SetVector2(string key, Vector2 v2)
    {
        PlayerPrefs.SetFloat(key + "X", v2.x);
        PlayerPrefs.SetFloat(key + "Y", v2.y);
    }

    public static Vector3 GetVector3(string key)
    {
        // Missing components read as 0, so an unsaved key returns the zero vector.
        Vector3 v3 = new Vector3()
        {
            x = PlayerPrefs.GetFloat(key + "X"),
            y = PlayerPrefs.GetFloat(key + "Y"),
            z = PlayerPrefs.GetFloat(key + "Z"),
        };
        return v3;
    }

    public static Vector2 GetVector2(string key)
    {
        Vector2 v2 = new Vector2()
        {
            x = PlayerPrefs.GetFloat(key + "X"),
            y = PlayerPrefs.GetFloat(key + "Y"),
        };
        return v2;
    }
}
