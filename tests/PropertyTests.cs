using ManagedServices;
using Xunit;
using static SceneExplorer.Tests.TestScene;

namespace SceneExplorer.Tests
{
    public class PropertyTests
    {
        [Fact]
        public void Name()
        {
            Scene scene = Reset();
            SceneNode box = Node("Box001");
            Assert.Equal("Box001", Get("Name", box));
            Set("Name", box, "Crate");
            Assert.Equal("Crate", box.Name);
            Assert.Equal(new[] { "Edit Name" }, scene.UndoEntries);
            Set("Name", box, "");
            Assert.Equal("Crate", box.Name);
        }
    }
}
