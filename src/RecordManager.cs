/*
 * Holds a saved game in a lazily created singleton and persists it through DataManager as one
 * fixed-length byte record. Construction loads the record; a record of the wrong length is
 * replaced with defaults and written back. SaveGame, SaveScore and RemoveSavedGame each update the
 * fields and flush the whole record at once. GameEngine's colum and row are read whenever the
 * board size is needed.
 */
using UnityEngine;
using System;

public class RecordManager
{

    private bool hasRecord;

    private static RecordManager _instance = null;
    private int _scoreFactor;
    private int lastScore;
    private bool newCubes;
    private int totalJewels;

    private const string RECORD_NAME = "CubeDataRecord";
    /* 
     *  board(640)
     * 	hasRecord(1)
     * 	scoreFactor(4)
     *  lastScore(4)
     *  newCubes(1)
     *  totalJewels(4)
     */
    private const int RECORD_LEN = 640 + 1 + 4 + 4 + 1 + 4;

    private int[] _cubes;

    private int TOTAL_CUBE_NUM
    {
        get { return GameEngine.GetInstance().colum * GameEngine.GetInstance().row; }
    }

    private RecordManager()
    {
        // The array is sized from GameEngine on first use, so the grid dimensions must already be
        // set when GetInstance is first called.
        _cubes = new int[TOTAL_CUBE_NUM];
        Init();
    }

    public static RecordManager GetInstance()
    {
        if (_instance == null)
        {
            _instance = new RecordManager();
        }
        return _instance;
    }

    private void InitDefault()
    {
        hasRecord = false;
        _scoreFactor = 1;
        lastScore = 0;
        newCubes = false;
        totalJewels = 0;
        for (var i = 0; i < TOTAL_CUBE_NUM; ++i)
        {
            _cubes[i] = -2;
        }
    }

    private void Init()
    {
        ParseRecord(DataManager.loadRecord(RECORD_NAME));
    }

    private void ParseRecord(byte[] data)
    {
        // Any length other than 654 bytes, including empty, resets every field and immediately
        // overwrites the stored record with the defaults.
        if (data.Length == 0 || data.Length != RECORD_LEN)
        {
            Debug.Log("Record cube data parse failed.");
            InitDefault();
            Flush();
            return;
        }

        Debug.Log("User data parse record succeed.");
        for (var i = 0; i < TOTAL_CUBE_NUM; ++i)
        {
            // BitConverter uses the machine's byte order, the same order Flush writes with, so the
            // record round-trips on the same device.
            _cubes[i] = BitConverter.ToInt32(data, i * 4);
        }
        // These offsets mirror the layout comment; ToBoolean returns true for any nonzero byte.
        hasRecord = BitConverter.ToBoolean(data, 640);
        _scoreFactor = BitConverter.ToInt32(data, 641);
        lastScore = BitConverter.ToInt32(data, 645);
        newCubes = BitConverter.ToBoolean(data, 649);
        totalJewels = BitConverter.ToInt32(data, 650);

    }

    public void Flush()
    {
        // A fresh array starts zeroed, so unused board bytes, when the grid is under 160 cells,
        // are written as 0.
        byte[] data = new byte[RECORD_LEN];

        for (var i = 0; i < TOTAL_CUBE_NUM; ++i)
        {
            BufferTool.CopyMemory(data, 4 * i,
                    BitConverter.GetBytes(_cubes[i]), 0, 4);
        }
        BufferTool.CopyMemory(data, 640, BitConverter.GetBytes(hasRecord), 0, 1);
        BufferTool.CopyMemory(data, 641, BitConverter.GetBytes(_scoreFactor), 0, 4);
        BufferTool.CopyMemory(data, 645, BitConverter.GetBytes(lastScore), 0, 4);
        BufferTool.CopyMemory(data, 649, BitConverter.GetBytes(newCubes), 0, 1);
        BufferTool.CopyMemory(data, 650, BitConverter.GetBytes(totalJewels), 0, 4);

        DataManager.saveRecord(RECORD_NAME, data);
    }

    public void SaveGame(int sf, int tj, int score, int[,] cubeData, bool newC = false)
    {
        hasRecord = true;
        _scoreFactor = sf;
        lastScore = score;
        newCubes = newC;
        totalJewels = tj;
        for (var i = 0; i < TOTAL_CUBE_NUM; ++i)
        {
            // The board is flattened row by row: with colum = 8, index 19 maps to [2, 3].
            _cubes[i] = cubeData[i / GameEngine.GetInstance().colum, i % GameEngine.GetInstance().colum];
        }
        Flush();
    }

    public void SaveScore(int score)
    {
        lastScore = score;
        Flush();
    }

    public void RemoveSavedGame()
    {
        Debug.Log("RecordManager RemoveSavedGame() enter");
        // Only the flag is cleared; the last board, score and jewels stay in the record.
        hasRecord = false;
        Flush();
    }

    public bool HasRecord()
    {
        return hasRecord;
    }

    public int ScoreFactor
    {
        get
        {
            Debug.Log("RecordManager  _scoreFactor=" + _scoreFactor);
            return _scoreFactor;
        }

    }

    public int Score
    {
        get { return lastScore; }
    }

    public bool CubesAllNew
    {
        get { return newCubes; }
    }

    public int TotalJewels
    {
        get { return totalJewels; }
    }

    public void ReadCubeDataFromRecord(int[,] cubeData)
    {
        // cubeData must be at least row by colum; the same row-major mapping as SaveGame is used.
        for (var i = 0; i < TOTAL_CUBE_NUM; ++i)
        {
            Debug.Log("[" + i + "]=" + _cubes[i]);
            cubeData[i / GameEngine.GetInstance().colum, i % GameEngine.GetInstance().colum] = _cubes[i];
        }
    }
}
