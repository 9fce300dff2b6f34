using System.IO;
using System.Runtime.Serialization;
using UnityEngine;

/// <summary>
/// Static save and load of SaveData to a file path relative to the working directory.
/// </summary>
public class SaveLoad
{
    //You can change this static filepath value to change the location where the file is saved to/loaded from
    public static string currentFilePath = "SaveData.cjc";

    /// <summary>
    /// This method saves the data in Data to the file path specified by the static string
    /// </summary>
    public static void Save()
    {
        Save(currentFilePath);
    }

    /// <summary>
    /// Save the SaveData to the specified filepath
    /// </summary>
    public static void Save(string filePath)
    {
        //Create an instance of the SaveData class to be serialized
        SaveData data = new SaveData();

        //Create overwrites any file at the path specified
        File.WriteAllText(filePath, JsonUtility.ToJson(data));
    }

    /// <summary>
    /// Loads the default SaveData from the file path
    /// </summary>
    public static SaveData Load()
    {
        return Load(currentFilePath);
    }

    /// <summary>
    /// Loads SaveData from the specified filepath
    /// </summary>
    public static SaveData Load(string filePath)
    {
        return JsonUtility.FromJson<SaveData>(File.ReadAllText(filePath)); //Read and deserialize the object
    }
}

/// <summary>
/// This is a custom deserialization binder (how-to) from Microsoft's Documentation, with a slight change to
/// the BindToType method. This is used to identify types (i.e. Classes) that have changed attribute names/namespaces
/// while attempting to load into a current instance. By using this, you can tell it what specifc type to identify
/// with what name when it sees it in a file.
/// </summary>
public sealed class VersionDeserializationBinder : SerializationBinder
{
    /// <summary>
    /// Maps any type name onto the running assembly, so a type still resolves when the stored
    /// assembly name differs from the current one.
    /// </summary>
    public override System.Type BindToType(string assemblyName, string typeName)
    {
        if (!string.IsNullOrEmpty(assemblyName) && !string.IsNullOrEmpty(typeName))
        {
            System.Type typeToDeserialize = null;

            assemblyName = System.Reflection.Assembly.GetExecutingAssembly().FullName;
            typeToDeserialize = System.Type.GetType(string.Format("{0}, {1}", typeName, assemblyName));

            return typeToDeserialize;
        }
        //No matches were found so we return null and let the formatter do its thing
        return null;
    }
}
