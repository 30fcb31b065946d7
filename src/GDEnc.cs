/*
 * Serializable data store saved and loaded under its own file name, with helpers that keep string
 * fields encrypted through EncryptionString.
 */
using UnityEngine;
using System;

[Serializable]
public class GDEnc
{
    private static GDEnc instance = null;
    string nameFileData = "GDBENC";
    public GDEnc() { }
    private void DefaultValues()
    {

    }

    /// <summary>
    /// Only the encrypted form is written to the referenced field; GetV decrypts it on read.
    /// </summary>
    void SetV(string value, ref string enc_field)
    {
        enc_field = EncryptionString.Encrypt(value);
    }

    string GetV(ref string enc_field)
    {
        return EncryptionString.Decrypt(enc_field);
    }

    public void Save()
    {
        GameData.SaveDataObject(nameFileData, this);
    }

    public void Load ()
    {
        GDEnc dataObj = GameData.GetDataObject<GDEnc>(nameFileData);
        if (dataObj != null)
            instance = dataObj;
    }

    /// <summary>
    /// Defaults are set before Load, so any saved object replaces them as a whole.
    /// </summary>
    public static GDEnc Instance()
    {
        if (instance == null)
        {
            instance = new GDEnc();
            instance.DefaultValues();
            instance.Load();
        }
        return instance;
    }
}
