/*
 * A singleton store that saves values through ES2 after turning them into BinaryFormatter bytes,
 * and loads them back by the same key. Room data uses keys built from a room ID and a property
 * name. On Android, TryToLocateAndroidSaveGame can copy an existing "data.alley" file from
 * internal or external storage into the persistent data path.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using VellaDor.Utils;
using VellaDor.Zombie;
using DG.Tweening;
using FlatBuffers;
using VellaDor.Zombie.Model;
using VellaDor.Zombie.UI;
using VellaDor.Zombie.Common;

namespace VellaDor.Zombie
{
public class SaveGame : ISaveGame {



    static SaveGame _instance;

    
    FlatBufferBuilder fbb = new FlatBufferBuilder (1);
    FlatBufferBuilder fbbRoomData = new FlatBufferBuilder (1);
    FlatBufferBuilder fbbWNA = new FlatBufferBuilder (1);


  

    public void Save<T>(T data, string identifier)
    {
        // Every value, even a string or a bool, is stored as a byte array, so Load reads it back
        // as bytes before deserializing.
        ES2.Save(data.ObjectToByteArray(), identifier);
    }

    public void Save(long data)
    {
    }

    public void SaveWeaponAndAbilityFlat ()
    {
    }

    public void LoadWeaponAndAbilityFlat ()
    {
    }

    public void Save<T>(T data, int roomID, string property){
        // Room 3 with property "Level" gives the key "data.alley?tag=ROOM_3Level", since no
        // separator is placed between the ID and the property.
        Save(data, "data.alley?tag="+"ROOM_"+roomID+property);
    }

    public bool Exists(string identifier)
    {
        return ES2.Exists(identifier);
    }

    public T Load<T>(string identifier){
        if(ES2.Exists(identifier)){
            T data = ((byte[])ES2.LoadArray<byte>(identifier)).ByteArrayToObject<T>();
            return data;    
        }
        // A missing key returns default(T), which is null for strings and false for bool.
        return default(T);
    }

    public T Load<T>(int roomID, string property){
        return Load<T>("data.alley?tag="+"ROOM_"+roomID+property);
    }

    public static SaveGame Instance {
        get {
            if (_instance == null) {
                
                _instance = new SaveGame ();
            }
            return _instance;
        }
    }

    public void TryToLocateAndroidSaveGame()
    {
        var saveGamePath = Application.persistentDataPath + "/data.alley";
        // This runs only when the persistent file is absent, so an existing save is never
        // overwritten. Internal storage is tried before external, and the path comparison avoids
        // copying a file onto itself. Any I/O error is logged and swallowed.
        if (!File.Exists(saveGamePath)) {
            try {
                var internalSavePath = AndroidFilePaths.GetInternalSavePath() + "/data.alley";
                var externalSavePath = AndroidFilePaths.GetExternalSavePath() + "/data.alley";

                if (File.Exists(internalSavePath) && internalSavePath != saveGamePath) {
                    File.Copy(internalSavePath, saveGamePath);
                    Debug.Log("Copied save file from internal to persistent path: " + internalSavePath + " -> " + saveGamePath);
                }
                else if (File.Exists(externalSavePath) && externalSavePath != saveGamePath) {
                    File.Copy(externalSavePath, saveGamePath);
                    Debug.Log("Copied save file from external to persistent path: " + externalSavePath + " -> " + saveGamePath);
                }

            } catch (System.Exception e) {
                Debug.Log("Error locating save game: " + e.Message);
            }
        }
    }

    [PostConstruct]
    public void Init(){
    }

    public void Settings()    
    {
    }
}
}
