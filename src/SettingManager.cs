/*
 * Stores three on/off settings in a lazily created singleton, persisted through DataManager as a
 * three-byte record. Construction loads the record; a wrong-length record resets every setting to
 * on and is written back. Each setter writes the whole record immediately.
 */
using UnityEngine;
using System;
using System.Text;

public class SettingManager
{
    private static SettingManager _instance = null;

    private bool _magicEffectEnable;
    private bool _bgmEnable;
    private bool _seEnable;

    private const string RECORD_NAME = "SettingRecord";
    private const int RECORD_LEN = 3; // 三位

    private SettingManager()
    {
        _instance = this;
        Init();
    }

    public static SettingManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new SettingManager();
        }
        return _instance;
    }

    private void InitDefault()
    {
        _magicEffectEnable = true;
        _bgmEnable = true;
        _seEnable = true;
    }

    private void Init()
    {
        ParseRecord(DataManager.loadRecord(RECORD_NAME));
    }

    private void ParseRecord(byte[] data)
    {
        // Any length other than 3, including empty, restores the defaults and overwrites the
        // stored record.
        if (data.Length == 0 || data.Length != RECORD_LEN)
        {
            InitDefault();
            Debug.Log("Setting data parse record failed.");
            Flush();
            return;
        }

        // Byte 0 is magic effects, byte 1 is background music and byte 2 is sound effects; any
        // nonzero byte reads as true.
        _magicEffectEnable = BitConverter.ToBoolean(data, 0);
        _bgmEnable = BitConverter.ToBoolean(data, 1);
        _seEnable = BitConverter.ToBoolean(data, 2);
    }

    public void Flush()
    {
        byte[] data = new byte[RECORD_LEN];
        // GetBytes on a bool returns one byte, 1 or 0, which fills exactly one slot.
        BufferTool.CopyMemory(data, 0, BitConverter.GetBytes(_magicEffectEnable), 0, 1);
        BufferTool.CopyMemory(data, 1, BitConverter.GetBytes(_bgmEnable), 0, 1);
        BufferTool.CopyMemory(data, 2, BitConverter.GetBytes(_seEnable), 0, 1);

        DataManager.saveRecord(RECORD_NAME, data);
        Debug.Log("Setting data Flush:" + _magicEffectEnable + "," + _bgmEnable + "," + _seEnable);
    }

    public bool IsMagicEffectEnable()
    {
        return _magicEffectEnable;
    }

    public bool IsBGMEnable()
    {
        return _bgmEnable;
    }

    public bool IsSEEnable()
    {
        return _seEnable;
    }

    public void SetMagicEffectEnable(bool enable)
    {
        // Each setter persists immediately, so a change survives even if the app stops right
        // after.
        _magicEffectEnable = enable;
        Flush();
    }

    public void SetBGMEnable(bool enable)
    {
        _bgmEnable = enable;
        Flush();
    }

    public void SetSEEnable(bool enable)
    {
        _seEnable = enable;
        Flush();
    }
}
