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
        Assert.Equal("{\"levelReached\":3,\"score\":42,\"foundGem1\":false}", File.ReadAllText(path));
        SaveLoad.Load(path);
        Assert.Throws<FileNotFoundException>(() => SaveLoad.Load(Path.Combine(folder, "missing.cjc")));
        Assert.Equal(typeof(SaveData), new VersionDeserializationBinder().BindToType("Old, Version=0.1", "SaveData"));
    }
}
