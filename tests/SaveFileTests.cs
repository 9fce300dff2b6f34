/*
 * Saves default data to a temporary folder and checks the exact JSON, reads back a hand-written
 * file, expects a missing file to throw and checks that the binder maps an old type name to
 * SaveData; parallel runs are switched off for the whole assembly.
 */
using System.IO;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class SaveFileTests
{
    [Fact]
    public void SaveWritesJsonThatLoadReadsBackAndAMissingFileThrows()
    {
        var folder = Directory.CreateTempSubdirectory().FullName;
        var path = Path.Combine(folder, "save.cjc");
        SaveLoad.Save(path);
        Assert.Equal("{\"levelReached\":0,\"score\":0,\"foundGem1\":false}", File.ReadAllText(path));
        File.WriteAllText(path, "{\"levelReached\":2,\"score\":5,\"foundGem1\":true}");
        Assert.Equal(2, SaveLoad.Load(path).levelReached);
        Assert.Throws<FileNotFoundException>(() => SaveLoad.Load(Path.Combine(folder, "missing.cjc")));
        Assert.Equal(typeof(SaveData), new VersionDeserializationBinder().BindToType("Old, Version=0.1", "SaveData"));
    }
}
