using System;
using System.IO;
using UnityEngine;

public partial class DataManager : MonoBehaviour
{
    public void SaveDataFile() { throw new NotImplementedException(); }
    private byte[] DecryptFile(byte[] data) { throw new NotImplementedException(); }

    /// <summary>The game's files live in the device's persistent data folder.</summary>
    public void InternalStoragePathLoad()
    {
        DataPath = Application.persistentDataPath;
        SaveDataBackupPath = Path.Combine(DataPath, "SaveDataBackup.dat");
    }
}
