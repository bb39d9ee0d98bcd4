/*
 * Persists game settings in Unity PlayerPrefs, storing every value as a string. Saving runs the
 * string through BinaryFormatter, Base64-encodes the bytes and stores them under the key; reading
 * reverses those steps. The int, float and bool accessors format to and parse from that string,
 * and a missing or empty entry reads as an empty string, 0, 0.0 or false. The first instance
 * becomes a singleton that persists across scene loads and, on first launch, seeds every EKeys
 * entry through SetupDatabase.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System;
using System.Globalization;

public class PlayerPrefsPlus : MonoBehaviour{

    private static PlayerPrefsPlus _instance;

    /// <summary>
    /// Deserialization goes through StringOnlyBinder, so only strings can be read back.
    /// </summary>
    BinaryFormatter bf = new BinaryFormatter { Binder = new StringOnlyBinder() };

    private sealed class StringOnlyBinder : SerializationBinder
    {
        public override Type BindToType(string assemblyName, string typeName)
        {
            // Resolves only System.String; any other type name in the stored data raises
            // SerializationException and aborts the read.
            if (typeName == typeof(string).FullName)
            {
                return typeof(string);
            }

            throw new SerializationException("Unexpected type in saved data: " + typeName);
        }
    }

    public static PlayerPrefsPlus Instance
    {
        get
        {
            return _instance;
        }

        private set
        {
            _instance = value;
        }
    }

    void Awake()
    {
        if (Instance == null)
        {
            DontDestroyOnLoad(gameObject);

            Instance = this;

            // A missing key reads as false, so defaults are written on first launch. SetupDatabase
            // stores this key as "false"; GameManager's new-user reset marks it true when done.
            if(!GetBool(EKeys.KEY_FIRST_LAUNCH_DONE.ToString()))
            {
                SetupDatabase();
            }

        } else
        {
            // Keeps the persistent instance and destroys a copy that arrives with a later scene.
            if (Instance !=this )
            {
                Destroy(gameObject);
            }
        }
    }

    private void Save(string prefKey, object serializableObject)
    {
        MemoryStream memoryStream = new MemoryStream();
        bf.Serialize(memoryStream, serializableObject);
        // Base64 turns the binary stream into text that PlayerPrefs.SetString can hold.
        string serializedObject = System.Convert.ToBase64String(memoryStream.ToArray());
        PlayerPrefs.SetString(prefKey, serializedObject);
    }
    /// <summary>
    /// Load the specified PlayerPrefs string and Deserialize it into an object.
    /// </summary>
    /// <returns>The load.</returns>
    /// <param name="prefKey">Pref key.</param>
    private string Load(string prefKey)
    {
        string serializedObject = PlayerPrefs.GetString(prefKey);
        // PlayerPrefs returns an empty string for a missing key, which becomes null here. A stored
        // empty value still has Base64 content, so it reads back as an empty string.
        if (serializedObject == string.Empty)
        {
            return null;
        }
        else
        {
            MemoryStream memoryStream = new MemoryStream(System.Convert.FromBase64String(serializedObject));
            // Throws FormatException if the stored text isn't valid Base64, and
            // SerializationException through the binder if it holds any type other than string.
            return bf.Deserialize(memoryStream).ToString();
        }
    }

    public void SetString(string prefKey, string value)
    {
        Save(prefKey, value);
    }

    public string GetString(string prefKey)
    {
        string myValue = Load(prefKey);
        // Both a missing key and a stored empty string come back as string.Empty, never null.
        if (string.IsNullOrEmpty(myValue))
        {
            return string.Empty;
        }
        else
        {
            return myValue;
        }
    }

    public void SetInt(string prefKey, int value)
    {
        SetString(prefKey, value.ToString());
    }

    public int GetInt(string prefKey)
    {
        string myValue = Load(prefKey);
        if (string.IsNullOrEmpty(myValue))
        {
            return 0;
        }
        else
        {
            // int.Parse throws FormatException for text that isn't a whole number, for example a
            // float written with SetFloat under the same key.
            return int.Parse(myValue);
        }
    }

    public void SetFloat(string prefKey, float value)
    {
        // For example, 1.5 is written as "1.5" even where the device locale would write "1,5".
        SetString(prefKey, value.ToString(CultureInfo.InvariantCulture));
    }

    /// <summary>
    /// Floats are saved and read culture-invariant, so a change of device locale reads the same value.
    /// </summary>
    public float GetFloat(string prefKey)
    {
        string myValue = Load(prefKey);
        if (string.IsNullOrEmpty(myValue))
        {
            return 0.0f;
        }
        else
        {
            return float.Parse(myValue, CultureInfo.InvariantCulture);
        }
    }

    public void SetBool(string prefKey, bool value)
    {
        // bool.ToString writes "True" or "False". bool.Parse ignores case, so these values and the
        // lower-case "true" or "false" written by SetupDatabase all read back.
        SetString(prefKey, value.ToString());
    }
    /// <summary>
    /// Gets the bool value.
    /// </summary>
    /// <returns><c>true</c>, if bool was gotten, <c>false</c> otherwise.</returns>
    /// <param name="prefKey">Pref key.</param>
    public bool GetBool(string prefKey)
    {
        string myValue = Load(prefKey);
        if (string.IsNullOrEmpty(myValue))
        {
            return false;
        }
        else
        {
            // Any text other than true or false, in any letter case, throws FormatException.
            return bool.Parse(myValue);
        }
    }

    /// <summary>
    /// Walks every EKeys value from 0 to TOTAL_KEYS, so the enum must stay contiguous from 0 with
    /// TOTAL_KEYS last. Dream keys get 1, stars 100, sound, ads and tutorial true, first launch
    /// false; every other key gets 0.
    /// </summary>
    public void ResetAll()
    {
        // TOTAL_KEYS serves as the count, so the loop stops before it and never writes that entry.
        int count = (int)EKeys.TOTAL_KEYS;

        for(int i = 0; i < count; i++)
        {
            if(i == (int)EKeys.KEY_CURRENT_DREAM || i == (int)EKeys.KEY_MAX_ENERGY_DREAM)
            {
                SetString(((EKeys)i).ToString(), "1");
            } else if(i == (int)EKeys.KEY_TOTAL_STARS)
            {
                SetString(((EKeys)i).ToString(), "100");
            } else if(i == (int)EKeys.KEY_SFX || i ==(int)EKeys.KEY_MUSIC || i == (int)EKeys.KEY_SHOW_ADS)
            {
                SetString(((EKeys)i).ToString(), "true");
            } else if(i == (int)EKeys.KEY_FIRST_LAUNCH_DONE)
            {
                SetString(((EKeys)i).ToString(), "false");
            } else if(i == (int)EKeys.KEY_TUTORIAL_STATUS)
            {
                SetString(((EKeys)i).ToString(), "true");
            } else if(i == (int)EKeys.KEY_PLAY_TIMES) {
                SetString(((EKeys)i).ToString(), "0");
            } else if(i == (int)EKeys.KEY_MAX_COMBO) {
                SetString(((EKeys)i).ToString(), "0");
            } else if(i == (int)EKeys.KEY_VERSION) {
                // The version key gets the same fixed string that ResetOldUser writes.
                SetString(((EKeys)i).ToString(), "2.1");
            } else {
                SetString(((EKeys)i).ToString(), "0");
            }
        }
    }

    public void ResetOldUser()
    {
        // Changes only the version key; every other stored value is kept.
        Instance.SetString(EKeys.KEY_VERSION.ToString(), "2.1");
    }

    /// <summary>
    /// Writes the same defaults as ResetAll, key by key. Awake calls it only while the first-launch
    /// flag reads false.
    /// </summary>
    public void SetupDatabase()
    {
        int count = (int)EKeys.TOTAL_KEYS;

        for(int i = 0; i < count; i++)
        {
            if(i == (int)EKeys.KEY_CURRENT_DREAM || i == (int)EKeys.KEY_MAX_ENERGY_DREAM)
            {
                SetString(((EKeys)i).ToString(), "1");
            } else if(i == (int)EKeys.KEY_TOTAL_STARS)
            {
                SetString(((EKeys)i).ToString(), "100");
            } else if(i == (int)EKeys.KEY_SFX || i ==(int)EKeys.KEY_MUSIC || i == (int)EKeys.KEY_SHOW_ADS)
            {
                SetString(((EKeys)i).ToString(), "true");
            } else if(i == (int)EKeys.KEY_FIRST_LAUNCH_DONE)
            {
                SetString(((EKeys)i).ToString(), "false");
            } else if(i == (int)EKeys.KEY_TUTORIAL_STATUS)
            {
                SetString(((EKeys)i).ToString(), "true");
            } else if(i == (int)EKeys.KEY_PLAY_TIMES) {
                SetString(((EKeys)i).ToString(), "0");
            } else if(i == (int)EKeys.KEY_MAX_COMBO) {
                SetString(((EKeys)i).ToString(), "0");
            } else if(i == (int)EKeys.KEY_VERSION) {
                SetString(((EKeys)i).ToString(), "2.1");
            } else {
                SetString(((EKeys)i).ToString(), "0");
            }
        }
    }

    public void DisplayAll()
    {
        int count = (int)EKeys.TOTAL_KEYS;
        for(int i = 0; i < count; i++)
        {
            // Keys that were never written log an empty value, because GetString turns a missing
            // entry into string.Empty.
            Debug.Log(((EKeys)i).ToString() + " " + GetString(((EKeys)i).ToString()));
        }
    }
}
